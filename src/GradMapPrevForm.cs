/*
 * A preview dialog that collects the settings of a gradient-map filter and reruns it each time a
 * choice is committed. The settings are the target component, tolerance level, brightness,
 * transparency and three colors. Slider Scroll handlers only store the value and echo it in a
 * read-only text box. The filter runs when a slider is released, when the combo selection changes,
 * or after a color dialog returns OK. launchFilter builds a FiltreGradMap from the stored fields
 * and shows the result both here and in the parent form. Closing the form calls
 * FiltreGradMap.CleanAllUp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Summary description for GradMapForm.
	/// </summary>
	public class GradMapPrevForm : GfxPreviewForm
	{
        private System.Windows.Forms.ComboBox compoCombo;
        private System.Windows.Forms.Label compoLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar levelBar;
        private System.Windows.Forms.TextBox levelTBox;
        private System.Windows.Forms.Label fondLbl;
        private System.Windows.Forms.Label hLbl;
        private System.Windows.Forms.Label vLbl;
        private System.Windows.Forms.Label colorLbl;
        private System.Windows.Forms.PictureBox hPicBox;
        private System.Windows.Forms.PictureBox vPicBox;
        private System.Windows.Forms.ColorDialog fondColDlg;
        private System.Windows.Forms.ColorDialog hColDlg;
        private System.Windows.Forms.ColorDialog vColDlg;
        private System.Windows.Forms.PictureBox fondPicBox;
        private System.Windows.Forms.Label alphaLbl;
        private System.Windows.Forms.TrackBar alphaBar;
        private System.Windows.Forms.TextBox alphaTBox;
        private System.Windows.Forms.TextBox lumiTBox;
        private System.Windows.Forms.TrackBar lumiBar;
        private System.Windows.Forms.Label lumiLbl;
		/// <summary>
		/// Values passed to FiltreGradMap, kept in the ranges of their controls: compo indexes the
		/// seven combo items (0 to 6), level 0 to 100, lumi -50 to 50, alpha 0 to 255.
		/// </summary>
		protected int alpha, compo, lumi, level;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GradMapPrevForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		    // These start values match the designer defaults (first item "Rouge", level 100, alpha
		    // 150), and lumi keeps its default 0 to match lumiTBox. The filter therefore sees the
		    // same settings the controls show.
		    compo = 0;
            level = 100;
            alpha = 150;
            // The dialog colors are set to the colors the three swatches show, because
            // launchFilter reads the dialogs, not the swatches.
            fondColDlg.Color = Color.Black;
            hColDlg.Color = Color.Red;
            vColDlg.Color = Color.Green;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.compoCombo = new System.Windows.Forms.ComboBox();
            this.compoLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.levelBar = new System.Windows.Forms.TrackBar();
            this.levelTBox = new System.Windows.Forms.TextBox();
            this.fondLbl = new System.Windows.Forms.Label();
            this.hLbl = new System.Windows.Forms.Label();
            this.vLbl = new System.Windows.Forms.Label();
            this.colorLbl = new System.Windows.Forms.Label();
            this.fondPicBox = new System.Windows.Forms.PictureBox();
            this.hPicBox = new System.Windows.Forms.PictureBox();
            this.vPicBox = new System.Windows.Forms.PictureBox();
            this.fondColDlg = new System.Windows.Forms.ColorDialog();
            this.hColDlg = new System.Windows.Forms.ColorDialog();
            this.vColDlg = new System.Windows.Forms.ColorDialog();
            this.alphaLbl = new System.Windows.Forms.Label();
            this.alphaBar = new System.Windows.Forms.TrackBar();
            this.alphaTBox = new System.Windows.Forms.TextBox();
            this.lumiTBox = new System.Windows.Forms.TextBox();
            this.lumiBar = new System.Windows.Forms.TrackBar();
            this.lumiLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.levelBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lumiBar)).BeginInit();
            this.SuspendLayout();
            // 
            // picBox
            // 
            this.picBox.Visible = true;
            // 
            // compoCombo
            // 
            this.compoCombo.Items.AddRange(new object[] { "Rouge", "Verte", "Bleue", "Saturation", "Brillance", "Teinte", "Intensité" });
            this.compoCombo.Location = new System.Drawing.Point(328, 168);
            this.compoCombo.Name = "compoCombo";
            this.compoCombo.TabIndex = 2;
            this.compoCombo.Text = "Rouge";
            this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
            // 
            // compoLbl
            // 
            this.compoLbl.Location = new System.Drawing.Point(328, 152);
            this.compoLbl.Name = "compoLbl";
            this.compoLbl.Size = new System.Drawing.Size(112, 16);
            this.compoLbl.TabIndex = 3;
            this.compoLbl.Text = "Composante visée";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(160, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Niveau de tolérance";
            // 
            // levelBar
            // 
            this.levelBar.Location = new System.Drawing.Point(160, 24);
            this.levelBar.Maximum = 100;
            this.levelBar.Name = "levelBar";
            this.levelBar.Size = new System.Drawing.Size(272, 45);
            this.levelBar.TabIndex = 5;
            this.levelBar.TickFrequency = 15;
            this.levelBar.Value = 100;
            this.levelBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
            this.levelBar.Scroll += new System.EventHandler(this.levelBar_Scroll);
            // 
            // levelTBox
            // 
            this.levelTBox.Location = new System.Drawing.Point(392, 0);
            this.levelTBox.Name = "levelTBox";
            this.levelTBox.ReadOnly = true;
            this.levelTBox.Size = new System.Drawing.Size(32, 23);
            this.levelTBox.TabIndex = 6;
            this.levelTBox.Text = "100";
            // 
            // fondLbl
            // 
            this.fondLbl.Location = new System.Drawing.Point(384, 88);
            this.fondLbl.Name = "fondLbl";
            this.fondLbl.Size = new System.Drawing.Size(32, 16);
            this.fondLbl.TabIndex = 7;
            this.fondLbl.Text = "Fond";
            // 
            // hLbl
            // 
            this.hLbl.Location = new System.Drawing.Point(384, 104);
            this.hLbl.Name = "hLbl";
            this.hLbl.Size = new System.Drawing.Size(72, 16);
            this.hLbl.TabIndex = 8;
            this.hLbl.Text = "Horizontale";
            // 
            // vLbl
            // 
            this.vLbl.Location = new System.Drawing.Point(384, 120);
            this.vLbl.Name = "vLbl";
            this.vLbl.Size = new System.Drawing.Size(56, 16);
            this.vLbl.TabIndex = 9;
            this.vLbl.Text = "Verticale";
            // 
            // colorLbl
            // 
            this.colorLbl.Location = new System.Drawing.Point(328, 72);
            this.colorLbl.Name = "colorLbl";
            this.colorLbl.Size = new System.Drawing.Size(56, 16);
            this.colorLbl.TabIndex = 10;
            this.colorLbl.Text = "Couleurs:";
            // 
            // fondPicBox
            // 
            this.fondPicBox.BackColor = System.Drawing.Color.Black;
            this.fondPicBox.Location = new System.Drawing.Point(352, 88);
            this.fondPicBox.Name = "fondPicBox";
            this.fondPicBox.Size = new System.Drawing.Size(16, 16);
            this.fondPicBox.TabIndex = 11;
            this.fondPicBox.TabStop = false;
            this.fondPicBox.Click += new System.EventHandler(this.fondPicbox_Click);
            // 
            // hPicBox
            // 
            this.hPicBox.BackColor = System.Drawing.Color.Red;
            this.hPicBox.Location = new System.Drawing.Point(352, 104);
            this.hPicBox.Name = "hPicBox";
            this.hPicBox.Size = new System.Drawing.Size(16, 16);
            this.hPicBox.TabIndex = 12;
            this.hPicBox.TabStop = false;
            this.hPicBox.Click += new System.EventHandler(this.hPicBox_Click);
            // 
            // vPicBox
            // 
            this.vPicBox.BackColor = System.Drawing.Color.Green;
            this.vPicBox.Location = new System.Drawing.Point(352, 120);
            this.vPicBox.Name = "vPicBox";
            this.vPicBox.Size = new System.Drawing.Size(16, 16);
            this.vPicBox.TabIndex = 13;
            this.vPicBox.TabStop = false;
            this.vPicBox.Click += new System.EventHandler(this.vPicBox_Click);
            // 
            // alphaLbl
            // 
            this.alphaLbl.Location = new System.Drawing.Point(152, 176);
            this.alphaLbl.Name = "alphaLbl";
            this.alphaLbl.Size = new System.Drawing.Size(80, 16);
            this.alphaLbl.TabIndex = 14;
            this.alphaLbl.Text = "Transparence";
            // 
            // alphaBar
            // 
            this.alphaBar.Location = new System.Drawing.Point(152, 192);
            this.alphaBar.Maximum = 255;
            this.alphaBar.Name = "alphaBar";
            this.alphaBar.Size = new System.Drawing.Size(160, 45);
            this.alphaBar.TabIndex = 15;
            this.alphaBar.TickFrequency = 15;
            this.alphaBar.Value = 150;
            this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
            this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
            // 
            // alphaTBox
            // 
            this.alphaTBox.Location = new System.Drawing.Point(272, 168);
            this.alphaTBox.Name = "alphaTBox";
            this.alphaTBox.ReadOnly = true;
            this.alphaTBox.Size = new System.Drawing.Size(32, 23);
            this.alphaTBox.TabIndex = 16;
            this.alphaTBox.Text = "150";
            // 
            // lumiTBox
            // 
            this.lumiTBox.Location = new System.Drawing.Point(269, 82);
            this.lumiTBox.Name = "lumiTBox";
            this.lumiTBox.ReadOnly = true;
            this.lumiTBox.Size = new System.Drawing.Size(32, 23);
            this.lumiTBox.TabIndex = 22;
            this.lumiTBox.Text = "0";
            // 
            // lumiBar
            // 
            this.lumiBar.Location = new System.Drawing.Point(157, 106);
            this.lumiBar.Maximum = 50;
            this.lumiBar.Minimum = -50;
            this.lumiBar.Name = "lumiBar";
            this.lumiBar.Size = new System.Drawing.Size(152, 45);
            this.lumiBar.TabIndex = 21;
            this.lumiBar.TickFrequency = 10;
            this.lumiBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
            this.lumiBar.Scroll += new System.EventHandler(this.lumiBar_Scroll);
            // 
            // lumiLbl
            // 
            this.lumiLbl.Location = new System.Drawing.Point(157, 82);
            this.lumiLbl.Name = "lumiLbl";
            this.lumiLbl.Size = new System.Drawing.Size(80, 16);
            this.lumiLbl.TabIndex = 20;
            this.lumiLbl.Text = "Luminosité";
            // 
            // GradMapPrevForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(466, 232);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lumiTBox,
            this.lumiBar,
            this.lumiLbl,
            this.alphaTBox,
            this.alphaBar,
            this.alphaLbl,
            this.vPicBox,
            this.hPicBox,
            this.fondPicBox,
            this.colorLbl,
            this.vLbl,
            this.hLbl,
            this.picBox,
            this.fondLbl,
            this.levelTBox,
            this.levelBar,
            this.label1,
            this.compoLbl,
            this.compoCombo});
            this.Name = "GradMapPrevForm";
            this.Text = "GradMapForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.GradMapPrevForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.levelBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lumiBar)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        protected void launchFilter(){
            Cursor.Current = Cursors.WaitCursor;
            FiltreGradMap gradMap = new FiltreGradMap(compo,level,lumi,alpha, fondColDlg.Color,hColDlg.Color,vColDlg.Color);
            this.filtre= gradMap;
            // The result is stored in courante, so the selection overlay below and any later
            // display work on the filtered image.
            this.courante = doFilter(gradMap,imageColors,originale.Width,originale.Height,false);
            showImage(courante);
                // With a selection active, the parent gets the filtered image with the selection
                // drawn over it.
                if(GfxMainForm.SelectionOn){
                        parent.showImage(drawSelection(this.courante));
                }else{
                        parent.showImage(this.courante);
                }
            Cursor.Current = Cursors.Default;
        }
        private void GradMapPrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FiltreGradMap.CleanAllUp();// libere les tableaux de integral jusqu'à la prochaine application d'un Gradmap
        }

        private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The index maps to the order of the combo items. For example, index 3 selects
            // "Saturation".
            this.compo= this.compoCombo.SelectedIndex;
            launchFilter();
        }

        /// <summary>
        /// This handler is shared by all three sliders, so the filter runs once per release instead
        /// of on every Scroll tick.
        /// </summary>
        private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            launchFilter();
        }

        private void levelBar_Scroll(object sender, System.EventArgs e)
        {
            this.level = levelBar.Value;
            this.levelTBox.Text  = "" + level;
        }

        private void lumiBar_Scroll(object sender, System.EventArgs e)
        {
            this.lumi = lumiBar.Value;
            this.lumiTBox.Text = "" + lumi;
        }

        private void fondPicbox_Click(object sender, System.EventArgs e)
        {
            // If the dialog is cancelled, the swatch, the stored color and the preview stay
            // unchanged.
            if(fondColDlg.ShowDialog()==DialogResult.OK){
                fondPicBox.BackColor = fondColDlg.Color;
                launchFilter();
            }
        }

        private void hPicBox_Click(object sender, System.EventArgs e)
        {
            if(hColDlg.ShowDialog()==DialogResult.OK){
                hPicBox.BackColor = hColDlg.Color;
                launchFilter();
            }
        }

        private void vPicBox_Click(object sender, System.EventArgs e)
        {
            if(vColDlg.ShowDialog()==DialogResult.OK){
                vPicBox.BackColor = vColDlg.Color;
                launchFilter();
            }
        }

        private void alphaBar_Scroll(object sender, System.EventArgs e)
        {
            this.alpha = alphaBar.Value;
            this.alphaTBox.Text  = "" + alpha;
        }

    }
}
