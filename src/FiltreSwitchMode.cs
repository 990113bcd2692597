using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre de synthèse soustractive : l'image passe de la synthèse additive à la soustractive,
	/// chaque composante devenant le mélange des deux autres (le rouge prend la place du cyan,
	/// mélange de vert et de bleu, et ainsi de suite).
	/// </summary>
	public class FiltreSwitchMode : FiltreParPixel
	{
		public FiltreSwitchMode()
		{
		}

		protected override Color pixel(Color c)
		{
			return Color.FromArgb(c.A, (c.G + c.B) / 2, (c.R + c.B) / 2, (c.R + c.G) / 2);
		}
	}
}
