/*
 * Preview form for a pinch filter. Its centre and strength are set with paired trackbars and
 * numeric boxes, or by a click in a small centre picture. The centre is held as percentages of the
 * half-size, from -100 to 100. Each change keeps its trackbar and numeric box equal, and a release
 * runs a new FiltrePinch built from the current fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Drawing2D;

namespace Gfx2
{
	public partial class PinchPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label xLbl;
		private System.Windows.Forms.Label yLBL;
		private System.Windows.Forms.NumericUpDown forceUpDown;
		private System.Windows.Forms.NumericUpDown yUpDown;
		private System.Windows.Forms.NumericUpDown xUpDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.TrackBar yBar;
		private System.Windows.Forms.TrackBar xBar;
		private System.Windows.Forms.Label centreLbl;
		private System.Windows.Forms.PictureBox centerPicBox;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Centre offsets in percent. cY holds the negated control value, so moving up on the
		/// controls gives a negative cY.
		/// </summary>
		protected int cX;
		protected int cY;
		/// <summary>
		/// Holds 100 minus the control value, e.g. a control value of 30 gives a force of 70.
		/// </summary>
		protected int force;
		protected Bitmap bmp;
		protected bool moving;
		protected Point mousePos;
		protected Size realSize;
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

		private void InitializeComponent()
		{
			this.xLbl = new System.Windows.Forms.Label();
			this.yLBL = new System.Windows.Forms.Label();
			this.forceUpDown = new System.Windows.Forms.NumericUpDown();
			this.yUpDown = new System.Windows.Forms.NumericUpDown();
			this.xUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.yBar = new System.Windows.Forms.TrackBar();
			this.xBar = new System.Windows.Forms.TrackBar();
			this.centreLbl = new System.Windows.Forms.Label();
			this.centerPicBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible=true;

			// 
			// xLbl
			// 
			this.xLbl.Location = new System.Drawing.Point(184, 0);
			this.xLbl.Name = "xLbl";
			this.xLbl.Size = new System.Drawing.Size(16, 16);
			this.xLbl.TabIndex = 21;
			this.xLbl.Text = "X";
			// 
			// yLBL
			// 
			this.yLBL.Location = new System.Drawing.Point(168, 16);
			this.yLBL.Name = "yLBL";
			this.yLBL.Size = new System.Drawing.Size(16, 16);
			this.yLBL.TabIndex = 20;
			this.yLBL.Text = "Y";
			// 
			// forceUpDown
			// 
			this.forceUpDown.Location = new System.Drawing.Point(408, 120);
			this.forceUpDown.Minimum = new System.Decimal(new int[] {
																		0,
																		0,
																		0,
																		0});
			this.forceUpDown.Name = "forceUpDown";
			this.forceUpDown.Size = new System.Drawing.Size(48, 23);
			this.forceUpDown.TabIndex = 19;
			this.forceUpDown.Value = new System.Decimal(new int[] {
																	  50,
																	  0,
																	  0,
																	  0});
			this.forceUpDown.ValueChanged += new System.EventHandler(this.forceUpDown_ValueChanged);
			// 
			// yUpDown
			// 
			this.yUpDown.Location = new System.Drawing.Point(144, 184);
			this.yUpDown.Minimum = new System.Decimal(new int[] {
																	100,
																	0,
																	0,
																	-2147483648});
			this.yUpDown.Name = "yUpDown";
			this.yUpDown.Size = new System.Drawing.Size(48, 23);
			this.yUpDown.TabIndex = 18;
			this.yUpDown.ValueChanged += new System.EventHandler(this.yUpDown_ValueChanged);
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
			this.xUpDown.TabIndex = 17;
			this.xUpDown.ValueChanged += new System.EventHandler(this.xUpDown_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(400, 88);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 32);
			this.label1.TabIndex = 16;
			this.label1.Text = "Force du zoom";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(360, 32);
			this.forceBar.Maximum = 100;
			this.forceBar.Name = "forceBar";
			this.forceBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.forceBar.Size = new System.Drawing.Size(45, 152);
			this.forceBar.TabIndex = 15;
			this.forceBar.TickFrequency = 10;
			this.forceBar.Value = 50;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// yBar
			// 
			this.yBar.Location = new System.Drawing.Point(144, 32);
			this.yBar.Maximum = 100;
			this.yBar.Minimum = -100;
			this.yBar.Name = "yBar";
			this.yBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.yBar.Size = new System.Drawing.Size(45, 152);
			this.yBar.TabIndex = 14;
			this.yBar.TickFrequency = 20;
			this.yBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.yBar.Scroll += new System.EventHandler(this.yBar_Scroll);
			// 
			// xBar
			// 
			this.xBar.Location = new System.Drawing.Point(200, 0);
			this.xBar.Maximum = 100;
			this.xBar.Minimum = -100;
			this.xBar.Name = "xBar";
			this.xBar.Size = new System.Drawing.Size(152, 45);
			this.xBar.TabIndex = 13;
			this.xBar.TickFrequency = 20;
			this.xBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.xBar.Scroll += new System.EventHandler(this.xBar_Scroll);
			// 
			// centreLbl
			// 
			this.centreLbl.Location = new System.Drawing.Point(144, 0);
			this.centreLbl.Name = "centreLbl";
			this.centreLbl.Size = new System.Drawing.Size(40, 16);
			this.centreLbl.TabIndex = 12;
			this.centreLbl.Text = "Centre";
			// 
			// centerPicBox
			// 
			this.centerPicBox.Location = new System.Drawing.Point(208, 48);
			this.centerPicBox.Name = "centerPicBox";
			this.centerPicBox.Size = new System.Drawing.Size(136, 128);
			this.centerPicBox.TabIndex = 22;
			this.centerPicBox.TabStop = false;
			this.centerPicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.centerPicBox_MouseUp);
			this.centerPicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.centerPicBox_MouseMove);
			this.centerPicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.centerPicBox_MouseDown);
			// 
			// PinchPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.centerPicBox);
			this.Controls.Add(this.xLbl);
			this.Controls.Add(this.yLBL);
			this.Controls.Add(this.forceUpDown);
			this.Controls.Add(this.yUpDown);
			this.Controls.Add(this.xUpDown);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.forceBar);
			this.Controls.Add(this.yBar);
			this.Controls.Add(this.xBar);
			this.Controls.Add(this.centreLbl);
			this.Controls.Add(this.picBox);
			this.Name = "PinchPrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PinchPrevForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xBar)).EndInit();
			this.ResumeLayout(false);

		}

		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltrePinch fp = new FiltrePinch(new Point(cX, cY), force);
			filtre = fp;
			courante = doFilter(fp, imageColors, originale.Width, originale.Height, false);
			showImage(courante);
			if (GfxMainForm.SelectionOn)
			{
				parent.showImage(drawSelection(courante));
			}
			else
			{
				parent.showImage(courante);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Swaps in a fresh copy of bmp, disposing the previous image, and draws a crosshair
		/// through mp across the whole box.
		/// </summary>
		protected void drawCenter(Point mp)
		{
			if (centerPicBox.Image != null) centerPicBox.Image.Dispose();
			centerPicBox.Image = new Bitmap(bmp);
			Graphics g = Graphics.FromImage(centerPicBox.Image);
			Pen pen = new Pen(Color.YellowGreen);
			g.DrawImage(bmp, new Rectangle(centerPicBox.Location, new Size(centerPicBox.Width, centerPicBox.Height)));
			g.DrawLine(pen, new Point(0, mp.Y), new Point(centerPicBox.Width, mp.Y));
			g.DrawLine(pen, new Point(mp.X, 0), new Point(mp.X, centerPicBox.Height));
			centerPicBox.Invalidate();
			pen.Dispose();
			g.Dispose();
		}

		private void xBar_Scroll(object sender, System.EventArgs e)
		{
			cX = xBar.Value;
			xUpDown.Value = cX;
		}

		private void PinchPrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Graphics g = Graphics.FromImage(bmp);
			Graphics g2 = Graphics.FromImage(centerPicBox.Image);
			g.Dispose();
			g2.Dispose();
			bmp.Dispose();
			centerPicBox.Image.Dispose();
		}

		private void yBar_Scroll(object sender, System.EventArgs e)
		{
			cY = -yBar.Value;
			yUpDown.Value = yBar.Value;
		}

		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
			force = 100 - forceBar.Value;
			forceUpDown.Value = forceBar.Value;
		}

		/// <summary>
		/// The Scroll handlers set the numeric box and these handlers set the trackbar, so each
		/// pair stays equal.
		/// </summary>
		private void xUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			cX = (int)xUpDown.Value;
			xBar.Value = cX;
		}

		private void yUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			cY = -(int)yUpDown.Value;
			yBar.Value = (int)yUpDown.Value;
		}

		private void forceUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			force = 100 - (int)forceUpDown.Value;
			forceBar.Value = (int)forceUpDown.Value;
		}

		private void someBar_MouseUp(object sender, MouseEventArgs e)
		{
			launchFilter();
		}
		private void centerPicBox_MouseUp(object sender, MouseEventArgs e)
		{
			int xTemp = 0;
			int yTemp = 0;
			double xPourcent = 0.0;
			double yPourcent = 0.0;
			moving = false;
			try
			{
				// Maps the pointer to percent of the half-size around the box centre, with Y
				// flipped so that up is positive. In the 136 by 128 box, a release at (102, 32)
				// gives (102-68)/68 and (128-32-64)/64, both 0.5, which makes 50 and 50.
				xPourcent = (double)(mousePos.X - centerPicBox.Width / 2) / (double)(centerPicBox.Width / 2);
				xPourcent *= 100.0;
				yPourcent = (double)(centerPicBox.Height - mousePos.Y - centerPicBox.Height / 2) / (double)(centerPicBox.Height / 2);
				yPourcent *= 100.0;
				xTemp = (int)xPourcent;
				yTemp = (int)yPourcent;
				// A value outside -100 to 100, as from a release outside the box, makes this
				// assignment throw, and the empty catch then skips the filter run.
				xBar.Value = xTemp;
				xUpDown.Value = xTemp;
				yBar.Value = yTemp;
				yUpDown.Value = yTemp;
				launchFilter();
			}
			catch (Exception) { }
		}
	}
}
