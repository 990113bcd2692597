using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre pincement : l'inverse du fish eye, l'image se resserre vers le centre.
	/// </summary>
	public class FiltrePinch : FiltreFishEye
	{
		public FiltrePinch(Point centre, int force) : base(centre, force)
		{
		}

		protected override double exposant()
		{
			return 1 / base.exposant();
		}
	}
}
