using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// La loupe : les coordonnées du pointeur sur l'image et les couleurs autour de lui,
	/// agrandies.
	/// </summary>
	public class GfxLoupeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Côté, en pixels de l'image, du carré agrandi autour du pointeur
		/// </summary>
		public const int COTE = 7;
		/// <summary>
		/// Côté d'un pixel agrandi
		/// </summary>
		public const int GROSSISSEMENT = 16;
		private System.Windows.Forms.Label coordLbl;
		private System.Windows.Forms.PictureBox loupePicBox;
		private System.ComponentModel.Container components = null;

		public GfxLoupeForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.coordLbl = new System.Windows.Forms.Label();
			this.loupePicBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// coordLbl
			// 
			this.coordLbl.Location = new System.Drawing.Point(8, 8);
			this.coordLbl.Name = "coordLbl";
			this.coordLbl.Size = new System.Drawing.Size(112, 16);
			this.coordLbl.Text = "x : -  y : -";
			// 
			// loupePicBox
			// 
			this.loupePicBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.loupePicBox.Location = new System.Drawing.Point(8, 32);
			this.loupePicBox.Name = "loupePicBox";
			this.loupePicBox.Size = new System.Drawing.Size(COTE * GROSSISSEMENT + 2, COTE * GROSSISSEMENT + 2);
			// 
			// GfxLoupeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(COTE * GROSSISSEMENT + 18, COTE * GROSSISSEMENT + 42);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.loupePicBox,
																		  this.coordLbl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "GfxLoupeForm";
			this.Text = "Gfx - loupe";
			this.ResumeLayout(false);
		}
		#endregion

		public void updateCoords(int x, int y)
		{
			coordLbl.Text = "x : " + x + "  y : " + y;
		}

		/// <summary>
		/// Montre les COTE x COTE couleurs (ligne par ligne) autour du pointeur, une case par
		/// pixel, le pixel du pointeur au milieu.
		/// </summary>
		public void updateMatrix(Color[] col)
		{
			Bitmap b = new Bitmap(COTE * GROSSISSEMENT, COTE * GROSSISSEMENT);
			Graphics g = Graphics.FromImage(b);
			for (int i = 0; i < col.Length; i++)
			{
				SolidBrush br = new SolidBrush(col[i]);
				g.FillRectangle(br, (i % COTE) * GROSSISSEMENT, (i / COTE) * GROSSISSEMENT, GROSSISSEMENT, GROSSISSEMENT);
				br.Dispose();
			}
			g.DrawRectangle(Pens.Black, (COTE / 2) * GROSSISSEMENT, (COTE / 2) * GROSSISSEMENT, GROSSISSEMENT - 1, GROSSISSEMENT - 1);
			g.Dispose();
			if (loupePicBox.Image != null) loupePicBox.Image.Dispose();
			loupePicBox.Image = b;
		}
	}
}
