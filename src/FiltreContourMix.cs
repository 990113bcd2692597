using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre tubique : les contours de la composante, là où son gradient passe le seuil, tracés
	/// en tubes (clairs au milieu, sombres sur les bords) de la longueur donnée, mêlés à l'image
	/// ou posés sur un fond uni.
	/// </summary>
	public class FiltreContourMix : Filtre
	{
		protected int compo;
		protected int seuil;
		/// <summary>
		/// Longueur des tubes
		/// </summary>
		protected int epaisseur;
		/// <summary>
		/// Seuil inversé : les zones plates prennent les tubes
		/// </summary>
		protected bool invert;
		/// <summary>
		/// Couleur du fond ; Color.Empty pour l'image
		/// </summary>
		protected Color fond;

		public FiltreContourMix(int compo, int seuil, int epaisseur, bool invert, Color fond)
		{
			this.compo = compo;
			this.seuil = seuil;
			this.epaisseur = epaisseur;
			this.invert = invert;
			this.fond = fond;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			Bitmap bmp = fondDesTraits(colTab, w, h, !fond.IsEmpty, fond);
			Graphics g = Graphics.FromImage(bmp);
			int[][] grad = gradients(colTab, w, h, compo);
			float demi = Math.Max(epaisseur, 1) / 2f;
			for (int y = 0; y < h && !stopMe; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int i = x + y * w;
					double force = normeGradient(grad, i) / 4;
					if ((force >= seuil) == invert) continue;
					// Le tube suit le contour, en travers du gradient.
					double angle = Math.Atan2(grad[1][i], grad[0][i]) + Math.PI / 2;
					float dx = (float)(demi * Math.Cos(angle)), dy = (float)(demi * Math.Sin(angle));
					Color c = colTab[i];
					trait(g, melange(c, Color.Black, 128), 128, 3, x - dx, y - dy, x + dx, y + dy);
					trait(g, melange(c, Color.White, 128), 128, 1, x - dx, y - dy, x + dx, y + dy);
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
