using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre poileur : des poils de la longueur donnée, de la couleur du pixel d'où ils partent,
	/// couchés le long des contours (ou en tous sens), sur les zones uniformes, variées ou toutes.
	/// </summary>
	public class FiltreTrait : Filtre
	{
		/// <summary>
		/// Force de gradient qui sépare une zone uniforme d'une zone variée
		/// </summary>
		public const int VARIATION = 64;
		protected float longueur;
		/// <summary>
		/// Densité des poils (0..10)
		/// </summary>
		protected int seuil;
		/// <summary>
		/// Zone à traiter : 0 uniformes, 1 variées, 2 toutes
		/// </summary>
		protected int zone;
		protected int alpha;
		/// <summary>
		/// Poils en tous sens
		/// </summary>
		protected bool anarco;

		public FiltreTrait(float longueur, int seuil, int zone, int alpha, bool anarco)
		{
			this.longueur = longueur;
			this.seuil = seuil;
			this.zone = zone;
			this.alpha = alpha;
			this.anarco = anarco;
		}

		/// <summary>
		/// Libère les gradients gardés entre deux lancements.
		/// </summary>
		public static void cleanGradInfo()
		{
			oublieGradients();
		}

		/// <summary>
		/// Vrai si un pixel de cette force de gradient est dans la zone à traiter.
		/// </summary>
		public bool dansLaZone(double force)
		{
			return zone == 2 || (force < VARIATION) == (zone == 0);
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			Bitmap bmp = colTabToBitmap(colTab, w, h);
			if (seuil == 0) return bmp;
			Graphics g = Graphics.FromImage(bmp);
			int[][] grad = gradientsGardes(colTab, w, h, 6);
			Random hasard = new Random(w * h);
			int pas = 11 - seuil;
			for (int y = 0; y < h && !stopMe; y += pas)
			{
				for (int x = 0; x < w; x += pas)
				{
					int i = x + y * w;
					double force = normeGradient(grad, i);
					if (!dansLaZone(force)) continue;
					double angle = anarco ? hasard.NextDouble() * 2 * Math.PI : Math.Atan2(grad[1][i], grad[0][i]) + Math.PI / 2;
					trait(g, colTab[i], alpha, 1, x, y, (float)(x + longueur * Math.Cos(angle)), (float)(y + longueur * Math.Sin(angle)));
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
