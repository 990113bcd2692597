using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre fluide : les lignes glissent de côté, les colonnes de haut en bas, le long de vagues
	/// dont l'amplitude est le pourcentage donné et la forme la fonction choisie.
	/// </summary>
	public class FiltreFluide : Filtre
	{
		/// <summary>
		/// Amplitudes horizontale et verticale, en pourcentage d'un quart de la largeur (hauteur)
		/// </summary>
		protected double hVal, vVal;
		/// <summary>
		/// Fonctions : horizontale 0 sinus, 1 cosinus, 2 cosblik ; verticale 0 sinus, 1 cosinus,
		/// 2 sinko
		/// </summary>
		protected int hFunc, vFunc;
		protected bool horizontal, vertical;

		public FiltreFluide(double hVal, double vVal, int hFunc, int vFunc, bool horizontal, bool vertical)
		{
			this.hVal = hVal;
			this.vVal = vVal;
			this.hFunc = hFunc;
			this.vFunc = vFunc;
			this.horizontal = horizontal;
			this.vertical = vertical;
		}

		/// <summary>
		/// La forme de la vague (entre -1 et 1) à l'angle t ; le cosblik clignote, le sinko est un
		/// sinus écrasé.
		/// </summary>
		public static double vague(int fonction, bool verticale, double t)
		{
			switch (fonction)
			{
				case 1: return Math.Cos(t);
				case 2: return verticale ? Math.Pow(Math.Sin(t), 3) : Math.Cos(t) * Math.Cos(5 * t);
				default: return Math.Sin(t);
			}
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			for (int y = 0; y < h && !stopMe; y++)
			{
				// Deux vagues sur la hauteur (la largeur).
				int dx = horizontal ? (int)Math.Round(hVal / 100 * w / 4 * vague(hFunc, false, 4 * Math.PI * y / h)) : 0;
				for (int x = 0; x < w; x++)
				{
					int dy = vertical ? (int)Math.Round(vVal / 100 * h / 4 * vague(vFunc, true, 4 * Math.PI * x / w)) : 0;
					int xs = Math.Min(Math.Max(x - dx, 0), w - 1);
					int ys = Math.Min(Math.Max(y - dy, 0), h - 1);
					res[x + y * w] = colTab[xs + ys * w];
				}
				progression(y, h);
			}
			return res;
		}
	}
}
