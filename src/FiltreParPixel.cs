using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Un filtre où la nouvelle couleur de chaque pixel ne dépend que de son ancienne couleur.
	/// </summary>
	public abstract class FiltreParPixel : Filtre
	{
		/// <summary>
		/// La nouvelle couleur d'un pixel.
		/// </summary>
		protected abstract Color pixel(Color c);

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			for (int y = 0; y < h && !stopMe; y++)
			{
				for (int x = 0; x < w; x++)
					res[x + y * w] = pixel(colTab[x + y * w]);
				progression(y, h);
			}
			return res;
		}
	}
}
