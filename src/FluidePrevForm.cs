/*
 * Builds a preview dialog for a wave distortion filter with separate horizontal and vertical
 * settings. Each setting has an on/off box, a strength bar and a style combo. Bar scrolling only
 * records a percentage; the filter runs when a bar is released or a style is chosen. Each run
 * rebuilds the filter from imageColors and shows the result here and in the parent window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Gfx2
{
	/// <summary>
	/// Summary description for FluidePrevForm.
	/// </summary>
	public class FluidePrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.CheckBox horizontalCB;
		private System.Windows.Forms.CheckBox verticalCB;
		private System.Windows.Forms.TextBox hTBox;
		private System.Windows.Forms.TrackBar hBar;
		private System.Windows.Forms.ComboBox hCombo;
		private System.Windows.Forms.ComboBox vCombo;
		private System.Windows.Forms.TrackBar vBar;
		private System.Windows.Forms.TextBox vTBox;

		/// <summary>
		/// Horizontal strength as a percentage, from 0 to 100.
		/// </summary>
		protected double hVal;
		protected double vVal;
		/// <summary>
		/// Index of the chosen horizontal style in hCombo.
		/// </summary>
		protected int hFunc;
		private System.Windows.Forms.Label hStyleLbl;
		private System.Windows.Forms.Label vStyleLbl;
		protected int vFunc;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FluidePrevForm()
		{
			InitializeComponent();

			this.hVal = 0;
			// The bars are set here to 0–1000. The Scroll handlers divide by Maximum, so the
			// stored strength stays in the 0–100 range whatever the bar's range is.
			this.hBar.Minimum = 0;
			this.hBar.Maximum = 1000;
			this.hBar.Value = 0;
			
			this.vVal = 0;
			this.vBar.Minimum = 0;
			this.vBar.Maximum = 1000;
			this.vBar.Value = 0;

			this.vTBox.ReadOnly = true;
			this.hTBox.ReadOnly = true;

			this.hFunc = 0;
			this.vFunc = 0;

			// Setting Checked here raises the CheckedChanged handlers, which enable the matching
			// bar and combo.
			this.horizontalCB.Checked = true;
			this.verticalCB.Checked = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltreFluide filter = new FiltreFluide(this.hVal, this.vVal, this.hFunc, this.vFunc, this.horizontalCB.Checked, this.verticalCB.Checked);

			this.filtre = filter;
			
			// This filter always takes the direct per-pixel path (last argument false).
			this.courante = doFilter(filter, this.imageColors, this.originale.Width, this.originale.Height, false);
			showImage(this.courante);
			
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(this.courante));
			else
				parent.showImage(this.courante);

			Cursor.Current = Cursors.Default;
		}

		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.horizontalCB = new System.Windows.Forms.CheckBox();
			this.verticalCB = new System.Windows.Forms.CheckBox();
			this.hTBox = new System.Windows.Forms.TextBox();
			this.hBar = new System.Windows.Forms.TrackBar();
			this.hCombo = new System.Windows.Forms.ComboBox();
			this.vCombo = new System.Windows.Forms.ComboBox();
			this.vBar = new System.Windows.Forms.TrackBar();
			this.vTBox = new System.Windows.Forms.TextBox();
			this.hStyleLbl = new System.Windows.Forms.Label();
			this.vStyleLbl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.hBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// horizontalCB
			// 
			this.horizontalCB.Location = new System.Drawing.Point(160, 8);
			this.horizontalCB.Name = "horizontalCB";
			this.horizontalCB.Size = new System.Drawing.Size(104, 16);
			this.horizontalCB.TabIndex = 2;
			this.horizontalCB.Text = "Horizontal";
			this.horizontalCB.CheckedChanged += new System.EventHandler(this.horizontalCB_CheckedChanged);
			// 
			// verticalCB
			// 
			this.verticalCB.Location = new System.Drawing.Point(160, 104);
			this.verticalCB.Name = "verticalCB";
			this.verticalCB.Size = new System.Drawing.Size(104, 16);
			this.verticalCB.TabIndex = 3;
			this.verticalCB.Text = "Vertical";
			this.verticalCB.CheckedChanged += new System.EventHandler(this.verticalCB_CheckedChanged);
			// 
			// hTBox
			// 
			this.hTBox.Location = new System.Drawing.Point(248, 8);
			this.hTBox.Name = "hTBox";
			this.hTBox.ReadOnly = true;
			this.hTBox.Size = new System.Drawing.Size(40, 23);
			this.hTBox.TabIndex = 4;
			this.hTBox.Text = "0.0";
			// 
			// hBar
			// 
			this.hBar.Location = new System.Drawing.Point(152, 32);
			this.hBar.Name = "hBar";
			this.hBar.Size = new System.Drawing.Size(144, 45);
			this.hBar.TabIndex = 5;
			this.hBar.TickFrequency = 40;
			this.hBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bar_MouseUp);
			this.hBar.Scroll += new System.EventHandler(this.hBar_Scroll);
			// 
			// hCombo
			// 
			this.hCombo.Items.AddRange(new object[] {
														"Sinus",
														"Cosinus",
														"CosBlik"});
			this.hCombo.Location = new System.Drawing.Point(328, 32);
			this.hCombo.Name = "hCombo";
			this.hCombo.TabIndex = 6;
			this.hCombo.Text = "Sinus";
			this.hCombo.SelectedIndexChanged += new System.EventHandler(this.hCombo_SelectedIndexChanged);
			// 
			// vCombo
			// 
			this.vCombo.Items.AddRange(new object[] {
														"Sinus",
														"Cosinus",
														"SinKo"});
			this.vCombo.Location = new System.Drawing.Point(328, 128);
			this.vCombo.Name = "vCombo";
			this.vCombo.TabIndex = 9;
			this.vCombo.Text = "Sinus";
			this.vCombo.SelectedIndexChanged += new System.EventHandler(this.vCombo_SelectedIndexChanged);
			// 
			// vBar
			// 
			this.vBar.Location = new System.Drawing.Point(152, 128);
			this.vBar.Name = "vBar";
			this.vBar.Size = new System.Drawing.Size(144, 45);
			this.vBar.TabIndex = 8;
			this.vBar.TickFrequency = 40;
			this.vBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bar_MouseUp);
			this.vBar.Scroll += new System.EventHandler(this.vBar_Scroll);
			// 
			// vTBox
			// 
			this.vTBox.Location = new System.Drawing.Point(248, 104);
			this.vTBox.Name = "vTBox";
			this.vTBox.ReadOnly = true;
			this.vTBox.Size = new System.Drawing.Size(40, 23);
			this.vTBox.TabIndex = 7;
			this.vTBox.Text = "0.0";
			// 
			// hStyleLbl
			// 
			this.hStyleLbl.Location = new System.Drawing.Point(368, 8);
			this.hStyleLbl.Name = "hStyleLbl";
			this.hStyleLbl.Size = new System.Drawing.Size(40, 16);
			this.hStyleLbl.TabIndex = 10;
			this.hStyleLbl.Text = "Style :";
			// 
			// vStyleLbl
			// 
			this.vStyleLbl.Location = new System.Drawing.Point(368, 104);
			this.vStyleLbl.Name = "vStyleLbl";
			this.vStyleLbl.Size = new System.Drawing.Size(40, 16);
			this.vStyleLbl.TabIndex = 11;
			this.vStyleLbl.Text = "Style :";
			// 
			// FluidePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 235);
			this.Controls.Add(this.vStyleLbl);
			this.Controls.Add(this.hStyleLbl);
			this.Controls.Add(this.vCombo);
			this.Controls.Add(this.vBar);
			this.Controls.Add(this.vTBox);
			this.Controls.Add(this.hCombo);
			this.Controls.Add(this.hBar);
			this.Controls.Add(this.hTBox);
			this.Controls.Add(this.verticalCB);
			this.Controls.Add(this.picBox);
			this.Controls.Add(this.horizontalCB);
			this.Name = "FluidePrevForm";
			((System.ComponentModel.ISupportInitialize)(this.hBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected void bar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.launchFilter();
		}

		private void hBar_Scroll(object sender, System.EventArgs e)
		{
			// Example: a bar value of 250 gives 250 / 1000 × 100 = 25.
			this.hVal = ((double)this.hBar.Value / (double)this.hBar.Maximum) * 100;
			this.hTBox.Text = "" + this.hVal;
		}

		private void vBar_Scroll(object sender, System.EventArgs e)
		{
			this.vVal = ((double)this.vBar.Value / (double)this.vBar.Maximum) * 100;
			this.vTBox.Text = "" + this.vVal;
		}

		/// <summary>
		/// Only enables or disables the horizontal controls. The box's state reaches the filter at
		/// the next launchFilter call.
		/// </summary>
		private void horizontalCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.horizontalCB.Checked)
			{
				this.hBar.Enabled = true;
				this.hCombo.Enabled = true;
			}
			else
			{
				this.hBar.Enabled = false;
				this.hCombo.Enabled = false;
			}
		}

		private void verticalCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.verticalCB.Checked)
			{
				this.vBar.Enabled = true;
				this.vCombo.Enabled = true;
			}
			else
			{
				this.vBar.Enabled = false;
				this.vCombo.Enabled = false;
			}
		}

		private void hCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing a style runs the filter immediately, using the current bar values.
			this.hFunc = this.hCombo.SelectedIndex;
			this.launchFilter();
		}

		private void vCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.vFunc = this.vCombo.SelectedIndex;
			this.launchFilter();
		}
	}
}
