using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre gradliner : des traits posés selon les gradients de la composante, en travers, ou au
	/// hasard, d'autant plus longs que le gradient est fort.
	/// </summary>
	public class FiltreGradLiner : Filtre
	{
		protected int compo;
		/// <summary>
		/// Densité des traits (1..50)
		/// </summary>
		protected int density;
		/// <summary>
		/// Limitation de taille (1..15) : demi-longueur d'un trait au plus fort gradient
		/// </summary>
		protected int limit;
		protected int alpha;
		/// <summary>
		/// Directions : 0 selon les gradients, 1 en travers (anti-gradients), 2 au hasard
		/// </summary>
		protected int dispo;
		protected bool fond;
		protected Color fondColor;

		public FiltreGradLiner(int compo, int density, int limit, int alpha, int dispo, bool fond, Color fondColor)
		{
			this.compo = compo;
			this.density = density;
			this.limit = limit;
			this.alpha = alpha;
			this.dispo = dispo;
			this.fond = fond;
			this.fondColor = fondColor;
		}

		/// <summary>
		/// Libère les gradients gardés.
		/// </summary>
		public static void cleanAllUp()
		{
			oublieGradients();
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			Bitmap bmp = fondDesTraits(colTab, w, h, fond, fondColor);
			Graphics g = Graphics.FromImage(bmp);
			int[][] grad = gradientsGardes(colTab, w, h, compo);
			Random hasard = new Random(w * h + density);
			int pas = (51 - density) / 3 + 1;
			for (int y = 0; y < h && !stopMe; y += pas)
			{
				for (int x = 0; x < w; x += pas)
				{
					int i = x + y * w;
					double force = normeGradient(grad, i);
					// Les aplats n'ont pas de direction : seul le hasard y pose des traits.
					if (force == 0 && dispo != 2) continue;
					double angle = Math.Atan2(grad[1][i], grad[0][i]);
					if (dispo == 1) angle += Math.PI / 2;
					if (dispo == 2) angle = hasard.NextDouble() * 2 * Math.PI;
					double l = limit * Math.Min(1.0, force / 255) + 1;
					trait(g, colTab[i], alpha, 1, (float)(x - l * Math.Cos(angle)), (float)(y - l * Math.Sin(angle)), (float)(x + l * Math.Cos(angle)), (float)(y + l * Math.Sin(angle)));
				}
				progression(y, h);
			}
			g.Dispose();
			return bmp;
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			return GfxMainForm.bitmapToColTab(filter(colTab, w, h));
		}
	}
}
