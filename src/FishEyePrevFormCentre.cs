using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	public partial class FishEyePrevForm
	{
		/// <summary>
		/// Le constructeur reçoit l'image validée, dont la vignette sert de fond au choix du
		/// centre de la distorsion.
		/// </summary>
		public FishEyePrevForm(Bitmap image)
		{
			InitializeComponent();
			cX = 0;
			cY = 0;
			force = 100 - forceBar.Value;
			moving = false;
			realSize = image.Size;
			bmp = new Bitmap(image, centerPicBox.Size);
			mousePos = new Point(centerPicBox.Width / 2, centerPicBox.Height / 2);
			drawCenter(mousePos);
		}

		/// <summary>
		/// Le bouton enfoncé, le centre suit la souris jusqu'au relâchement.
		/// </summary>
		private void centerPicBox_MouseDown(object sender, MouseEventArgs e)
		{
			moving = true;
			mousePos = new Point(e.X, e.Y);
			drawCenter(mousePos);
		}

		private void centerPicBox_MouseMove(object sender, MouseEventArgs e)
		{
			if (moving)
			{
				mousePos = new Point(e.X, e.Y);
				drawCenter(mousePos);
			}
		}
	}
}
