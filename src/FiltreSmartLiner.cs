using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre liner : des traits de la couleur de l'image tirés à travers les zones de couleur
	/// voisine, de leur point de départ aussi loin que la couleur reste proche.
	/// </summary>
	public class FiltreSmartLiner : Filtre
	{
		/// <summary>
		/// Ecart de couleur (somme des trois composantes) au-delà duquel un trait s'arrête
		/// </summary>
		public const int TOLERANCE = 40;
		static readonly int[,] DIRECTIONS = { { 1, 0 }, { 0, 1 }, { 1, 1 }, { 1, -1 } };
		/// <summary>
		/// Densité des tracés (0..100)
		/// </summary>
		protected int force;
		/// <summary>
		/// 0 départs en ordre, 1 au hasard
		/// </summary>
		protected int method;
		/// <summary>
		/// Limitation de la taille
		/// </summary>
		protected int limit;
		protected int alpha;
		/// <summary>
		/// Trait trop long : 0 raccourci, 1 supprimé
		/// </summary>
		protected int limitOption;
		protected bool fond;
		protected Color fondColor;

		public FiltreSmartLiner(int force, int method, int limit, int alpha, int limitOption, bool fond, Color fondColor)
		{
			this.force = force;
			this.method = method;
			this.limit = limit;
			this.alpha = alpha;
			this.limitOption = limitOption;
			this.fond = fond;
			this.fondColor = fondColor;
		}

		static bool proche(Color a, Color b)
		{
			return Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) < TOLERANCE;
		}

		/// <summary>
		/// Jusqu'où la couleur du départ se prolonge dans la direction d (et son opposée) : les
		/// deux bouts du trait, en nombre de pas.
		/// </summary>
		public static int[] etendue(Color[] colTab, int w, int h, int x, int y, int d)
		{
			int[] bouts = new int[2];
			Color c = colTab[x + y * w];
			for (int sens = 0; sens < 2; sens++)
			{
				int s = sens == 0 ? 1 : -1;
				int n = 0;
				while (true)
				{
					int xx = x + s * (n + 1) * DIRECTIONS[d, 0], yy = y + s * (n + 1) * DIRECTIONS[d, 1];
					if (xx < 0 || yy < 0 || xx >= w || yy >= h || !proche(colTab[xx + yy * w], c)) break;
					n++;
				}
				bouts[sens] = n;
			}
			return bouts;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			Bitmap bmp = fondDesTraits(colTab, w, h, fond, fondColor);
			Graphics g = Graphics.FromImage(bmp);
			int pas = Math.Max(2, 40 - force * 38 / 100);
			Random hasard = new Random(w * h + force);
			int nx = (w + pas - 1) / pas, ny = (h + pas - 1) / pas;
			for (int k = 0; k < nx * ny && !stopMe; k++)
			{
				int x = method == 0 ? (k % nx) * pas + pas / 2 : hasard.Next(w);
				int y = method == 0 ? (k / nx) * pas + pas / 2 : hasard.Next(h);
				if (x >= w || y >= h) continue;
				// La direction où la couleur se prolonge le plus loin.
				int meilleure = 0;
				int[] bouts = etendue(colTab, w, h, x, y, 0);
				for (int d = 1; d < 4; d++)
				{
					int[] b = etendue(colTab, w, h, x, y, d);
					if (b[0] + b[1] > bouts[0] + bouts[1]) { bouts = b; meilleure = d; }
				}
				int longueur = bouts[0] + bouts[1];
				if (longueur < 2) continue;
				if (longueur > limit)
				{
					if (limitOption == 1) continue;
					// Raccourci autour du départ.
					bouts[0] = Math.Min(bouts[0], limit / 2);
					bouts[1] = Math.Min(bouts[1], limit - bouts[0]);
				}
				trait(g, colTab[x + y * w], alpha, 1,
					x + bouts[0] * DIRECTIONS[meilleure, 0], y + bouts[0] * DIRECTIONS[meilleure, 1],
					x - bouts[1] * DIRECTIONS[meilleure, 0], y - bouts[1] * DIRECTIONS[meilleure, 1]);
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
