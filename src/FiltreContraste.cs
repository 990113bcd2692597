using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre contraste : les composantes visées s'éloignent de la valeur d'exposition (ou s'en
	/// rapprochent en mode inversé), partout pareil ou de moins en moins loin du centre.
	/// </summary>
	public class FiltreContraste : Filtre
	{
		/// <summary>
		/// Exposition (0..255)
		/// </summary>
		protected int mid;
		/// <summary>
		/// Force (1..100)
		/// </summary>
		protected int force;
		/// <summary>
		/// Répartition : 0 uniforme, 1 circulaire
		/// </summary>
		protected int dispo;
		/// <summary>
		/// Ampleur : 0 faible, 1 forte
		/// </summary>
		protected int satMode;
		/// <summary>
		/// Mode inversé
		/// </summary>
		protected bool invert;
		/// <summary>
		/// Composantes visées
		/// </summary>
		protected bool r, g, b;

		public FiltreContraste(int mid, int force, int dispo, int satMode, bool invert, bool r, bool g, bool b)
		{
			this.mid = mid;
			this.force = force;
			this.dispo = dispo;
			this.satMode = satMode;
			this.invert = invert;
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		/// <summary>
		/// Le facteur d'éloignement d'un pixel à la distance relative d (0 au centre, 1 au coin).
		/// </summary>
		public double facteur(double d)
		{
			double f = satMode == 0 ? force / 100.0 : force / 10.0;
			if (dispo == 1) f = f * (1 - d);
			return 1 + f;
		}

		protected int pousse(int v, double k)
		{
			return borne(invert ? mid + (v - mid) / k : mid + (v - mid) * k);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			double cx = (w - 1) / 2.0, cy = (h - 1) / 2.0;
			double dmax = Math.Sqrt(cx * cx + cy * cy);
			progressVal = 0;
			setProgressVal(0);
			for (int y = 0; y < h && !stopMe; y++)
			{
				for (int x = 0; x < w; x++)
				{
					double k = facteur(dmax > 0 ? Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy)) / dmax : 0);
					Color c = colTab[x + y * w];
					res[x + y * w] = Color.FromArgb(c.A, r ? pousse(c.R, k) : c.R, g ? pousse(c.G, k) : c.G, b ? pousse(c.B, k) : c.B);
				}
				progression(y, h);
			}
			return res;
		}
	}
}
