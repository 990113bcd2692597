using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre ratio : chaque composante multipliée par son ratio.
	/// </summary>
	public class FiltreRatio : Filtre
	{
		/// <summary>
		/// Ratios du rouge, du vert, du bleu (0..5)
		/// </summary>
		protected float r, g, b;

		public FiltreRatio(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			for (int i = 0; i < w * h && !stopMe; i++)
			{
				Color c = colTab[i];
				res[i] = Color.FromArgb(c.A, borne(c.R * r), borne(c.G * g), borne(c.B * b));
			}
			return res;
		}
	}
}
