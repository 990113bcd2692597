using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre négatif en couleur : chaque composante remplacée par son complément à 255.
	/// </summary>
	public class FiltreNegativeColors : FiltreParPixel
	{
		public FiltreNegativeColors()
		{
		}

		protected override Color pixel(Color c)
		{
			return Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B);
		}
	}
}
