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
		/// <summary>
		/// Le coin où le tracé du rectangle de sélection a commencé ; tracé en cours si vrai.
		/// </summary>
		protected Point debutTrace;
		protected bool traceEnCours;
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
			// Le rectangle montré se reprend dans l'image telle qu'elle est maintenant (un filtre
			// appliqué, un Annuler, un Refaire), dans ses bords si elle a rapetissé.
			selectionRect = Rectangle.Intersect(selectionRect, new Rectangle(Point.Empty, im.Size));
			if (selectionRect.IsEmpty) cleanUp(); else prendreSelection();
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
		/// Efface ce qui est dessiné sur l'image (la sélection) : sans rectangle, le filtre suivant
		/// prend toute l'image.
		/// </summary>
		public void cleanUp()
		{
			selectionRect = Rectangle.Empty;
			((GfxMainForm)MdiParent).oublierSelection();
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
			((GfxMainForm)MdiParent).getHistoriqueDBox().refreshHisto();
		}

		public void redoLastAction()
		{
			historique.redoLastAction();
			((GfxMainForm)MdiParent).getHistoriqueDBox().refreshHisto();
		}

		/// <summary>
		/// Le pixel de l'image sous la souris, ramené dans l'image.
		/// </summary>
		protected Point pixel(MouseEventArgs e)
		{
			return new Point(Math.Min(Math.Max((int)(e.X / zoomFactor), 0), image.Width - 1),
				Math.Min(Math.Max((int)(e.Y / zoomFactor), 0), image.Height - 1));
		}

		/// <summary>
		/// Un clic prend une couleur (la couleur de référence des outils, ou celle de
		/// l'adaptateur : le bouton gauche la couleur choisie, le droit l'autre), ou commence le
		/// rectangle de sélection.
		/// </summary>
		private void imagePicBox_MouseDown(object sender, MouseEventArgs e)
		{
			GfxMainForm main = (GfxMainForm)MdiParent;
			Point p = pixel(e);
			Color c = ((Bitmap)imagePicBox.Image).GetPixel(p.X, p.Y);
			if (GfxSelectionToolsForm.refColSelection && main.outils != null)
			{
				main.outils.changeRefColor(c);
				GfxSelectionToolsForm.refColSelection = false;
			}
			else if (AdaptateurPrevForm.ColorSelecting)
			{
				main.setAdaptateurColor(c, true, e.Button == MouseButtons.Right ? AdaptateurPrevForm.OtherColor : AdaptateurPrevForm.AutomaticColor);
			}
			else if (GfxSelectionToolsForm.CurrentTool == 0)
			{
				debutTrace = p;
				traceEnCours = true;
				selectionRect = Rectangle.Empty;
			}
		}

		/// <summary>
		/// La loupe suit la souris (les couleurs autour du pointeur) ; le rectangle en cours suit
		/// le bouton enfoncé.
		/// </summary>
		private void imagePicBox_MouseMove(object sender, MouseEventArgs e)
		{
			Point p = pixel(e);
			Bitmap b = (Bitmap)imagePicBox.Image;
			int demi = GfxLoupeForm.COTE / 2;
			Color[] autour = new Color[GfxLoupeForm.COTE * GfxLoupeForm.COTE];
			for (int i = 0; i < autour.Length; i++)
			{
				int x = p.X + i % GfxLoupeForm.COTE - demi, y = p.Y + i / GfxLoupeForm.COTE - demi;
				autour[i] = x < 0 || y < 0 || x >= b.Width || y >= b.Height ? Color.White : b.GetPixel(x, y);
			}
			((GfxMainForm)MdiParent).updateLoupe(p.X, p.Y, autour);
			if (traceEnCours)
			{
				selectionRect = Rectangle.FromLTRB(Math.Min(debutTrace.X, p.X), Math.Min(debutTrace.Y, p.Y), Math.Max(debutTrace.X, p.X) + 1, Math.Max(debutTrace.Y, p.Y) + 1);
				GfxMainForm.SelectionOn = true;
				imagePicBox.Invalidate();
			}
		}

		private void imagePicBox_MouseUp(object sender, MouseEventArgs e)
		{
			if (!traceEnCours) return;
			imagePicBox_MouseMove(sender, e);
			traceEnCours = false;
			prendreSelection();
		}

		/// <summary>
		/// Le rectangle devient la sélection : sa zone, son image, ses couleurs et sa place vont à
		/// la fenêtre principale.
		/// </summary>
		protected void prendreSelection()
		{
			GfxMainForm main = (GfxMainForm)MdiParent;
			Bitmap b = (Bitmap)imagePicBox.Image;
			Color[] couleurs = GfxMainForm.bitmapToColTab(b);
			int[] zone = main.outils.findRectangleZone(couleurs, selectionRect, b.Width);
			Color[] cSel = new Color[zone.Length];
			for (int i = 0; i < zone.Length; i++) cSel[i] = couleurs[zone[i]];
			main.setSelection(b.Clone(selectionRect, b.PixelFormat), cSel, selectionRect.Location);
			main.reDrawSelection();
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
			this.imagePicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imagePicBox_MouseDown);
			this.imagePicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagePicBox_MouseMove);
			this.imagePicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imagePicBox_MouseUp);
			// 
			// GfxImageForm
			// 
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
