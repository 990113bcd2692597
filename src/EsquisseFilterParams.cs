using System.Drawing;
using System.Text;


namespace Gfx2
{
	public class EsquisseFilterParams : FilterParams
	{
		public int nbLayer;
		public int seuilMin;
		public int seuilMax;
		public int invert;
		public int compo;
		public Color[] colors;

		/// <summary>
		/// Arguments come max then min, but fields are listed min first; swapping them at a call
		/// site silently reverses the thresholds.
		/// </summary>
		public EsquisseFilterParams(string l, int co, int inv, int nbl, int smax, int smin, Color[] cols) : base (l)
		{
			compo = co;
			invert = inv;
			seuilMax = smax;
			seuilMin = smin;
			nbLayer = nbl;
			colors = cols;
		}

		public override void fillInfoValues() {
			StringBuilder param3;
			switch(compo)
			{
				case 0: param3 = new StringBuilder("Composante : Rouge"); break;
				case 1: param3 = new StringBuilder("Composante : Verte"); break;
				case 2: param3 = new StringBuilder("Composante : Bleue"); break;
				case 3: param3 = new StringBuilder("Composante : Saturation"); break;
				case 4: param3 = new StringBuilder("Composante : Brillance"); break;
				case 5: param3 = new StringBuilder("Composante : Teinte"); break;
				// Out-of-range channel indexes display as red.
				default: param3 = new StringBuilder("Composante : Rouge"); break;
			}

			// Five lines in fixed order; the last reads colors[0], [1] and [2], so a shorter array
			// throws.
			this.infoValues = new string[] {new StringBuilder("Invert : "+invert+" - Nombre de couches : "+nbLayer).ToString(), new StringBuilder("Seuil minimal : "+seuilMin+" - Seuil maximal : "+seuilMax).ToString(), param3.ToString(), new StringBuilder("Couleurs : ").ToString(), new StringBuilder("Fond: "+colors[0].ToString()+" - Horizontales: "+colors[1].ToString()+" - Verticales: "+colors[2].ToString()).ToString()};
		}
	}
}
