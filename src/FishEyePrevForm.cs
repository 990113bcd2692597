/*
 * Preview dialog for a fish-eye filter. A trackbar and a spinner are paired for each of centre X,
 * centre Y (both -100 to 100) and strength (0 to 100), and each keeps its partner in step while
 * updating cX, cY and force. Releasing any trackbar, or releasing the mouse over the small centre
 * panel, calls launchFilter. launchFilter builds a FiltreFishEye from those fields, filters
 * imageColors and shows the result here and in the parent window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de FishEyePrevForm.
	/// </summary>
	public partial class FishEyePrevForm : GfxPreviewForm {
		private System.Windows.Forms.Label centreLbl;
		private System.Windows.Forms.TrackBar xBar;
		private System.Windows.Forms.TrackBar yBar;
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown xUpDown;
		private System.Windows.Forms.NumericUpDown yUpDown;
		private System.Windows.Forms.NumericUpDown forceUpDown;
		private System.Windows.Forms.Label yLBL;
		private System.Windows.Forms.Label xLbl;
		private System.Windows.Forms.PictureBox centerPicBox;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// cX and cY are percentages of the half-width and half-height from the image centre, with
		/// positive cY meaning up.
		/// </summary>
		protected int cX = 0;
		protected int cY = 0;
		/// <summary>
		/// Holds 100 minus the displayed strength, so the initial 50 matches the bar's initial
		/// value.
		/// </summary>
		protected int force = 50;

		/// <summary>
		/// Image servant de fond au panneau de prévisualisation du centre de la distortion
		/// </summary>
		protected Bitmap bmp;
		
		protected bool moving= false;
		protected System.Drawing.Point mousePos= new System.Drawing.Point(0,0);
		protected Size realSize;
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
			this.centreLbl = new System.Windows.Forms.Label();
			this.xBar = new System.Windows.Forms.TrackBar();
			this.yBar = new System.Windows.Forms.TrackBar();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.xUpDown = new System.Windows.Forms.NumericUpDown();
			this.yUpDown = new System.Windows.Forms.NumericUpDown();
			this.forceUpDown = new System.Windows.Forms.NumericUpDown();
			this.yLBL = new System.Windows.Forms.Label();
			this.xLbl = new System.Windows.Forms.Label();
			this.centerPicBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.xBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// centreLbl
			// 
			this.centreLbl.Location = new System.Drawing.Point(144, 0);
			this.centreLbl.Name = "centreLbl";
			this.centreLbl.Size = new System.Drawing.Size(40, 16);
			this.centreLbl.TabIndex = 2;
			this.centreLbl.Text = "Centre";
			// 
			// xBar
			// 
			this.xBar.Location = new System.Drawing.Point(200, 0);
			this.xBar.Maximum = 100;
			this.xBar.Minimum = -100;
			this.xBar.Name = "xBar";
			this.xBar.Size = new System.Drawing.Size(152, 45);
			this.xBar.TabIndex = 3;
			this.xBar.TickFrequency = 20;
			this.xBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.xBar.Scroll += new System.EventHandler(this.xBar_Scroll);
			// 
			// YBar
			// 
			this.yBar.Location = new System.Drawing.Point(144, 32);
			this.yBar.Maximum = 100;
			this.yBar.Minimum = -100;
			this.yBar.Name = "yBar";
			this.yBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.yBar.Size = new System.Drawing.Size(45, 152);
			this.yBar.TabIndex = 4;
			this.yBar.TickFrequency = 20;
			this.yBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.yBar.Scroll += new System.EventHandler(this.yBar_Scroll);
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(352, 48);
			this.forceBar.Maximum = 100;
			this.forceBar.Name = "forceBar";
			this.forceBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.forceBar.Size = new System.Drawing.Size(45, 152);
			this.forceBar.TabIndex = 5;
			this.forceBar.TickFrequency = 10;
			this.forceBar.Value = 50;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(408, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 32);
			this.label1.TabIndex = 6;
			this.label1.Text = "Force du zoom";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// xUpDown
			// 
			this.xUpDown.Location = new System.Drawing.Point(352, 0);
			this.xUpDown.Minimum = new System.Decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.xUpDown.Name = "xUpDown";
			this.xUpDown.Size = new System.Drawing.Size(48, 23);
			this.xUpDown.TabIndex = 7;
			this.xUpDown.ValueChanged += new System.EventHandler(this.xUpDown_ValueChanged);
			// 
			// yUpDown
			// 
			this.yUpDown.Location = new System.Drawing.Point(144, 176);
			this.yUpDown.Minimum = new System.Decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.yUpDown.Name = "yUpDown";
			this.yUpDown.Size = new System.Drawing.Size(48, 23);
			this.yUpDown.TabIndex = 8;
			this.yUpDown.ValueChanged += new System.EventHandler(this.yUpDown_ValueChanged);
			// 
			// forceUpDown
			// 
			this.forceUpDown.Location = new System.Drawing.Point(408, 128);
			this.forceUpDown.Minimum = new System.Decimal(new int[] {
																		0,
																		0,
																		0,
																		0});
			this.forceUpDown.Name = "forceUpDown";
			this.forceUpDown.Size = new System.Drawing.Size(48, 23);
			this.forceUpDown.TabIndex = 9;
			this.forceUpDown.Value = new System.Decimal(new int[] {
																	  50,
																	  0,
																	  0,
																	  0});
			this.forceUpDown.ValueChanged += new System.EventHandler(this.forceUpDown_ValueChanged);
			// 
			// YLBL
			// 
			this.yLBL.Location = new System.Drawing.Point(168, 16);
			this.yLBL.Name = "yLBL";
			this.yLBL.Size = new System.Drawing.Size(16, 16);
			this.yLBL.TabIndex = 10;
			this.yLBL.Text = "Y";
			// 
			// xLbl
			// 
			this.xLbl.Location = new System.Drawing.Point(184, 0);
			this.xLbl.Name = "xLbl";
			this.xLbl.Size = new System.Drawing.Size(16, 16);
			this.xLbl.TabIndex = 11;
			this.xLbl.Text = "X";
			// 
			// centerPicBox
			// 
			this.centerPicBox.Location = new System.Drawing.Point(208, 48);
			this.centerPicBox.Name = "centerPicBox";
			this.centerPicBox.Size = new System.Drawing.Size(136, 128);
			this.centerPicBox.TabIndex = 12;
			this.centerPicBox.TabStop = false;
			this.centerPicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.centerPicBox_MouseUp);
			this.centerPicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.centerPicBox_MouseMove);
			this.centerPicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.centerPicBox_MouseDown);
			// 
			// FishEyePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.centerPicBox,
																		  this.xLbl,
																		  this.yLBL,
																		  this.forceUpDown,
																		  this.yUpDown,
																		  this.xUpDown,
																		  this.label1,
																		  this.forceBar,
																		  this.yBar,
																		  this.picBox,
																		  this.xBar,
																		  this.centreLbl});
			this.Name = "FishEyePrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FishEyePrevForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.xBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected void launchFilter() {
			System.Windows.Forms.Cursor.Current= Cursors.WaitCursor;
			FiltreFishEye filtre= new FiltreFishEye(new Point(cX,cY),force);
			this.filtre= filtre;
			// Always filters from imageColors with the original size, so each run starts again
			// from the source pixels.
			courante= doFilter(filtre, imageColors, originale.Width, originale.Height,false);
			showImage(courante);
			// When a selection is active in the main form, the parent gets the result with the
			// selection drawn over it.
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		protected void drawCenter(Point c) {
			// Disposes the previous image before replacing it, and draws on a copy so bmp stays
			// untouched.
			if (centerPicBox.Image != null) centerPicBox.Image.Dispose();
			centerPicBox.Image= new Bitmap(bmp);
			Graphics g= Graphics.FromImage(centerPicBox.Image);
			Pen pen = new Pen(Color.YellowGreen);

			g.DrawImage(bmp, new Rectangle(centerPicBox.Location, new Size(centerPicBox.Width, centerPicBox.Height)));
			// c is in panel pixels: a horizontal line at c.Y and a vertical line at c.X form the
			// crosshair.
			g.DrawLine(pen, new Point(0,c.Y), new Point(centerPicBox.Width, c.Y));
			g.DrawLine(pen, new Point(c.X,0), new Point(c.X, centerPicBox.Height));

			centerPicBox.Invalidate();
			pen.Dispose();
			g.Dispose();
		}

		private void FishEyePrevForm_Closing(object sender, CancelEventArgs e) {
			Graphics g1= Graphics.FromImage(bmp);
			Graphics g2 =Graphics.FromImage(centerPicBox.Image);
			g1.Dispose();
			g2.Dispose();
			bmp.Dispose();
			centerPicBox.Image.Dispose();
		}

		private void xBar_Scroll(object sender, System.EventArgs e) {
			cX= xBar.Value;
			// Setting the spinner raises xUpDown_ValueChanged, which writes the same value back to
			// cX and xBar.
			xUpDown.Value= cX;
		}

		private void yBar_Scroll(object sender, System.EventArgs e) {
			// The spinner shows the bar value unchanged but cY stores it negated, so a bar at 30
			// gives cY -30.
			cY= -(yBar.Value);
			yUpDown.Value= yBar.Value;
		}

		private void forceBar_Scroll(object sender, System.EventArgs e) {
			// A bar at 80 stores force 20.
			force= 100- forceBar.Value;
			forceUpDown.Value= forceBar.Value;
		}

		private void xUpDown_ValueChanged(object sender, System.EventArgs e) {
			cX= (int) xUpDown.Value;
			xBar.Value= cX;
		}

		private void yUpDown_ValueChanged(object sender, System.EventArgs e) {
			cY= - (int) yUpDown.Value;
			yBar.Value= (int) yUpDown.Value;
		}

		private void forceUpDown_ValueChanged(object sender, System.EventArgs e) {
			force= 100- (int) forceUpDown.Value;
			forceBar.Value= (int) forceUpDown.Value;
		}

		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			launchFilter();
		}

		private void centerPicBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			int cx= 0, cy= 0;
			double xPourcent= 0, yPourcent= 0;
			moving= false;
			try {
				// With width 136 the half-width is 68, so mouse X 102 gives (102-68)/68 × 100 =
				// 50.
				xPourcent=(double)(mousePos.X - centerPicBox.Width/2) / (double) (centerPicBox.Width/2);
				xPourcent*=100;
				// With height 128 and mouse Y 32, (128-32-64)/64 × 100 = 50, so clicks above the
				// middle give positive values.
				yPourcent= (double) (centerPicBox.Height - mousePos.Y  -centerPicBox.Height/2)/ (double) (centerPicBox.Height / 2);
				yPourcent*=100;
				cx=(int) xPourcent;
				cy= (int) yPourcent;
				
				// A point outside the panel gives a value beyond ±100, so these assignments throw
				// and the empty catch skips the filter run.
				xBar.Value= cx;
				xUpDown.Value= cx;
				yBar.Value= cy;
				yUpDown.Value =cy;
				launchFilter();
			}
			catch(Exception ) { }
		}
	}
}
