using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// La fenêtre fille qui montre l'image, à l'échelle du zoom, et qui garde l'historique des
	/// actions faites dessus.
	/// </summary>
	public class GfxImageForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox imagePicBox;
		protected Image image;
		protected double zoomFactor;
		protected Historique historique;
		/// <summary>
		/// Le rectangle de sélection tracé sur l'image, en pixels de l'image.
		/// </summary>
		protected Rectangle selectionRect;
		private System.ComponentModel.Container components = null;

		public GfxImageForm()
		{
			InitializeComponent();
			zoomFactor = 1.0;
			historique = new Historique(100);
			selectionRect = Rectangle.Empty;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void setImage(Image im)
		{
			image = im;
			afficher();
		}

		/// <summary>
		/// Multiplie l'échelle d'affichage, l'image elle-même ne change pas.
		/// </summary>
		public void zoom(double facteur)
		{
			zoomFactor = zoomFactor * facteur;
			afficher();
		}

		protected void afficher()
		{
			// Une copie en 32 bits : sous Mono, une image 24 bits (un jpeg ouvert) déjà montrée une
			// fois ne se redessine plus.
			imagePicBox.Image = new Bitmap(image);
			imagePicBox.Size = new Size((int)(image.Width * zoomFactor), (int)(image.Height * zoomFactor));
		}

		/// <summary>
		/// Efface ce qui est dessiné sur l'image (la sélection).
		/// </summary>
		public void cleanUp()
		{
			selectionRect = Rectangle.Empty;
			imagePicBox.Invalidate();
		}

		public void reDrawSelection()
		{
			imagePicBox.Invalidate();
		}

		public Bitmap getCouranteCopy()
		{
			return new Bitmap(image);
		}

		public void addHistorique(FilterParams fp)
		{
			historique.addAction(new ActionInfo(fp));
			((GfxMainForm)MdiParent).getHistoriqueDBox().refreshHisto();
		}

		public Historique getHistorique()
		{
			return historique;
		}

		public void undoLastAction()
		{
			historique.undoLastAction();
		}

		public void redoLastAction()
		{
			historique.redoLastAction();
		}

		private void imagePicBox_Paint(object sender, PaintEventArgs e)
		{
			if (GfxMainForm.SelectionOn && !selectionRect.IsEmpty)
			{
				Rectangle r = new Rectangle((int)(selectionRect.X * zoomFactor), (int)(selectionRect.Y * zoomFactor),
					(int)(selectionRect.Width * zoomFactor), (int)(selectionRect.Height * zoomFactor));
				Pen p = new Pen(Color.YellowGreen);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				e.Graphics.DrawRectangle(p, r);
				p.Dispose();
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.imagePicBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// imagePicBox
			// 
			this.imagePicBox.Location = new System.Drawing.Point(0, 0);
			this.imagePicBox.Name = "imagePicBox";
			this.imagePicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imagePicBox.TabIndex = 0;
			this.imagePicBox.TabStop = false;
			this.imagePicBox.Paint += new System.Windows.Forms.PaintEventHandler(this.imagePicBox_Paint);
			// 
			// GfxImageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(600, 450);
			this.Controls.Add(this.imagePicBox);
			this.Name = "GfxImageForm";
			this.Text = "Gfx";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
