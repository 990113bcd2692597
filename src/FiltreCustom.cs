using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre par noyau : chaque composante choisie devient la somme de ses voisins pondérés par
	/// le noyau, divisée par le facteur de division.
	/// </summary>
	public class FiltreCustom : Filtre
	{
		/// <summary>
		/// Facteur de division de la somme pondérée
		/// </summary>
		protected double division;

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="ks">Côté du noyau</param>
		/// <param name="division">Facteur de division</param>
		/// <param name="rgb">Composantes visées (1 = rouge, verte, bleue traitée)</param>
		/// <param name="kern">Les kernelSide² poids, ligne par ligne</param>
		public FiltreCustom(int ks, double division, int[] rgb, int[] kern)
		{
			kernelSide = ks;
			this.division = division;
			RGBchoice = rgb;
			setKernel(kern);
		}

		/// <summary>
		/// Applique le filtre
		/// </summary>
		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		/// <summary>
		/// Applique le filtre, le résultat en couleurs. Les voisins hors de l'image sont repris du
		/// bord le plus proche ; les composantes non visées gardent leur valeur.
		/// </summary>
		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			int demi = kernelSide / 2;
			progressVal = 0;
			setProgressVal(0);
			for (int y = 0; y < h && !stopMe; y++)
			{
				for (int x = 0; x < w; x++)
				{
					double r = 0, g = 0, b = 0;
					int k = 0;
					for (int j = -demi; j <= demi; j++)
					{
						int yy = System.Math.Min(System.Math.Max(y + j, 0), h - 1);
						for (int i = -demi; i <= demi; i++, k++)
						{
							int xx = System.Math.Min(System.Math.Max(x + i, 0), w - 1);
							Color c = colTab[xx + yy * w];
							r += kernel[k] * c.R;
							g += kernel[k] * c.G;
							b += kernel[k] * c.B;
						}
					}
					Color o = colTab[x + y * w];
					res[x + y * w] = Color.FromArgb(o.A,
						RGBchoice[0] == 1 ? borne(r / division) : o.R,
						RGBchoice[1] == 1 ? borne(g / division) : o.G,
						RGBchoice[2] == 1 ? borne(b / division) : o.B);
				}
				progression(y, h);
			}
			return res;
		}
	}
}
