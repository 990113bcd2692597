/*
 * A preview form for the FractaLiner filter keeps six parameters (component, mode, threshold,
 * stroke limit, complexity and opacity) in fields. Each numeric parameter is edited through a
 * trackbar paired with a numeric up-down, and both controls of a pair always write the same field.
 * Moving a bar or an up-down only updates that field and its partner control. The filter runs when
 * the mouse is released over a bar, or at once when a combo box or the background checkbox
 * changes. launchFilter builds a FiltreFractaLiner from the fields and shows the result both here
 * and in the parent form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	public class FractaLinerPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.TrackBar limitBar;
		private System.Windows.Forms.TrackBar seuilBar;
		private System.Windows.Forms.CheckBox fondCB;
		private System.Windows.Forms.PictureBox fondPicBox;
		private System.Windows.Forms.ComboBox modeCombo;
		private System.Windows.Forms.NumericUpDown limitUpDown;
		private System.Windows.Forms.NumericUpDown seuilUpDown;
		private System.Windows.Forms.Label seuilLbl;
		private System.Windows.Forms.Label limitLbl;
		private System.Windows.Forms.TrackBar complexBar;
		private System.Windows.Forms.Label complexLbl;
		private System.Windows.Forms.NumericUpDown complexUpDown;
		private System.Windows.Forms.ComboBox compoCombo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.ColorDialog fondColorDialog;

		protected int mode;
		protected int compo;
		protected int complex;
		protected int limit;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.NumericUpDown alphaUpDown;
		private System.Windows.Forms.Label alphaLbl;
		protected int seuil;
		protected int alpha;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FractaLinerPrevForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These start values match the controls' designer defaults, including the first combo
			// entries. A filter launched before any edit therefore uses what the form displays.
			mode = 0;
			compo = 0;
			seuil = 150;
			complex = 1;
			limit = 50;
			alpha = 255;
			}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.limitBar = new System.Windows.Forms.TrackBar();
			this.seuilBar = new System.Windows.Forms.TrackBar();
			this.fondCB = new System.Windows.Forms.CheckBox();
			this.fondPicBox = new System.Windows.Forms.PictureBox();
			this.modeCombo = new System.Windows.Forms.ComboBox();
			this.limitUpDown = new System.Windows.Forms.NumericUpDown();
			this.seuilUpDown = new System.Windows.Forms.NumericUpDown();
			this.seuilLbl = new System.Windows.Forms.Label();
			this.limitLbl = new System.Windows.Forms.Label();
			this.complexBar = new System.Windows.Forms.TrackBar();
			this.complexLbl = new System.Windows.Forms.Label();
			this.complexUpDown = new System.Windows.Forms.NumericUpDown();
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.fondColorDialog = new System.Windows.Forms.ColorDialog();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.alphaUpDown = new System.Windows.Forms.NumericUpDown();
			this.alphaLbl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.limitBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limitUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seuilUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.complexBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.complexUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// limitBar
			// 
			this.limitBar.Location = new System.Drawing.Point(152, 104);
			this.limitBar.Maximum = 1000;
			this.limitBar.Minimum = 2;
			this.limitBar.Name = "limitBar";
			this.limitBar.Size = new System.Drawing.Size(168, 45);
			this.limitBar.TabIndex = 2;
			this.limitBar.TickFrequency = 50;
			this.limitBar.Value = 50;
			this.limitBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.limitBar.Scroll += new System.EventHandler(this.limitBar_Scroll);
			// 
			// seuilBar
			// 
			this.seuilBar.Location = new System.Drawing.Point(152, 32);
			this.seuilBar.Maximum = 255;
			this.seuilBar.Name = "seuilBar";
			this.seuilBar.Size = new System.Drawing.Size(176, 45);
			this.seuilBar.TabIndex = 3;
			this.seuilBar.TickFrequency = 15;
			this.seuilBar.Value = 150;
			this.seuilBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.seuilBar.Scroll += new System.EventHandler(this.seuilBar_Scroll);
			// 
			// fondCB
			// 
			this.fondCB.Location = new System.Drawing.Point(320, 176);
			this.fondCB.Name = "fondCB";
			this.fondCB.Size = new System.Drawing.Size(56, 16);
			this.fondCB.TabIndex = 4;
			this.fondCB.Text = "Fond";
			this.fondCB.CheckedChanged += new System.EventHandler(this.fondCB_CheckedChanged);
			// 
			// fondPicBox
			// 
			this.fondPicBox.BackColor = System.Drawing.Color.Black;
			this.fondPicBox.Location = new System.Drawing.Point(376, 176);
			this.fondPicBox.Name = "fondPicBox";
			this.fondPicBox.Size = new System.Drawing.Size(80, 16);
			this.fondPicBox.TabIndex = 5;
			this.fondPicBox.TabStop = false;
			this.fondPicBox.Click += new System.EventHandler(this.fondPicBox_Click);
			// 
			// modeCombo
			// 
			this.modeCombo.Items.AddRange(new object[] {
														   "Par défaut",
														   "Aléatoire"});
			this.modeCombo.Location = new System.Drawing.Point(376, 144);
			this.modeCombo.Name = "modeCombo";
			this.modeCombo.Size = new System.Drawing.Size(88, 23);
			this.modeCombo.TabIndex = 6;
			this.modeCombo.Text = "Par défaut";
			this.modeCombo.SelectedIndexChanged += new System.EventHandler(this.modeCombo_SelectedIndexChanged);
			// 
			// limitUpDown
			// 
			this.limitUpDown.Location = new System.Drawing.Point(272, 80);
			this.limitUpDown.Maximum = new System.Decimal(new int[] {
																		 1000,
																		 0,
																		 0,
																		 0});
			this.limitUpDown.Minimum = new System.Decimal(new int[] {
																		 2,
																		 0,
																		 0,
																		 0});
			this.limitUpDown.Name = "limitUpDown";
			this.limitUpDown.Size = new System.Drawing.Size(48, 23);
			this.limitUpDown.TabIndex = 7;
			this.limitUpDown.Value = new System.Decimal(new int[] {
																	   50,
																	   0,
																	   0,
																	   0});
			this.limitUpDown.ValueChanged += new System.EventHandler(this.limitUpDown_ValueChanged);
			// 
			// seuilUpDown
			// 
			this.seuilUpDown.Location = new System.Drawing.Point(272, 8);
			this.seuilUpDown.Maximum = new System.Decimal(new int[] {
																		255,
																		0,
																		0,
																		0});
			this.seuilUpDown.Name = "seuilUpDown";
			this.seuilUpDown.Size = new System.Drawing.Size(48, 23);
			this.seuilUpDown.TabIndex = 8;
			this.seuilUpDown.Value = new System.Decimal(new int[] {
																	  150,
																	  0,
																	  0,
																	  0});
			this.seuilUpDown.ValueChanged += new System.EventHandler(this.seuilUpDown_ValueChanged);
			// 
			// seuilLbl
			// 
			this.seuilLbl.Location = new System.Drawing.Point(152, 8);
			this.seuilLbl.Name = "seuilLbl";
			this.seuilLbl.Size = new System.Drawing.Size(40, 24);
			this.seuilLbl.TabIndex = 9;
			this.seuilLbl.Text = "Seuil";
			this.seuilLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// limitLbl
			// 
			this.limitLbl.Location = new System.Drawing.Point(152, 80);
			this.limitLbl.Name = "limitLbl";
			this.limitLbl.Size = new System.Drawing.Size(120, 23);
			this.limitLbl.TabIndex = 10;
			this.limitLbl.Text = "Limitation des traits";
			this.limitLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// complexBar
			// 
			this.complexBar.Location = new System.Drawing.Point(152, 176);
			this.complexBar.Name = "complexBar";
			this.complexBar.Size = new System.Drawing.Size(160, 45);
			this.complexBar.TabIndex = 12;
			this.complexBar.Value = 1;
			this.complexBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.complexBar.Scroll += new System.EventHandler(this.complexBar_Scroll);
			// 
			// complexLbl
			// 
			this.complexLbl.Location = new System.Drawing.Point(152, 152);
			this.complexLbl.Name = "complexLbl";
			this.complexLbl.Size = new System.Drawing.Size(64, 24);
			this.complexLbl.TabIndex = 13;
			this.complexLbl.Text = "Complexité";
			this.complexLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// complexUpDown
			// 
			this.complexUpDown.Location = new System.Drawing.Point(272, 152);
			this.complexUpDown.Maximum = new System.Decimal(new int[] {
																		   10,
																		   0,
																		   0,
																		   0});
			this.complexUpDown.Name = "complexUpDown";
			this.complexUpDown.Size = new System.Drawing.Size(48, 23);
			this.complexUpDown.TabIndex = 14;
			this.complexUpDown.Value = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.complexUpDown.ValueChanged += new System.EventHandler(this.complexUpDown_ValueChanged);
			// 
			// compoCombo
			// 
			this.compoCombo.Items.AddRange(new object[] {
															"Rouge",
															"Verte",
															"Bleue",
															"Saturation",
															"Brillance",
															"Teinte",
															"Intensité"});
			this.compoCombo.Location = new System.Drawing.Point(376, 96);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.Size = new System.Drawing.Size(88, 23);
			this.compoCombo.TabIndex = 15;
			this.compoCombo.Text = "Rouge";
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(328, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "Composante visée";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(328, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Disposition";
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(336, 32);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(136, 45);
			this.alphaBar.TabIndex = 18;
			this.alphaBar.TickFrequency = 15;
			this.alphaBar.Value = 255;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// alphaUpDown
			// 
			this.alphaUpDown.Location = new System.Drawing.Point(416, 8);
			this.alphaUpDown.Maximum = new System.Decimal(new int[] {
																		255,
																		0,
																		0,
																		0});
			this.alphaUpDown.Name = "alphaUpDown";
			this.alphaUpDown.Size = new System.Drawing.Size(48, 23);
			this.alphaUpDown.TabIndex = 19;
			this.alphaUpDown.Value = new System.Decimal(new int[] {
																	  255,
																	  0,
																	  0,
																	  0});
			this.alphaUpDown.ValueChanged += new System.EventHandler(this.alphaUpDown_ValueChanged);
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(328, 16);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(72, 16);
			this.alphaLbl.TabIndex = 20;
			this.alphaLbl.Text = "Opacité";
			// 
			// FractaLinerPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.alphaLbl,
																		  this.alphaUpDown,
																		  this.alphaBar,
																		  this.label2,
																		  this.label1,
																		  this.compoCombo,
																		  this.complexUpDown,
																		  this.complexLbl,
																		  this.complexBar,
																		  this.limitLbl,
																		  this.seuilLbl,
																		  this.seuilUpDown,
																		  this.limitUpDown,
																		  this.modeCombo,
																		  this.fondPicBox,
																		  this.fondCB,
																		  this.seuilBar,
																		  this.picBox,
																		  this.limitBar});
			this.Name = "FractaLinerPrevForm";
			this.Text = "FractaLinerPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.limitBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limitUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seuilUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.complexBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.complexUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		protected void launchFilter() 
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// The background colour is read from the dialog at launch time, so picking a colour
			// takes effect only on the next run.
			FiltreFractaLiner flt = new FiltreFractaLiner(compo, mode, seuil, limit, complex, alpha, fondCB.Checked, fondColorDialog.Color);
			filtre = flt;

			// applique le filtre
			courante = doFilter(flt, imageColors, originale.Width, originale.Height, false);
			showImage(courante);

			// applique la sélection le cas échéant
			if (GfxMainForm.SelectionOn)
			{
				// Only the parent's image gets the selection overlay; the local preview keeps the
				// unmarked result.
				parent.showImage( drawSelection( courante ) );
			}
			else
			{
				parent.showImage( courante );
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void complexUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// The up-down's 0–10 range matches the trackbar's default range, so this assignment
			// stays within the bar's bounds.
			complex = (int)complexUpDown.Value;
			complexBar.Value = complex;
			
		}

		private void seuilUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			seuil = (int)seuilUpDown.Value;
			seuilBar.Value = seuil;
		}

		private void limitUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			limit = (int)limitUpDown.Value;
			limitBar.Value = limit;
		}

		private void alphaUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			alpha = (int)alphaUpDown.Value;
			alphaBar.Value = alpha;
		}
		
		#region Event handlers

		private void seuilBar_Scroll(object sender, System.EventArgs e)
		{
			seuil = seuilBar.Value;
			// Setting the up-down raises its ValueChanged, which sets the bar to the same value.
			// Scroll comes only from user input, so the two handlers do not loop.
			seuilUpDown.Value = seuil;
		}

		private void limitBar_Scroll(object sender, System.EventArgs e)
		{
			limit = limitBar.Value;
			// Both limit controls share the 2–1000 range, so the value is valid for either one.
			limitUpDown.Value = limit;
		}

		private void complexBar_Scroll(object sender, System.EventArgs e)
		{
			complex = complexBar.Value;
			complexUpDown.Value = complex;
		}

		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			alpha = alphaBar.Value;
			alphaUpDown.Value = alpha;
		}

		private void fondPicBox_Click(object sender, System.EventArgs e)
		{
			fondColorDialog.ShowDialog();
			// If the dialog is cancelled, its Color keeps the previous choice and the swatch is
			// unchanged.
			fondPicBox.BackColor = fondColorDialog.Color;
		}

		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			compo = compoCombo.SelectedIndex;
			launchFilter();
		}

		private void fondCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking or unchecking the box reruns the filter, passing the box state and the
			// current dialog colour.
			launchFilter();
		}

		private void modeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			mode = modeCombo.SelectedIndex;
			launchFilter();
		}

		/// <summary>
		/// All four trackbars share this handler. The filter runs once on release instead of on
		/// every Scroll step.
		/// </summary>
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}
		#endregion
	}
}
