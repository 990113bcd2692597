using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre d'atténuation d'amplitude : chaque composante ramenée de 0..255 à 0..sa nouvelle
	/// limite, le résultat en négatif si on le demande.
	/// </summary>
	public class FiltreCurb : FiltreParPixel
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

		protected int attenue(int v, int limite)
		{
			v = v * limite / 255;
			return invert ? 255 - v : v;
		}

		protected override Color pixel(Color c)
		{
			return Color.FromArgb(c.A, attenue(c.R, r), attenue(c.G, g), attenue(c.B, b));
		}
	}
}
