using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre palier : les pixels dont la composante passe le palier (au-dessus, ou au-dessous si
	/// le seuil est inversé) prennent la couleur avec la transparence donnée ; les autres gardent
	/// l'image, ou le fond uniforme.
	/// </summary>
	public class FiltrePalier : FiltreParPixel
	{
		protected int compo;
		protected int seuil;
		protected int alpha;
		protected bool invert;
		protected Color color;
		protected bool fond;
		protected Color fondColor;

		public FiltrePalier(int compo, int seuil, int alpha, bool invert, Color color, bool fond, Color fondColor)
		{
			this.compo = compo;
			this.seuil = seuil;
			this.alpha = alpha;
			this.invert = invert;
			this.color = color;
			this.fond = fond;
			this.fondColor = fondColor;
		}

		protected override Color pixel(Color c)
		{
			bool passe = invert ? composante(c, compo) < seuil : composante(c, compo) > seuil;
			if (passe)
				return melange(c, color, alpha);
			return fond ? fondColor : c;
		}
	}
}
