using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre relief et réduction de palette : la réduction de palette du filtre simplex, avec
	/// un relief tiré des gradients de la composante, d'autant plus marqué que la force est
	/// grande.
	/// </summary>
	public class FiltreGradSimplex : FiltreSimplex
	{
		/// <summary>
		/// Force des variations (0..200)
		/// </summary>
		protected int force;

		public FiltreGradSimplex(int detail, int compo, int force, int[] seuils, bool progressif)
			: base(detail, compo, seuils, progressif, false)
		{
			this.force = force;
		}

		public override Color[] filterSeq(Color[] colTab, int w, int h)
		{
			Color[] res = base.filterSeq(colTab, w, h);
			// La composante uniforme (7) prend son relief dans l'intensité, comme les autres codes.
			int[][] grad = gradients(colTab, w, h, compo);
			for (int i = 0; i < w * h && !stopMe; i++)
			{
				// Les pentes qui montent vers le bas et la droite s'éclairent, les autres s'assombrissent.
				int d = (grad[0][i] + grad[1][i]) * force / 800;
				Color c = res[i];
				res[i] = Color.FromArgb(c.A, borne(c.R + d), borne(c.G + d), borne(c.B + d));
			}
			return res;
		}
	}
}
