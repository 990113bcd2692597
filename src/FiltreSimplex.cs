using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre de réduction de palette : la composante choisie, coupée aux seuils, range chaque
	/// pixel dans une bande, et le pixel prend la couleur moyenne de sa bande.
	/// </summary>
	public class FiltreSimplex : Filtre
	{
		/// <summary>
		/// Table de nuances aléatoires gardée d'un lancement à l'autre
		/// </summary>
		protected static int[] randTab;
		protected int detail;
		/// <summary>
		/// Composante : les sept habituelles, 7 uniforme (moyenne des trois couleurs)
		/// </summary>
		protected int compo;
		/// <summary>
		/// Seuils croissants (0..255), un par bande
		/// </summary>
		protected int[] seuils;
		/// <summary>
		/// Dégradé de la couleur à l'intérieur d'une bande
		/// </summary>
		protected bool progressif;
		/// <summary>
		/// Couleur nuancée par la table aléatoire
		/// </summary>
		protected bool rand;

		public FiltreSimplex(int detail, int compo, int[] seuils, bool progressif, bool rand)
		{
			this.detail = detail;
			this.compo = compo;
			this.seuils = seuils;
			this.progressif = progressif;
			this.rand = rand;
		}

		/// <summary>
		/// Oublie la table de nuances.
		/// </summary>
		public static void eraseRandTab()
		{
			randTab = null;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		protected int valeur(Color c)
		{
			return compo == 7 ? (c.R + c.G + c.B) / 3 : composante(c, compo);
		}

		/// <summary>
		/// La bande d'une valeur : le dernier seuil qu'elle atteint (la première sous le premier).
		/// </summary>
		public int bande(int v)
		{
			int b = 0;
			while (b + 1 < seuils.Length && v >= seuils[b + 1]) b++;
			return b;
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			int n = seuils.Length;
			int[] bandes = new int[w * h];
			long[,] sommes = new long[n, 4];
			for (int i = 0; i < w * h; i++)
			{
				Color c = colTab[i];
				int b = bandes[i] = bande(valeur(c));
				sommes[b, 0] += c.R; sommes[b, 1] += c.G; sommes[b, 2] += c.B; sommes[b, 3]++;
			}
			Color[] moyennes = new Color[n];
			for (int b = 0; b < n; b++)
			{
				long k = Math.Max(1, sommes[b, 3]);
				moyennes[b] = Color.FromArgb((int)(sommes[b, 0] / k), (int)(sommes[b, 1] / k), (int)(sommes[b, 2] / k));
			}
			if (rand && (randTab == null || randTab.Length != w * h))
			{
				Random r = new Random();
				randTab = new int[w * h];
				for (int i = 0; i < w * h; i++) randTab[i] = r.Next(-20, 21);
			}
			Color[] res = new Color[w * h];
			for (int i = 0; i < w * h && !stopMe; i++)
			{
				int b = bandes[i];
				Color c = moyennes[b];
				if (progressif && b + 1 < n)
				{
					// Dans la bande, la couleur va de la sienne à celle de la bande suivante.
					int largeur = Math.Max(1, seuils[b + 1] - seuils[b]);
					int alpha = borne(255.0 * (valeur(colTab[i]) - seuils[b]) / largeur);
					c = melange(c, moyennes[b + 1], alpha);
				}
				if (rand)
				{
					c = Color.FromArgb(borne(c.R + randTab[i]), borne(c.G + randTab[i]), borne(c.B + randTab[i]));
				}
				res[i] = Color.FromArgb(colTab[i].A, c);
			}
			return res;
		}
	}
}
