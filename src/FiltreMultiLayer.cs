using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre multicouches : jusqu'à trois couches de touches impressionnistes, chacune avec sa
	/// longueur, son épaisseur, son opacité et ses directions, fusionnées dans l'ordre.
	/// </summary>
	public class FiltreMultiLayer : Filtre
	{
		/// <summary>
		/// Le filtre impressionniste de chaque couche, gardé avec ses tables d'un lancement à
		/// l'autre
		/// </summary>
		protected static FiltreImpressionniste[] couches = new FiltreImpressionniste[3];
		protected int nbLayer;
		protected int[] longueurs;
		protected int[] epaisseurs;
		protected int[] alphas;
		protected int[][] directions;

		public FiltreMultiLayer(int nbLayer, int[] longueurs, int[] epaisseurs, int[] alphas, int[] c1Dir, int[] c2Dir, int[] c3Dir)
		{
			this.nbLayer = nbLayer;
			this.longueurs = longueurs;
			this.epaisseurs = epaisseurs;
			this.alphas = alphas;
			this.directions = new int[][] { c1Dir, c2Dir, c3Dir };
		}

		/// <summary>
		/// Oublie les filtres des couches et leurs tables.
		/// </summary>
		public static void forgetAll()
		{
			foreach (FiltreImpressionniste f in couches)
				if (f != null) f.cleanTabs();
			couches = new FiltreImpressionniste[3];
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			if (nbLayer == 0) return colTabToBitmap(colTab, w, h);
			Color[][] colors = new Color[nbLayer][];
			int[] a = new int[nbLayer];
			// Les touches prennent la moitié de la progression, la fusion l'autre.
			mergingProgress = 50;
			for (int i = 0; i < nbLayer && !stopMe; i++)
			{
				if (couches[i] == null)
					couches[i] = new FiltreImpressionniste(longueurs[i], epaisseurs[i], directions[i], false);
				else
					couches[i].setNewParameters(longueurs[i], epaisseurs[i], directions[i], false);
				colors[i] = couches[i].filterSeq(colTab, w, h);
				a[i] = alphas[i];
				progressVal = 50.0 * (i + 1) / nbLayer;
				setProgressVal(progressVal);
			}
			return mergeMultiLayers(colors, a, w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			return GfxMainForm.bitmapToColTab(filter(colTab, w, h));
		}
	}
}
