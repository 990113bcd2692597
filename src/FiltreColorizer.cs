using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre coloration : la saturation va du noir et blanc (force -100) aux couleurs vives
	/// (force 100) ; le boost pousse la luminosité du pastel vers le grave vif.
	/// </summary>
	public class FiltreColorizer : FiltreParPixel
	{
		/// <summary>
		/// Force (-100..100)
		/// </summary>
		protected int force;
		/// <summary>
		/// Boost (0..100)
		/// </summary>
		protected int boost;

		public FiltreColorizer(int force, int boost)
		{
			this.force = force;
			this.boost = boost;
		}

		protected override Color pixel(Color c)
		{
			double s = Math.Min(1.0, c.GetSaturation() * (1 + force / 100.0));
			double l = c.GetBrightness();
			// Le boost rapproche la luminosité de 0.4, là où les couleurs sont les plus graves.
			l = l - (l - 0.4) * boost / 200.0;
			return Color.FromArgb(c.A, couleurTSL(c.GetHue(), s, l));
		}

		/// <summary>
		/// La couleur d'une teinte (0..360), d'une saturation et d'une luminosité (0..1).
		/// </summary>
		public static Color couleurTSL(double t, double s, double l)
		{
			double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
			double p = 2 * l - q;
			return Color.FromArgb(borne(255 * canal(p, q, t / 360 + 1.0 / 3)), borne(255 * canal(p, q, t / 360)), borne(255 * canal(p, q, t / 360 - 1.0 / 3)));
		}

		static double canal(double p, double q, double t)
		{
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			if (t < 1.0 / 6) return p + (q - p) * 6 * t;
			if (t < 0.5) return q;
			if (t < 2.0 / 3) return p + (q - p) * (2.0 / 3 - t) * 6;
			return p;
		}
	}
}
