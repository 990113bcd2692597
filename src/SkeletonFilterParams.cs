using System.Drawing;


namespace Gfx2
{
	public class SkeletonFilterParams: FilterParams
	{
		public int epaisseur;
		public Color[] colors;
		public bool horizontal;
		public bool vertical;
		public PalierFilterParams palierParams;
		/// <summary>
		/// Colours and palier settings are held by reference from the caller.
		/// </summary>
		public SkeletonFilterParams(string l, int ep, Color[] cols, bool h, bool v, PalierFilterParams pfp) : base (l)
		{
			epaisseur = ep;
			horizontal = h;
			vertical = v;
			colors = cols;
			palierParams = pfp;
		}

		/// <summary>
		/// The palier settings give the first line; colors holds the horizontal then the vertical
		/// colour.
		/// </summary>
		public override void fillInfoValues()
		{
			palierParams.fillInfoValues();
			this.infoValues = new string[] {palierParams.infoValues[0], "Epaisseur : "+epaisseur+" - Horizontal : "+horizontal+" - Vertical : "+vertical, "Couleurs : ", "Horizontales: "+colors[0].ToString()+" - Verticales: "+colors[1].ToString()};
		}
	}
}
