using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre noir et blanc : chaque pixel prend en gris la valeur de la composante choisie.
	/// </summary>
	public class FiltreNB : Filtre
	{
		/// <summary>
		/// Composante : 0 rouge, 1 verte, 2 bleue, 3 saturation, 4 brillance, 5 teinte, 6 médiane
		/// des trois couleurs
		/// </summary>
		protected int compo;

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="c">Composante</param>
		public FiltreNB(int c)
		{
			compo = c;
		}

		/// <summary>
		/// Valeur de gris (0..255) d'une couleur selon la composante
		/// </summary>
		public static int niveauDeGris(Color c, int compo)
		{
			if (compo >= 0 && compo <= 5) return composante(c, compo);
			// La médiane des trois couleurs.
			return Math.Max(Math.Min(c.R, c.G), Math.Min(Math.Max(c.R, c.G), c.B));
		}

		/// <summary>
		/// Applique le filtre
		/// </summary>
		/// <param name="colTab">Tableau des couleurs</param>
		/// <param name="w">Largeur de l'image</param>
		/// <param name="h">Hauteur de l'image</param>
		/// <returns>Image filtrée</returns>
		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		/// <summary>
		/// Applique le filtre, le résultat en couleurs
		/// </summary>
		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] gris = new Color[w * h];
			int v;
			progressVal = 0;
			setProgressVal(0);
			for (int y = 0; y < h && !stopMe; y++)
			{
				for (int x = 0; x < w; x++)
				{
					Color c = colTab[x + y * w];
					// Les pixels vides restent transparents.
					if (c != Color.Empty)
					{
						v = niveauDeGris(c, compo);
						gris[x + y * w] = Color.FromArgb(v, v, v);
					}
				}
				progression(y, h);
			}
			return gris;
		}
	}
}
