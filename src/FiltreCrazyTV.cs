using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre crazy TV : l'image d'une vieille télévision, avec ses lignes de balayage, la neige
	/// du bruit, l'écran bombé ou pincé, en couleur ou en noir et blanc.
	/// </summary>
	public class FiltreCrazyTV : Filtre
	{
		/// <summary>
		/// Bruit (0..98) : amplitude de la neige, en pourcentage
		/// </summary>
		protected int bruit;
		/// <summary>
		/// Déformation : 0 aucune, 1 fish eye, 2 pincement
		/// </summary>
		protected int deformation;
		/// <summary>
		/// Force de la déformation
		/// </summary>
		protected int force;
		protected bool colorTV;

		public FiltreCrazyTV(int bruit, int deformation, int force, bool colorTV)
		{
			this.bruit = bruit;
			this.deformation = deformation;
			this.force = force;
			this.colorTV = colorTV;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] image = colTab;
			if (deformation == 1)
				image = new FiltreFishEye(Point.Empty, force).filterSeq(colTab, w, h);
			else if (deformation == 2)
				image = new FiltrePinch(Point.Empty, force).filterSeq(colTab, w, h);
			Random hasard = new Random(w * h);
			int amplitude = bruit * 255 / 100;
			Color[] res = new Color[w * h];
			for (int y = 0; y < h && !stopMe; y++)
			{
				// Une ligne sur deux est assombrie, comme le balayage d'un écran.
				double balayage = y % 2 == 0 ? 1.0 : 0.75;
				for (int x = 0; x < w; x++)
				{
					Color c = image[x + y * w];
					if (!colorTV)
					{
						int gris = composante(c, 6);
						c = Color.FromArgb(gris, gris, gris);
					}
					int neige = amplitude == 0 ? 0 : hasard.Next(-amplitude, amplitude + 1);
					res[x + y * w] = Color.FromArgb(c.A, borne(c.R * balayage + neige), borne(c.G * balayage + neige), borne(c.B * balayage + neige));
				}
				progression(y, h);
			}
			return res;
		}
	}
}
