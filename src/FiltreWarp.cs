using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre de déformation selon les gradients : les pixels glissent le long des gradients de
	/// la texture, d'autant plus loin que la force est grande, une fois par passe.
	/// </summary>
	public class FiltreWarp : Filtre
	{
		protected int force;
		/// <summary>
		/// Nombre de passes
		/// </summary>
		protected int iteration;
		protected Bitmap texture;

		public FiltreWarp(int force, int iteration, Bitmap texture)
		{
			this.force = force;
			this.iteration = iteration;
			this.texture = texture;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] tex = GfxMainForm.bitmapToColTab(new Bitmap(texture, w, h));
			// Gradients de l'intensité de la texture, au plus 4 x 255.
			int[][] g = gradients(tex, w, h, 6);
			Color[] courant = colTab;
			for (int n = 0; n < iteration && !stopMe; n++)
			{
				Color[] res = new Color[w * h];
				for (int i = 0; i < w * h; i++)
				{
					int x = i % w, y = i / w;
					int xs = Math.Min(Math.Max(x + (int)Math.Round(force * g[0][i] / 1020.0), 0), w - 1);
					int ys = Math.Min(Math.Max(y + (int)Math.Round(force * g[1][i] / 1020.0), 0), h - 1);
					res[i] = courant[xs + ys * w];
				}
				courant = res;
				progression(n + 1, iteration);
			}
			return courant;
		}
	}
}
