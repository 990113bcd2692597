using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre d'atténuation d'amplitude : chaque composante ramenée de 0..255 à 0..sa nouvelle
	/// limite, le résultat en négatif si on le demande.
	/// </summary>
	public class FiltreCurb : Filtre
	{
		/// <summary>
		/// Nouvelles limitations des composantes rouge, verte, bleue
		/// </summary>
		protected int r, g, b;
		protected bool invert;

		public FiltreCurb(int r, int g, int b, bool invert)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.invert = invert;
		}

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		protected int attenue(int v, int limite)
		{
			v = v * limite / 255;
			return invert ? 255 - v : v;
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = new Color[w * h];
			for (int i = 0; i < w * h && !stopMe; i++)
			{
				Color c = colTab[i];
				res[i] = Color.FromArgb(c.A, attenue(c.R, r), attenue(c.G, g), attenue(c.B, b));
				if (i % w == 0) progression(i / w, h);
			}
			return res;
		}
	}
}
