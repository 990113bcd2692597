using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre de touches : l'image repeinte en y posant la touche choisie, à la taille donnée,
	/// teintée de la couleur qu'elle recouvre ; la texturation dit combien la touche garde de son
	/// propre grain.
	/// </summary>
	public class FiltreTouche : Filtre
	{
		/// <summary>
		/// La touche mise à la taille voulue, et ses niveaux de gris, gardés d'un lancement à
		/// l'autre
		/// </summary>
		protected static int[] niveaux;
		protected static Bitmap niveauxTouche;
		protected static int niveauxDim;
		protected Bitmap touche;
		/// <summary>
		/// Taille des touches (1..50)
		/// </summary>
		protected int dim;
		/// <summary>
		/// Texturation (1..10)
		/// </summary>
		protected int tex;

		public FiltreTouche(Bitmap touche, int dim, int tex)
		{
			this.touche = touche;
			this.dim = dim;
			this.tex = tex;
		}

		/// <summary>
		/// Libère la touche gardée.
		/// </summary>
		public static void cleanAllUp()
		{
			niveaux = null;
			niveauxTouche = null;
		}

		/// <summary>
		/// Les niveaux de gris (0..255) de la touche à la taille dim.
		/// </summary>
		protected int[] niveauxDeLaTouche()
		{
			if (niveaux == null || niveauxTouche != touche || niveauxDim != dim)
			{
				Bitmap b = new Bitmap(touche, dim, dim);
				niveaux = new int[dim * dim];
				for (int i = 0; i < dim * dim; i++)
					niveaux[i] = composante(b.GetPixel(i % dim, i / dim), 6);
				b.Dispose();
				niveauxTouche = touche;
				niveauxDim = dim;
			}
			return niveaux;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			int[] n = niveauxDeLaTouche();
			Color[] res = new Color[w * h];
			// Les touches se posent côte à côte, chacune de la couleur de son milieu.
			for (int y = 0; y < h && !stopMe; y += dim)
			{
				for (int x = 0; x < w; x += dim)
				{
					Color c = colTab[Math.Min(x + dim / 2, w - 1) + Math.Min(y + dim / 2, h - 1) * w];
					for (int j = 0; j < dim && y + j < h; j++)
					{
						for (int i = 0; i < dim && x + i < w; i++)
						{
							// Texturation 1 : presque la couleur seule ; 10 : le grain de la touche.
							double k = ((10 - tex) * 255 + tex * n[i + j * dim]) / 2550.0;
							res[x + i + (y + j) * w] = Color.FromArgb(c.A, borne(c.R * k), borne(c.G * k), borne(c.B * k));
						}
					}
				}
				progression(y, h);
			}
			return res;
		}
	}
}
