using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre adaptateur : les composantes choisies bougent de l'écart entre la couleur de
	/// référence et la nouvelle couleur (dans l'autre sens si inversé).
	/// </summary>
	public class FiltreAdaptateur : FiltreParPixel
	{
		protected Color refColor;
		protected Color newColor;
		protected bool invert;
		protected bool rouge, vert, bleu;

		public FiltreAdaptateur(Color refColor, Color newColor, bool invert, bool rouge, bool vert, bool bleu)
		{
			this.refColor = refColor;
			this.newColor = newColor;
			this.invert = invert;
			this.rouge = rouge;
			this.vert = vert;
			this.bleu = bleu;
		}

		protected override Color pixel(Color c)
		{
			int sens = invert ? -1 : 1;
			int dr = rouge ? sens * (newColor.R - refColor.R) : 0;
			int dg = vert ? sens * (newColor.G - refColor.G) : 0;
			int db = bleu ? sens * (newColor.B - refColor.B) : 0;
			return Color.FromArgb(c.A, borne(c.R + dr), borne(c.G + dg), borne(c.B + db));
		}
	}
}
