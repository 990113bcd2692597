/*
 * Collects the parameters of the gradient-line filter and re-runs the filter whenever a setting is
 * committed. Track bars copy their value into protected fields and mirror it in read-only up-down
 * boxes while being dragged. The filter itself runs on mouse release, combo selection, checkbox
 * toggle or a confirmed colour pick. launchFilter builds a fresh FiltreGradLiner from those fields
 * and shows the result in this dialog's picBox and in the parent window. Closing the dialog calls
 * FiltreGradLiner.cleanAllUp.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuartzTypeLib;
namespace Gfx2 
{
	/// <summary>
	/// Dialog for adjusting parameters of the gradient line filter
	/// </summary>
	public class GradLinerPrevForm : GfxPreviewForm
	{
		#region Private members - WindowsFormDesigner
		// ==================================================================
		// >>>>>>>>>>>>>BEGIN WINDOWS FORM DESIGNER MANAGED CODE<<<<<<<<<<<<<
		// ==================================================================
		#region Private members

		private System.Windows.Forms.CheckBox fondCB;
		/// <summary>
		/// Its BackColor is the background colour handed to the filter; fondPicBox_Click changes it
		/// through fondColorDialog.
		/// </summary>
		private System.Windows.Forms.PictureBox fondPicBox;
		private System.Windows.Forms.Label fondLbl;
		private System.Windows.Forms.NumericUpDown densityUpDown;
		private System.Windows.Forms.TrackBar densityBar;
		private System.Windows.Forms.Label densityLbl;
		private System.Windows.Forms.NumericUpDown limUpDown;
		private System.Windows.Forms.TrackBar limBar;
		private System.Windows.Forms.Label limLbl;
		private System.Windows.Forms.ComboBox compoCombo;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.NumericUpDown alphaUpDown;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.Label alphaLbl;
		private System.Windows.Forms.ColorDialog fondColorDialog;
		private System.Windows.Forms.Label dirLbl;
		private System.Windows.Forms.ComboBox dirCombo;

        #endregion
		// Required designer variable.
		private System.ComponentModel.Container components = null;
		#region Constructor and Destructor
		public GradLinerPrevForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // These starting values match the designer defaults of the controls (alpha 255,
            // density 1, limit 1, first combo entries), so the fields agree with what the dialog
            // shows before any handler fires.
            alpha = 255;
            compo = 0;
            dispo = 0;
            limit = 1;
            density = 1;
            fondColor = Color.Black;
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless the designer adds container-owned components, so the
			// check avoids a null dereference.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );

		}
		#endregion
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.densityUpDown = new System.Windows.Forms.NumericUpDown();
			this.densityBar = new System.Windows.Forms.TrackBar();
			this.densityLbl = new System.Windows.Forms.Label();
			this.limUpDown = new System.Windows.Forms.NumericUpDown();
			this.limBar = new System.Windows.Forms.TrackBar();
			this.limLbl = new System.Windows.Forms.Label();
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.compoLbl = new System.Windows.Forms.Label();
			this.fondCB = new System.Windows.Forms.CheckBox();
			this.fondPicBox = new System.Windows.Forms.PictureBox();
			this.fondLbl = new System.Windows.Forms.Label();
			this.alphaUpDown = new System.Windows.Forms.NumericUpDown();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.alphaLbl = new System.Windows.Forms.Label();
			this.fondColorDialog = new System.Windows.Forms.ColorDialog();
			this.dirLbl = new System.Windows.Forms.Label();
			this.dirCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.densityUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.densityBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 

			// densityUpDown
			// 
			this.densityUpDown.Location = new System.Drawing.Point(264, 8);
			this.densityUpDown.Maximum = new decimal(new int[] {
																   50,
																   0,
																   0,
																   0});
			this.densityUpDown.Minimum = new decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			this.densityUpDown.Name = "densityUpDown";
			this.densityUpDown.ReadOnly = true;
			this.densityUpDown.Size = new System.Drawing.Size(48, 23);
			this.densityUpDown.TabIndex = 22;
			this.densityUpDown.Value = new decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			// 
			// densityBar
			// 
			this.densityBar.Location = new System.Drawing.Point(152, 32);
			this.densityBar.Maximum = 50;
			this.densityBar.Minimum = 1;
			this.densityBar.Name = "densityBar";
			this.densityBar.Size = new System.Drawing.Size(168, 45);
			this.densityBar.TabIndex = 21;
			this.densityBar.TickFrequency = 2;
			this.densityBar.Value = 1;
			this.densityBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.densityBar.Scroll += new System.EventHandler(this.densityBar_Scroll);
			// 
			// densityLbl
			// 
			this.densityLbl.Location = new System.Drawing.Point(160, 16);
			this.densityLbl.Name = "densityLbl";
			this.densityLbl.Size = new System.Drawing.Size(104, 16);
			this.densityLbl.TabIndex = 20;
			this.densityLbl.Text = "Densité des traits";
			// 
			// limUpDown
			// 
			this.limUpDown.Location = new System.Drawing.Point(264, 80);
			this.limUpDown.Maximum = new decimal(new int[] {
															   15,
															   0,
															   0,
															   0});
			this.limUpDown.Minimum = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			this.limUpDown.Name = "limUpDown";
			this.limUpDown.ReadOnly = true;
			this.limUpDown.Size = new System.Drawing.Size(48, 23);
			this.limUpDown.TabIndex = 25;
			this.limUpDown.Value = new decimal(new int[] {
															 1,
															 0,
															 0,
															 0});
			// 
			// limBar
			// 
			this.limBar.Location = new System.Drawing.Point(152, 104);
			this.limBar.Maximum = 15;
			this.limBar.Minimum = 1;
			this.limBar.Name = "limBar";
			this.limBar.Size = new System.Drawing.Size(168, 45);
			this.limBar.TabIndex = 24;
			this.limBar.Value = 1;
			this.limBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.limBar.Scroll += new System.EventHandler(this.limBar_Scroll);
			// 
			// limLbl
			// 
			this.limLbl.Location = new System.Drawing.Point(160, 88);
			this.limLbl.Name = "limLbl";
			this.limLbl.Size = new System.Drawing.Size(104, 16);
			this.limLbl.TabIndex = 23;
			this.limLbl.Text = "Limitation de taille";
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
			this.compoCombo.Location = new System.Drawing.Point(328, 152);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.Size = new System.Drawing.Size(128, 23);
			this.compoCombo.TabIndex = 26;
			this.compoCombo.Text = "Rouge";
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(328, 136);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(120, 16);
			this.compoLbl.TabIndex = 27;
			this.compoLbl.Text = "Composante visée";
			// 
			// fondCB
			// 
			this.fondCB.Location = new System.Drawing.Point(328, 32);
			this.fondCB.Name = "fondCB";
			this.fondCB.Size = new System.Drawing.Size(16, 16);
			this.fondCB.TabIndex = 41;
			this.fondCB.CheckedChanged += new System.EventHandler(this.fondCB_CheckedChanged);
			// 
			// fondPicBox
			// 
			this.fondPicBox.BackColor = System.Drawing.Color.Black;
			this.fondPicBox.Location = new System.Drawing.Point(440, 32);
			this.fondPicBox.Name = "fondPicBox";
			this.fondPicBox.Size = new System.Drawing.Size(16, 16);
			this.fondPicBox.TabIndex = 44;
			this.fondPicBox.TabStop = false;
			this.fondPicBox.Click += new System.EventHandler(this.fondPicBox_Click);
			// 
			// fondLbl
			// 
			this.fondLbl.Location = new System.Drawing.Point(352, 32);
			this.fondLbl.Name = "fondLbl";
			this.fondLbl.Size = new System.Drawing.Size(80, 16);
			this.fondLbl.TabIndex = 43;
			this.fondLbl.Text = "Fond uniforme";
			// 
			// alphaUpDown
			// 
			this.alphaUpDown.Location = new System.Drawing.Point(264, 152);
			this.alphaUpDown.Maximum = new decimal(new int[] {
																 255,
																 0,
																 0,
																 0});
			this.alphaUpDown.Name = "alphaUpDown";
			this.alphaUpDown.ReadOnly = true;
			this.alphaUpDown.Size = new System.Drawing.Size(48, 23);
			this.alphaUpDown.TabIndex = 47;
			this.alphaUpDown.Value = new decimal(new int[] {
															   255,
															   0,
															   0,
															   0});
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(152, 176);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(168, 45);
			this.alphaBar.TabIndex = 46;
			this.alphaBar.TickFrequency = 15;
			this.alphaBar.Value = 255;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(160, 160);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(104, 16);
			this.alphaLbl.TabIndex = 45;
			this.alphaLbl.Text = "Opacité";
			// 
			// dirLbl
			// 
			this.dirLbl.Location = new System.Drawing.Point(328, 72);
			this.dirLbl.Name = "dirLbl";
			this.dirLbl.Size = new System.Drawing.Size(64, 16);
			this.dirLbl.TabIndex = 49;
			this.dirLbl.Text = "Directions";
			// 
			// dirCombo
			// 
			this.dirCombo.Items.AddRange(new object[] {
														  "Sens des gradients",
														  "Sens anti-gradients",
														  "Sens anarchaotique"});
			this.dirCombo.Location = new System.Drawing.Point(328, 88);
			this.dirCombo.Name = "dirCombo";
			this.dirCombo.Size = new System.Drawing.Size(128, 23);
			this.dirCombo.TabIndex = 48;
			this.dirCombo.Text = "Sens des gradients";
			this.dirCombo.SelectedIndexChanged += new System.EventHandler(this.dirCombo_SelectedIndexChanged);
			// 
			// GradLinerPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dirLbl,
																		  this.dirCombo,
																		  this.alphaUpDown,
																		  this.alphaBar,
																		  this.alphaLbl,
																		  this.fondCB,
																		  this.fondPicBox,
																		  this.fondLbl,
																		  this.compoLbl,
																		  this.compoCombo,
																		  this.limUpDown,
																		  this.limBar,
																		  this.limLbl,
																		  this.densityUpDown,
																		  this.densityBar,
																		  this.densityLbl,
																		  this.picBox});
			this.Name = "GradLinerPrevForm";
			this.Text = "GradLinerPrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.GradLinerPrevForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.densityUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.densityBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);

		}
		// ==================================================================
		// >>>>>>>>>>>>>>>END WINDOWS FORM DESIGNER MANAGED CODE<<<<<<<<<<<<<<
		// ==================================================================
		#endregion
		#region Private members
        protected int density;
        /// <summary>
        /// Each field is written only by its control's handler and read by launchFilter when the
        /// next filter is built.
        /// </summary>
        protected int limit;
        protected Color fondColor;
        protected int dispo;
        protected int compo;
        protected int alpha;
        protected DialogResult dlg;
		#endregion

		#region Private Methods
        /// <summary>
        /// A new filter is built from the current settings on every call and applied to imageColors
        /// at the original image's size. The result is stored in courante before being displayed.
        /// </summary>
        protected void launchFilter()
        {

            Cursor.Current = Cursors.WaitCursor;

            filtre = new FiltreGradLiner(compo, density, limit, alpha, dispo, fondCB.Checked, fondPicBox.BackColor);

            courante = doFilter(filtre, imageColors, originale.Width, originale.Height, false);

            showImage(courante);

            // Only the parent's copy gets the selection overlay; this dialog's preview shows the
            // plain result.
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
		#endregion
		
		#region Event Handlers

        /// <summary>
        /// Scrolling only updates the value; the filter runs later in someBar_MouseUp. For example,
        /// dragging from 1 to 20 steps the up-down box through each value but triggers a single
        /// filter run on release.
        /// </summary>
        private void densityBar_Scroll(object sender, System.EventArgs e)
        {
            density = densityBar.Value;
            densityUpDown.Value = density;
        }
        /// <summary>
        /// cleanAllUp is static, so it is called on the class rather than on the last filter
        /// instance.
        /// </summary>
        private void GradLinerPrevForm_Closing(object sender, CancelEventArgs e)
        {
            FiltreGradLiner.cleanAllUp();
        }
        private void limBar_Scroll(object sender, System.EventArgs e)
        {
           limit = limBar.Value;
            limUpDown.Value = limit;
        }
        private void alphaBar_Scroll(object sender, System.EventArgs e)
        {
            alpha = alphaBar.Value;
            alphaUpDown.Value = alpha;
        }
        private void fondPicBox_Click(object sender, EventArgs e)
        {
            dlg = fondColorDialog.ShowDialog();

            // Cancelling the colour dialog leaves both the colour and the preview unchanged.
            if (dlg == DialogResult.OK)
            {
                // Apply the chosen background color and launch filter.
                fondPicBox.BackColor = fondColorDialog.Color;

                launchFilter();
            }
        }
        private void dirCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is 0 to 2, following the order of the three direction entries; compo
            // likewise takes 0 to 6 for the seven component entries.
            dispo = dirCombo.SelectedIndex;
            launchFilter();
        }
        private void compoCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            compo = compoCombo.SelectedIndex;
            launchFilter();
        }
        /// <summary>
        /// This handler is shared by densityBar, limBar and alphaBar, so any of them triggers one
        /// filter run when the mouse is released.
        /// </summary>
        private void someBar_MouseUp(object sender, MouseEventArgs e)
        {
            launchFilter();
        }
        private void fondCB_CheckedChanged(object sender, EventArgs e)
        {
            // The new Checked state is read inside launchFilter, so no field needs updating first.
            launchFilter();
        }
        #endregion
    }
}
