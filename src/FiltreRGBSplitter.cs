using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre de séparation RGB : les couches rouge, verte et bleue décalées chacune de la
	/// position où l'utilisateur a placé son cadre, et renforcées ou affaiblies de leur force.
	/// </summary>
	public class FiltreRGBSplitter : Filtre
	{
		/// <summary>
		/// Force de chaque couche (-255..255), dans l'ordre rouge, verte, bleue
		/// </summary>
		protected int[] boostVals;
		/// <summary>
		/// Décalage de chaque couche en pixels de l'image, le haut positif
		/// </summary>
		protected Point[] locations;

		public FiltreRGBSplitter(int[] boostVals, Point[] locations)
		{
			this.boostVals = boostVals;
			this.locations = locations;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			int[] v = new int[3];
			for (int y = 0; y < h && !stopMe; y++)
			{
				for (int x = 0; x < w; x++)
				{
					for (int c = 0; c < 3; c++)
					{
						// La couche montée de Y montre en y ce qu'elle avait en y + Y.
						int xs = x - locations[c].X, ys = y + locations[c].Y;
						v[c] = xs < 0 || ys < 0 || xs >= w || ys >= h ? 0 : borne(composante(colTab[xs + ys * w], c) + boostVals[c]);
					}
					res[x + y * w] = Color.FromArgb(v[0], v[1], v[2]);
				}
				progression(y, h);
			}
			return res;
		}
	}
}
