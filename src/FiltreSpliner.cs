using System;
using System.Collections.Generic;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre spliner : des courbes lisses qui suivent les contours de l'image (en travers de ses
	/// gradients), chacune de la couleur du pixel d'où elle part, sur l'image.
	/// </summary>
	public class FiltreSpliner : Filtre
	{
		/// <summary>
		/// Ecart en pixels entre deux points d'une courbe
		/// </summary>
		public const int PAS_COURBE = 3;
		/// <summary>
		/// Densité des courbes (1..50)
		/// </summary>
		protected int density;
		/// <summary>
		/// Longueur d'une courbe, en pixels
		/// </summary>
		protected int longueur;
		protected int alpha;

		public FiltreSpliner(int density, int longueur, int alpha)
		{
			this.density = density;
			this.longueur = longueur;
			this.alpha = alpha;
		}

		/// <summary>
		/// Les points de la courbe partie de (x, y) le long du contour, jusqu'à la longueur voulue
		/// ou jusqu'à un aplat.
		/// </summary>
		public PointF[] courbe(int[][] grad, int w, int h, int x, int y)
		{
			List<PointF> points = new List<PointF>();
			float px = x, py = y, dx = 0, dy = 0;
			for (int k = 0; k <= longueur / PAS_COURBE; k++)
			{
				int xi = (int)Math.Round(px), yi = (int)Math.Round(py);
				if (xi < 0 || yi < 0 || xi >= w || yi >= h) break;
				points.Add(new PointF(px, py));
				// Le contour va en travers du gradient, dans le sens du pas précédent.
				float tx = -grad[1][xi + yi * w], ty = grad[0][xi + yi * w];
				float n = (float)Math.Sqrt(tx * tx + ty * ty);
				if (n == 0) break;
				tx /= n; ty /= n;
				if (tx * dx + ty * dy < 0) { tx = -tx; ty = -ty; }
				dx = tx; dy = ty;
				px += PAS_COURBE * dx;
				py += PAS_COURBE * dy;
			}
			return points.ToArray();
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			Bitmap bmp = colTabToBitmap(colTab, w, h);
			Graphics g = Graphics.FromImage(bmp);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			int[][] grad = gradients(colTab, w, h, 6);
			int pas = (51 - density) / 3 + 1;
			for (int y = 0; y < h && !stopMe; y += pas)
			{
				for (int x = 0; x < w; x += pas)
				{
					PointF[] points = courbe(grad, w, h, x, y);
					if (points.Length < 3) continue;
					Pen p = new Pen(Color.FromArgb(alpha, colTab[x + y * w]), 2);
					g.DrawCurve(p, points);
					p.Dispose();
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
