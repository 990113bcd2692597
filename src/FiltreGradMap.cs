using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre de contours polarisés : les gradients horizontaux de la composante prennent la
	/// couleur horizontale, les verticaux la couleur verticale, sur la couleur du fond.
	/// </summary>
	public class FiltreGradMap : Filtre
	{
		protected int compo;
		/// <summary>
		/// Niveau de tolérance (0..100) : à 100 tous les gradients comptent, plus bas les faibles
		/// disparaissent
		/// </summary>
		protected int level;
		/// <summary>
		/// Luminosité (-50..50)
		/// </summary>
		protected int lumi;
		/// <summary>
		/// Transparence des couleurs des gradients sur le fond
		/// </summary>
		protected int alpha;
		protected Color fond, h, v;

		public FiltreGradMap(int compo, int level, int lumi, int alpha, Color fond, Color h, Color v)
		{
			this.compo = compo;
			this.level = level;
			this.lumi = lumi;
			this.alpha = alpha;
			this.fond = fond;
			this.h = h;
			this.v = v;
		}

		/// <summary>
		/// Libère les gradients gardés jusqu'à la prochaine application.
		/// </summary>
		public static void CleanAllUp()
		{
			oublieGradients();
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int hauteur)
		{
			int[][] grad = gradientsGardes(colTab, w, hauteur, compo);
			// Un gradient de Sobel va jusqu'à 4 x 255.
			int plancher = (100 - level) * 1020 / 100;
			Color[] res = new Color[w * hauteur];
			for (int i = 0; i < w * hauteur && !stopMe; i++)
			{
				int gx = Math.Abs(grad[0][i]), gy = Math.Abs(grad[1][i]);
				if (gx < plancher) gx = 0;
				if (gy < plancher) gy = 0;
				double kx = gx / 1020.0, ky = gy / 1020.0;
				Color c = Color.FromArgb(
					borne(h.R * kx + v.R * ky + lumi * 255 / 50),
					borne(h.G * kx + v.G * ky + lumi * 255 / 50),
					borne(h.B * kx + v.B * ky + lumi * 255 / 50));
				res[i] = gx + gy == 0 ? fond : melange(fond, c, alpha);
				if (i % w == 0) progression(i / w, hauteur);
			}
			return res;
		}
	}
}
