using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre contours (Sobel) : là où le gradient horizontal (vertical) de la composante dépasse
	/// le seuil, un trait de la couleur horizontale (verticale) est posé sur l'image ou sur un fond
	/// uniforme.
	/// </summary>
	public class FiltreSobel : Filtre
	{
		/// <summary>
		/// Seuil (0..255) du gradient
		/// </summary>
		protected int seuil;
		/// <summary>
		/// Composante de test (0..6)
		/// </summary>
		protected int compo;
		/// <summary>
		/// Epaisseur des traits
		/// </summary>
		protected int epaisseur;
		/// <summary>
		/// Opacité des couleurs
		/// </summary>
		protected int alpha;
		/// <summary>
		/// Fond uniforme, traits horizontaux, traits verticaux
		/// </summary>
		protected bool[] options;
		/// <summary>
		/// Couleurs du fond, des traits horizontaux, des traits verticaux
		/// </summary>
		protected Color[] couleurs;

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="ks">Côté du noyau de Sobel</param>
		/// <param name="seuil">Seuil</param>
		/// <param name="compo">Composante</param>
		/// <param name="epaisseur">Epaisseur des traits</param>
		/// <param name="alpha">Opacité des couleurs</param>
		/// <param name="options">{fond uniforme, horizontale, verticale}</param>
		/// <param name="couleurs">{fond, horizontale, verticale}</param>
		public FiltreSobel(int ks, int seuil, int compo, int epaisseur, int alpha, bool[] options, Color[] couleurs)
		{
			kernelSide = ks;
			this.seuil = seuil;
			this.compo = compo;
			this.epaisseur = epaisseur;
			this.alpha = alpha;
			this.options = options;
			this.couleurs = couleurs;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			int[][] g = gradients(colTab, w, h, compo);
			for (int i = 0; i < w * h; i++)
			{
				res[i] = options[0] ? couleurs[0] : colTab[i];
			}
			progressVal = 0;
			setProgressVal(0);
			for (int sens = 0; sens < 2 && !stopMe; sens++)
			{
				// sens 0 : gradient horizontal, couleur horizontale ; sens 1 : le vertical.
				if (!options[sens + 1]) continue;
				for (int y = 0; y < h && !stopMe; y++)
				{
					for (int x = 0; x < w; x++)
					{
						// Le gradient de Sobel va jusqu'à 4 x 255.
						if (Math.Abs(g[sens][x + y * w]) / 4 > seuil)
						{
							trait(res, x, y, w, h, couleurs[sens + 1]);
						}
					}
					progression(y + sens * h, 2 * h);
				}
			}
			return res;
		}

		/// <summary>
		/// Un trait d'epaisseur pixels de côté, centré sur le pixel.
		/// </summary>
		protected void trait(Color[] res, int x, int y, int w, int h, Color c)
		{
			int debut = -(epaisseur - 1) / 2;
			for (int j = debut; j < debut + epaisseur; j++)
				for (int i = debut; i < debut + epaisseur; i++)
					if (x + i >= 0 && x + i < w && y + j >= 0 && y + j < h)
						res[x + i + (y + j) * w] = melange(res[x + i + (y + j) * w], c, alpha);
		}
	}
}
