using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre dégradé : un dégradé linéaire d'une couleur à l'autre posé sur l'image.
	/// </summary>
	public class FiltreDegrade : Filtre
	{
		protected Color debut;
		protected Color fin;
		/// <summary>
		/// Dégradé de haut en bas (sinon de gauche à droite)
		/// </summary>
		protected bool vertical;
		/// <summary>
		/// Opacité du dégradé
		/// </summary>
		protected int alpha;

		public FiltreDegrade(Color debut, Color fin, bool vertical, int alpha)
		{
			this.debut = debut;
			this.fin = fin;
			this.vertical = vertical;
			this.alpha = alpha;
		}

		/// <summary>
		/// Le dégradé seul, ligne par ligne
		/// </summary>
		public Color[] degrade(int w, int h)
		{
			Color[] d = new Color[w * h];
			int n = vertical ? h : w;
			for (int i = 0; i < w * h; i++)
			{
				int pos = vertical ? i / w : i % w;
				d[i] = melange(debut, fin, n > 1 ? 255 * pos / (n - 1) : 0);
			}
			return d;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return mergeLayers(colTab, degrade(w, h), 255, alpha, w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			return GfxMainForm.bitmapToColTab(filter(colTab, w, h));
		}
	}
}
