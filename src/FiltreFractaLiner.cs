using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre fractaliner : depuis les pixels dont la composante passe le seuil, des traits qui se
	/// divisent en deux branches à leur bout, sur la profondeur donnée par la complexité.
	/// </summary>
	public class FiltreFractaLiner : Filtre
	{
		/// <summary>
		/// Ecart entre deux départs rangés
		/// </summary>
		public const int PAS = 6;
		protected int compo;
		/// <summary>
		/// 0 départs et directions par défaut (le long des contours), 1 au hasard
		/// </summary>
		protected int mode;
		protected int seuil;
		/// <summary>
		/// Limitation des traits : longueur d'un trait et de ses branches mises bout à bout
		/// </summary>
		protected int limit;
		/// <summary>
		/// Complexité : profondeur des branches
		/// </summary>
		protected int complex;
		protected int alpha;
		protected bool fond;
		protected Color fondColor;

		public FiltreFractaLiner(int compo, int mode, int seuil, int limit, int complex, int alpha, bool fond, Color fondColor)
		{
			this.compo = compo;
			this.mode = mode;
			this.seuil = seuil;
			this.limit = limit;
			this.complex = complex;
			this.alpha = alpha;
			this.fond = fond;
			this.fondColor = fondColor;
		}

		/// <summary>
		/// Un trait de la longueur donnée, puis deux branches de moitié moins, à 30 degrés de part
		/// et d'autre, tant qu'il reste de la profondeur.
		/// </summary>
		protected void branche(Graphics g, Color c, double x, double y, double angle, double longueur, int profondeur)
		{
			double x2 = x + longueur * Math.Cos(angle), y2 = y + longueur * Math.Sin(angle);
			trait(g, c, alpha, 1, (float)x, (float)y, (float)x2, (float)y2);
			if (profondeur > 0 && longueur >= 2)
			{
				branche(g, c, x2, y2, angle + Math.PI / 6, longueur / 2, profondeur - 1);
				branche(g, c, x2, y2, angle - Math.PI / 6, longueur / 2, profondeur - 1);
			}
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			Bitmap bmp = fondDesTraits(colTab, w, h, fond, fondColor);
			Graphics g = Graphics.FromImage(bmp);
			int[][] grad = gradients(colTab, w, h, compo);
			Random hasard = new Random(w * h + seuil);
			int nx = (w + PAS - 1) / PAS, ny = (h + PAS - 1) / PAS;
			// Le premier trait prend la moitié de la limite, chaque étage de branches la moitié
			// de ce qui reste.
			double longueur = limit / 2.0;
			for (int k = 0; k < nx * ny && !stopMe; k++)
			{
				int x = mode == 0 ? (k % nx) * PAS : hasard.Next(w);
				int y = mode == 0 ? (k / nx) * PAS : hasard.Next(h);
				if (x >= w || y >= h) continue;
				Color c = colTab[x + y * w];
				if (composante(c, compo) <= seuil) continue;
				double angle = mode == 0 ? Math.Atan2(grad[1][x + y * w], grad[0][x + y * w]) + Math.PI / 2 : hasard.NextDouble() * 2 * Math.PI;
				branche(g, c, x, y, angle, longueur, complex);
				if (k % nx == 0) progression(k, nx * ny);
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
