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
		/// Leaves infoValues untouched, so no text is built for this filter.
		/// </summary>
		public override void fillInfoValues()
		{
		}
	}
}
