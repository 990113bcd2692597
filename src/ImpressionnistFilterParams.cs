/*
 * Stores a length and a thickness for one filter; fillInfoValues renders both on a single display
 * line.
 */
namespace Gfx2
{
	public class ImpressionnistFilterParams : FilterParams
	{
		public int longueur;
		public int epaisseur;

		public ImpressionnistFilterParams(string l, int lo, int ep): base (l)
		{
			longueur = lo;
			epaisseur = ep;
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[] {"Epaisseur : "+epaisseur+" - Longueur : "+longueur};
		}
	}
}
