using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre ratio : chaque composante multipliée par son ratio.
	/// </summary>
	public class FiltreRatio : FiltreParPixel
	{
		/// <summary>
		/// Ratios du rouge, du vert, du bleu (0..5)
		/// </summary>
		protected float r, g, b;

		public FiltreRatio(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		protected override Color pixel(Color c)
		{
			return Color.FromArgb(c.A, borne(c.R * r), borne(c.G * g), borne(c.B * b));
		}
	}
}
