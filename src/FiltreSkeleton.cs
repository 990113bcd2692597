using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre squelette : là où la composante franchit le seuil, des traits verticaux (en
	/// passant d'une colonne à l'autre) et horizontaux (d'une ligne à l'autre) de la longueur
	/// donnée, chacun de sa couleur, sur fond noir.
	/// </summary>
	public class FiltreSkeleton : Filtre
	{
		protected int seuil;
		/// <summary>
		/// Seuil inversé : ce sont les valeurs sous le seuil qui comptent
		/// </summary>
		protected bool invert;
		protected int compo;
		/// <summary>
		/// Longueur des traits
		/// </summary>
		protected int epaisseur;
		/// <summary>
		/// Couleurs des traits verticaux ([0]) et horizontaux ([1])
		/// </summary>
		protected Color[] couleurs;
		protected bool vertical, horizontal;

		public FiltreSkeleton(int seuil, bool invert, int compo, int epaisseur, Color[] couleurs, bool vertical, bool horizontal)
		{
			this.seuil = seuil;
			this.invert = invert;
			this.compo = compo;
			this.epaisseur = epaisseur;
			this.couleurs = couleurs;
			this.vertical = vertical;
			this.horizontal = horizontal;
		}

		/// <summary>
		/// Vrai si la couleur passe le seuil (ou ne le passe pas, seuil inversé).
		/// </summary>
		public bool passe(Color c)
		{
			return (composante(c, compo) >= seuil) != invert;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			Bitmap bmp = fondDesTraits(colTab, w, h, true, Color.Black);
			Graphics g = Graphics.FromImage(bmp);
			float demi = epaisseur / 2f;
			for (int y = 0; y < h && !stopMe; y++)
			{
				for (int x = 0; x < w; x++)
				{
					bool p = passe(colTab[x + y * w]);
					if (vertical && x > 0 && p != passe(colTab[x - 1 + y * w]))
						trait(g, couleurs[0], 255, 1, x + 0.5f, y + 0.5f - demi, x + 0.5f, y + 0.5f + demi);
					if (horizontal && y > 0 && p != passe(colTab[x + (y - 1) * w]))
						trait(g, couleurs[1], 255, 1, x + 0.5f - demi, y + 0.5f, x + 0.5f + demi, y + 0.5f);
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
