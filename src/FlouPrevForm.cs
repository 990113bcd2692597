/*
 * Builds a preview dialog for a convolution filter: it keeps the filter settings in fields, builds
 * a kernel and divisor from them, and shows the filtered image both in its own picture box and in
 * the parent window. The scroll bars and check boxes only record settings. The filter runs when a
 * bar is released or the blur type changes. Each run starts again from imageColors and the
 * original size held by the GfxPreviewForm base, so changes never stack.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Gfx2
{
	/// <summary>
	/// Summary description for FlouPrevForm.
	/// </summary>
	public class FlouPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label kerLbl;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.CheckBox RCheckBox;
		private System.Windows.Forms.CheckBox GCheckBox;
		private System.Windows.Forms.CheckBox BCheckBox;
		private System.Windows.Forms.TextBox kerTextBox;
		private System.Windows.Forms.TrackBar kerBar;
		private System.Windows.Forms.TrackBar lumiBar;
		private System.Windows.Forms.TextBox lumiTBox;
		private System.Windows.Forms.Label lumiLbl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox typeCombo;
		/// <summary>
		/// Rebuilt by makeKernel on every launchFilter call, as a flat row-major array of
		/// kernelSide × kernelSide weights.
		/// </summary>
		private int[] kernel; 
		/// <summary>
		/// Divisor handed to the filter; makeKernel sets it and launchFilter shifts it by lumi.
		/// </summary>
		private double division;

		/// <summary>
		/// Per-channel mask in red, green, blue order: 1 means the channel is filtered, 0 means it
		/// is left out.
		/// </summary>
		protected int[] RGBval;
		protected int kernelSide;
		protected int flouType;
		/// <summary>
		/// Holds the negated luminosity bar value (see lumiBar_Scroll), so a positive bar setting
		/// lowers the divisor.
		/// </summary>
		protected int lumi;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FlouPrevForm()
		{
			InitializeComponent();

			// These defaults match the designer state: all three boxes checked, kerBar at 3 and
			// the combo on its first entry, index 0.
			this.RGBval = new int[3];
			this.RGBval[0] = 1;
			this.RGBval[1] = 1;
			this.RGBval[2] = 1;
			
			this.kernelSide = 3;
			this.division = 1;
			this.lumi = 0;

			this.flouType = 0;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.kerLbl = new System.Windows.Forms.Label();
			this.compoLbl = new System.Windows.Forms.Label();
			this.RCheckBox = new System.Windows.Forms.CheckBox();
			this.GCheckBox = new System.Windows.Forms.CheckBox();
			this.BCheckBox = new System.Windows.Forms.CheckBox();
			this.kerTextBox = new System.Windows.Forms.TextBox();
			this.kerBar = new System.Windows.Forms.TrackBar();
			this.lumiBar = new System.Windows.Forms.TrackBar();
			this.lumiTBox = new System.Windows.Forms.TextBox();
			this.lumiLbl = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.typeCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.kerBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lumiBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// kerLbl
			// 
			this.kerLbl.Location = new System.Drawing.Point(144, 40);
			this.kerLbl.Name = "kerLbl";
			this.kerLbl.Size = new System.Drawing.Size(80, 24);
			this.kerLbl.TabIndex = 2;
			this.kerLbl.Text = "Force";
			this.kerLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(320, 8);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(144, 21);
			this.compoLbl.TabIndex = 3;
			this.compoLbl.Text = "Agir sur les composantes:";
			// 
			// RCheckBox
			// 
			this.RCheckBox.Checked = true;
			this.RCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.RCheckBox.Location = new System.Drawing.Point(336, 40);
			this.RCheckBox.Name = "RCheckBox";
			this.RCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.RCheckBox.Size = new System.Drawing.Size(104, 16);
			this.RCheckBox.TabIndex = 4;
			this.RCheckBox.Text = "Rouge";
			this.RCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.RCheckBox.CheckedChanged += new System.EventHandler(this.RGB_CheckedChanged);
			// 
			// GCheckBox
			// 
			this.GCheckBox.Checked = true;
			this.GCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.GCheckBox.Location = new System.Drawing.Point(336, 64);
			this.GCheckBox.Name = "GCheckBox";
			this.GCheckBox.Size = new System.Drawing.Size(104, 16);
			this.GCheckBox.TabIndex = 5;
			this.GCheckBox.Text = "Verte";
			this.GCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.GCheckBox.CheckedChanged += new System.EventHandler(this.RGB_CheckedChanged);
			// 
			// BCheckBox
			// 
			this.BCheckBox.Checked = true;
			this.BCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.BCheckBox.Location = new System.Drawing.Point(336, 88);
			this.BCheckBox.Name = "BCheckBox";
			this.BCheckBox.Size = new System.Drawing.Size(104, 16);
			this.BCheckBox.TabIndex = 6;
			this.BCheckBox.Text = "Bleue";
			this.BCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.BCheckBox.CheckedChanged += new System.EventHandler(this.RGB_CheckedChanged);
			// 
			// kerTextBox
			// 
			this.kerTextBox.Location = new System.Drawing.Point(272, 40);
			this.kerTextBox.Name = "kerTextBox";
			this.kerTextBox.ReadOnly = true;
			this.kerTextBox.Size = new System.Drawing.Size(32, 23);
			this.kerTextBox.TabIndex = 7;
			this.kerTextBox.Text = "3";
			// 
			// kerBar
			// 
			this.kerBar.Location = new System.Drawing.Point(160, 64);
			this.kerBar.Maximum = 7;
			this.kerBar.Minimum = 3;
			this.kerBar.Name = "kerBar";
			this.kerBar.Size = new System.Drawing.Size(152, 45);
			this.kerBar.TabIndex = 8;
			this.kerBar.TickFrequency = 2;
			this.kerBar.Value = 3;
			this.kerBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.kerBar.Scroll += new System.EventHandler(this.kerBar_Scroll);
			// 
			// lumiBar
			// 
			this.lumiBar.Location = new System.Drawing.Point(168, 152);
			this.lumiBar.Maximum = 5;
			this.lumiBar.Minimum = -5;
			this.lumiBar.Name = "lumiBar";
			this.lumiBar.Size = new System.Drawing.Size(144, 45);
			this.lumiBar.TabIndex = 11;
			this.lumiBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.lumiBar.Scroll += new System.EventHandler(this.lumiBar_Scroll);
			// 
			// lumiTBox
			// 
			this.lumiTBox.Location = new System.Drawing.Point(272, 128);
			this.lumiTBox.Name = "lumiTBox";
			this.lumiTBox.ReadOnly = true;
			this.lumiTBox.Size = new System.Drawing.Size(30, 23);
			this.lumiTBox.TabIndex = 10;
			this.lumiTBox.Text = "0";
			// 
			// lumiLbl
			// 
			this.lumiLbl.Location = new System.Drawing.Point(152, 128);
			this.lumiLbl.Name = "lumiLbl";
			this.lumiLbl.Size = new System.Drawing.Size(102, 24);
			this.lumiLbl.TabIndex = 9;
			this.lumiLbl.Text = "Correction de luminosité";
			this.lumiLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(320, 128);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Type de flou";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// typeCombo
			// 
			this.typeCombo.Items.AddRange(new object[] {
														   "Uniforme",
														   "Gaussien",
														   "Quadrillage"});
			this.typeCombo.Location = new System.Drawing.Point(336, 152);
			this.typeCombo.Name = "typeCombo";
			this.typeCombo.TabIndex = 13;
			this.typeCombo.Text = "Uniforme";
			this.typeCombo.SelectedIndexChanged += new System.EventHandler(this.typeCombo_SelectedIndexChanged);
			// 
			// FlouPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.typeCombo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lumiBar);
			this.Controls.Add(this.lumiTBox);
			this.Controls.Add(this.lumiLbl);
			this.Controls.Add(this.picBox);
			this.Controls.Add(this.kerBar);
			this.Controls.Add(this.kerTextBox);
			this.Controls.Add(this.BCheckBox);
			this.Controls.Add(this.GCheckBox);
			this.Controls.Add(this.RCheckBox);
			this.Controls.Add(this.compoLbl);
			this.Controls.Add(this.kerLbl);
			this.Name = "FlouPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.kerBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lumiBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override void fillFilterParams()
		{
			try
			{
				// Only the channel mask and kernel side go into the parameters; the blur type and
				// luminosity are not passed here.
				this.paramsFiltre = new FlouFilterParams("Filtre flou", RGBval, this.kernelSide);
				this.paramsFiltre.fillInfoValues();
			}
			catch (Exception e) {}
		}

		/// <summary>
		/// Returns a dim × dim kernel in row-major order and writes its divisor through division.
		/// Only dim 3, 5 or 7 with type 0, 1 or 2 match a case. Anything else returns the single
		/// weight {1} and leaves division as it was. For the uniform and Gaussian kernels the
		/// divisor is the sum of the weights, e.g. 3×3 Gaussian: 4×20 + 5×31 = 235.
		/// </summary>
		protected internal static int[] makeKernel(int type, int dim, ref double division)
		{
			int[] kernel = {1};
			switch(type)
			{
				case 0:
					switch(dim)
					{
						case 3:
							kernel = new int[9];
							for(int i=0; i<9; i++)
								kernel[i] = 1;
							division = 9;
							break;
						case 5:
							kernel = new int[25];
							for(int i=0; i<25; i++)
								kernel[i]=1;
							division = 25;
							break;
						case 7:
							kernel = new int[49];
							for(int i=0; i<49; i++)
								kernel[i]=1;
							division = 49;
							break;
					}
					break;
				
					// Gaussien, forme interessante meme sans facteur de division...
				case 1:
					switch(dim)
					{
						case 3:
							kernel = new int[]{20, 31, 20, 31, 31, 31, 20, 31, 20};
							division = 235;
							break;
						case 5:
							kernel = new int[]{5, 19, 15, 19, 5,     19, 20, 31, 20, 19,    15, 31, 31, 31, 15,    19, 20, 31, 20, 19,    5, 19, 15, 19, 5};
							division = 467;
							break;
						case 7:
							kernel = new int[]{0,0,0,30,0,0,0, 0,5,19,15,19,5,0, 0,19,20,31,20,19,0, 30,15,31,31,31,15,30, 0,19,20,31,20,19,0, 0,5,19,15,19,5,0, 0,0,0,30,0,0,0};
							division = 587;
							break;
					}
					break;

					// Quadrillage de ma composition
				case 2:
					switch(dim)
					{
						case 3:
							kernel = new int[]{1, -1, 1, -1, 1, -1, 1, -1, 1};
							division = 1;
							break;
						case 5:
							kernel = new int[]{1, 1, -2, 1, 1,
												  1,  1, -1, 1, 1,
												  -2, -1, 1, -1, -2,
												  1, 1, -1, 1, 1,
												  1, 1, -2, 1, 1};
							division = 5;
							break;
						case 7:
							kernel = new int[]{  1,  1,  1, -3,  1,  1,  1,
												  1,  1,  1, -2,  1,  1,  1,
												  1,  1,  1, -1,  1,  1,  1,
												 -3, -2, -1,  1, -1, -2, -3,
												  1,  1,  1, -1,  1,  1,  1,
												  1,  1,  1, -2,  1,  1,  1,
												  1,  1,  1, -3,  1,  1,  1 };
							division = 11;
							break;
					}
					break;
			}

			return kernel;
		}



		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;

			// Passing this.division by ref lets makeKernel reset it before the luminosity shift,
			// so the shift never builds up over repeated runs.
			this.kernel = makeKernel(flouType, kernelSide, ref this.division);

			// Example: uniform 3×3 gives 9, and a bar at +2 makes lumi −2, so the divisor becomes
			// 7.
			this.division += lumi;

			// The divisor is kept at 1 or more. For example, the 3×3 grid kernel (divisor 1) with
			// lumi −2 would give −1 and is reset to 1.
			if(this.division <= 0) this.division = 1;
			
			FiltreCustom filter = new FiltreCustom(this.kernelSide, this.division, this.RGBval, this.kernel);

			this.filtre = filter;
			
			// si le noyau est plus petit ou egal a 5, le fltre se fera sur les pixels directement, 
			// sinon on procédera en passant par les matrices (Gauss et Quadrillage)
			if(this.kernelSide <= 5)
				this.courante = doFilter(filter, this.imageColors, this.originale.Width, this.originale.Height, false);
			else
				this.courante = doFilter(filter, this.imageColors, this.originale.Width, this.originale.Height, true);

			showImage(this.courante);
			
			// When a selection is active, only the parent's copy gets the selection drawn on it;
			// the preview box shows the plain result.
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(this.courante));
			else
				parent.showImage(this.courante);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Only updates the mask. The new channel choice takes effect on the next launchFilter
		/// call.
		/// </summary>
		protected void RGB_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(RCheckBox.Checked)
					this.RGBval[0] = 1;
				else
					this.RGBval[0] = 0;

				if(GCheckBox.Checked)
					this.RGBval[1] = 1;
				else
					this.RGBval[1] = 0;

				if(BCheckBox.Checked)
					this.RGBval[2] = 1;
				else
					this.RGBval[2] = 0;
			}
			catch(Exception e2) {}
		}
		
		//
		//	Evenement de fin de saisie
		//

		private void kerTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string kerTBox = this.kerTextBox.Text;
			int l = kerTBox.Length;
			int num = 0;
			int l2 = 0;

			// Acts only on Enter, and only on text of one or two characters. Each character must
			// be a digit; "15" builds 1×10 + 5 = 15. A non-digit or any other length clears the
			// box, and num = −2 then skips the filter.
			if(e.KeyChar == '\r')
			{
				if(l > 0 && l < 3)
				{
					for(int i=0; i<l; i++)
					{
						l2 = (int)Char.GetNumericValue(kerTBox, i);
						if(l2 != -1)
						{
							if(i != 0)
								num = num * 10;
							num += l2;
						}
						else
						{
							this.kerTextBox.ResetText();
							num = -2;
							break;
						}
					}
	
					if(num > 101)
					{
						num = 101;
						kerTextBox.Text = "101";
					}
	
					if(num >= 0 && num <= 101)
					{
						this.kernelSide = num;

						// Unlike launchFilter, this path builds a FiltreFlou from the type and
						// lumi, and it accepts any parsed size, even or odd.
						FiltreFlou filter = new FiltreFlou(kernelSide, flouType, lumi, RGBval);

						this.filtre = filter;
					
						// si le noyau est plus petit ou egal a 5, le fltre se fera sur les pixels directement, 
						// sinon on procédera en passant par les matrices (Gauss et Quadrillage)
						if(this.kernelSide <= 5)
							this.courante = doFilter(filter, this.imageColors, this.originale.Width, this.originale.Height, false);
						else
							this.courante = doFilter(filter, this.imageColors, this.originale.Width, this.originale.Height, true);

						showImage(this.courante);
						parent.showImage(this.courante);
					}
				}
				else
				{
					this.kerTextBox.ResetText();
					num = -2;
				}
			}
		}

		//
		// Evenements Barres de defilement
		//

		private void kerBar_Scroll(object sender, System.EventArgs e)
		{
			// kerBar runs from 3 to 7. An even position is pushed to the next odd size, so 4
			// becomes 5 and 6 becomes 7. The filter itself waits for someBar_MouseUp.
			this.kernelSide = this.kerBar.Value;
			if(kernelSide % 2 == 0)
			{
				kernelSide++;
				this.kerBar.Value = kernelSide;
			}
			this.kerTextBox.Text = "" + kernelSide;
		}

		private void typeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.flouType = this.typeCombo.SelectedIndex;
			this.launchFilter();
		}

		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.launchFilter();
		}

		private void lumiBar_Scroll(object sender, System.EventArgs e)
		{
			this.lumi = this.lumiBar.Value;
			this.lumiTBox.Text = "" + this.lumi;
			// The box shows the bar value as it is, while lumi keeps its negation for the divisor
			// shift in launchFilter.
			this.lumi *= (-1);
		}
	}
}
