// Temporary: each class or member here stands with the signature its caller uses until the
// issue named in its exception writes it; none is left once those issues close.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	public class GfxLoupeForm : Form
	{
		public GfxLoupeForm() { throw new NotImplementedException("Image window tools: selection, colour picking, magnifier, analysis, history, resize"); }
		public void updateCoords(int x, int y) { throw new NotImplementedException("Image window tools: selection, colour picking, magnifier, analysis, history, resize"); }
		public void updateMatrix(Color[] col) { throw new NotImplementedException("Image window tools: selection, colour picking, magnifier, analysis, history, resize"); }
	}
}
