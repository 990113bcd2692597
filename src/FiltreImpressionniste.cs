using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre impressionniste : l'image repeinte à touches de pinceau de la longueur et de
	/// l'épaisseur données, dans les directions cochées, chacune de la couleur moyenne de ce
	/// qu'elle couvre.
	/// </summary>
	public class FiltreImpressionniste : Filtre
	{
		/// <summary>
		/// Un pas dans chaque direction : verticale, horizontale, "/", "\"
		/// </summary>
		static readonly int[,] PAS = { { 0, 1 }, { 1, 0 }, { 1, -1 }, { 1, 1 } };
		protected int longueur;
		protected int epaisseur;
		/// <summary>
		/// Directions cochées (1) dans l'ordre verticale, horizontale, "/", "\"
		/// </summary>
		protected int[] directions;
		/// <summary>
		/// Touches chaotiques : directions et longueurs tirées au hasard
		/// </summary>
		protected bool chaotique;
		/// <summary>
		/// Les couleurs moyennes sous une touche, par direction et par point de départ, gardées
		/// d'un lancement à l'autre tant que l'image et la longueur sont les mêmes
		/// </summary>
		protected Color[][] moyennes;
		protected Color[] moyennesImage;
		protected int moyennesLongueur;

		public FiltreImpressionniste(int longueur, int epaisseur, int[] directions, bool chaotique)
		{
			setNewParameters(longueur, epaisseur, directions, chaotique);
		}

		public void setNewParameters(int longueur, int epaisseur, int[] directions, bool chaotique)
		{
			this.longueur = longueur;
			this.epaisseur = epaisseur;
			this.directions = directions;
			this.chaotique = chaotique;
		}

		/// <summary>
		/// Oublie les couleurs moyennes gardées.
		/// </summary>
		public void cleanTabs()
		{
			moyennes = null;
			moyennesImage = null;
		}

		/// <summary>
		/// La couleur moyenne des pixels de l'image sous une touche centrée en (x, y) dans la
		/// direction d.
		/// </summary>
		public Color moyenne(Color[] colTab, int w, int h, int x, int y, int d)
		{
			if (moyennes == null || moyennesImage != colTab || moyennesLongueur != longueur)
			{
				moyennes = new Color[4][];
				moyennesImage = colTab;
				moyennesLongueur = longueur;
			}
			if (moyennes[d] == null) moyennes[d] = new Color[w * h];
			Color m = moyennes[d][x + y * w];
			if (m.IsEmpty)
			{
				int r = 0, g = 0, b = 0, n = 0;
				for (int k = -longueur / 2; k <= longueur / 2; k++)
				{
					int xx = x + k * PAS[d, 0], yy = y + k * PAS[d, 1];
					if (xx < 0 || yy < 0 || xx >= w || yy >= h) continue;
					Color c = colTab[xx + yy * w];
					r += c.R; g += c.G; b += c.B; n++;
				}
				m = moyennes[d][x + y * w] = Color.FromArgb(r / n, g / n, b / n);
			}
			return m;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			Bitmap bmp = colTabToBitmap(colTab, w, h);
			int[] cochees = Array.FindAll(new int[] { 0, 1, 2, 3 }, d => directions[d] == 1);
			if (cochees.Length == 0) return bmp;
			Graphics g = Graphics.FromImage(bmp);
			Random hasard = new Random(w * h + longueur);
			// Les touches se recouvrent à moitié en travers.
			int pas = Math.Max(1, epaisseur / 2);
			for (int y = 0; y < h && !stopMe; y += pas)
			{
				for (int x = 0; x < w; x += pas)
				{
					int d = chaotique ? cochees[hasard.Next(cochees.Length)] : cochees[(x / pas + y / pas) % cochees.Length];
					float l = chaotique ? hasard.Next(1, longueur + 1) / 2f : longueur / 2f;
					trait(g, moyenne(colTab, w, h, x, y, d), 255, epaisseur,
						x - l * PAS[d, 0], y - l * PAS[d, 1], x + l * PAS[d, 0], y + l * PAS[d, 1]);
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
