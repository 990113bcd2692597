using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre adaptateur : les composantes choisies bougent de l'écart entre la couleur de
	/// référence et la nouvelle couleur (dans l'autre sens si inversé).
	/// </summary>
	public class FiltreAdaptateur : Filtre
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

		public override Bitmap filter(Color[] colTab, int w, int h)
		{
			return colTabToBitmap(filterSeq(colTab, w, h), w, h);
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			int sens = invert ? -1 : 1;
			int dr = rouge ? sens * (newColor.R - refColor.R) : 0;
			int dg = vert ? sens * (newColor.G - refColor.G) : 0;
			int db = bleu ? sens * (newColor.B - refColor.B) : 0;
			Color[] res = new Color[w * h];
			for (int i = 0; i < w * h && !stopMe; i++)
			{
				Color c = colTab[i];
				res[i] = Color.FromArgb(c.A, borne(c.R + dr), borne(c.G + dg), borne(c.B + db));
			}
			return res;
		}
	}
}
