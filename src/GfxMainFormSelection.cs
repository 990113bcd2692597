using System;
using System.Drawing;

namespace Gfx2
{
	public partial class GfxMainForm
	{
		/// <summary>
		/// Remet la sélection à zéro : plus d'outil, plus de zone, plus rien de dessiné sur l'image.
		/// </summary>
		public void initSelection()
		{
			SelectionOn = false;
			oublierSelection();
			GfxSelectionToolsForm.CurrentTool = -1;
			if (mainImage != null)
			{
				mainImage.cleanUp();
			}
		}

		/// <summary>
		/// Plus de zone sélectionnée, l'outil reste : le filtre prend toute l'image, posée en (0, 0).
		/// </summary>
		public void oublierSelection()
		{
			SelectionBitmap = null;
			SelectionColors = null;
			SelectionLocation = Point.Empty;
		}
	}
}
