using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre fish eye : l'image gonfle autour du centre, d'autant plus que la force est grande.
	/// </summary>
	public class FiltreFishEye : Filtre
	{
		/// <summary>
		/// Centre de la distorsion, de -100 à 100 sur chaque axe (y vers le bas)
		/// </summary>
		protected Point centre;
		/// <summary>
		/// Force (0..100)
		/// </summary>
		protected int force;

		public FiltreFishEye(Point centre, int force)
		{
			this.centre = centre;
			this.force = force;
		}

		/// <summary>
		/// L'exposant du rayon : au-dessus de 1 le centre grossit, au-dessous il rétrécit.
		/// </summary>
		protected virtual double exposant()
		{
			return 1 + force / 50.0;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		/// <summary>
		/// Chaque pixel à la distance r (relative au rayon de la distorsion) du centre prend le
		/// pixel à la distance r puissance l'exposant, dans la même direction.
		/// </summary>
		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			double cx = w / 2.0 + centre.X * w / 200.0;
			double cy = h / 2.0 - centre.Y * h / 200.0;
			double rayon = Math.Min(w, h) / 2.0;
			double a = exposant();
			progressVal = 0;
			setProgressVal(0);
			for (int y = 0; y < h && !stopMe; y++)
			{
				for (int x = 0; x < w; x++)
				{
					double dx = x - cx, dy = y - cy;
					double r = Math.Sqrt(dx * dx + dy * dy) / rayon;
					int xs = x, ys = y;
					if (r > 0 && r < 1)
					{
						double k = Math.Pow(r, a) / r;
						xs = (int)Math.Round(cx + dx * k);
						ys = (int)Math.Round(cy + dy * k);
						xs = Math.Min(Math.Max(xs, 0), w - 1);
						ys = Math.Min(Math.Max(ys, 0), h - 1);
					}
					res[x + y * w] = colTab[xs + ys * w];
				}
				progression(y, h);
			}
			return res;
		}
	}
}
