/*
 * Edge-detection preview. Three sliders, a component list, three checkboxes and three color
 * swatches set the fields that launchFilter turns into a FiltreSobel, which it runs on imageColors
 * and shows here and in the parent. While a slider is dragged, only its field and read-only box
 * change; the filter runs on mouse release and on each checkbox or component change.
 * fillFilterParams packs the same settings into a SobelFilterParams.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	public class ContourPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.TextBox epaisseurTBox;
		private System.Windows.Forms.TextBox seuilTBox;

		private System.Windows.Forms.Label epaisseurLbl;
		private System.Windows.Forms.Label seuilLbl;

		private System.Windows.Forms.PictureBox fondPicBox;
		private System.Windows.Forms.PictureBox vPicBox;
		private System.Windows.Forms.PictureBox hPicBox;

		private System.Windows.Forms.ColorDialog fColorDialog;
		private System.Windows.Forms.ColorDialog vColorDialog;
		private System.Windows.Forms.ColorDialog hColorDialog;

		protected DialogResult dlg;

		private System.Windows.Forms.TrackBar seuilBar;
		private System.Windows.Forms.TrackBar epaisseurBar;

		private System.Windows.Forms.ComboBox compoCombo;
		private System.Windows.Forms.CheckBox fondCB;
		private System.Windows.Forms.CheckBox hCB;
		private System.Windows.Forms.CheckBox vCB;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.TextBox alphaTBox;
		private System.Windows.Forms.Label alphaLbl;

		/// <summary>
		/// These start at the designer values of their controls: compo 0 is the first list item,
		/// seuil and alpha are 150, and epaisseur is 1.
		/// </summary>
		protected int compo;
		protected int seuil;
		protected int alpha;
		protected int epaisseur;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ContourPrevForm()
		{
			InitializeComponent();
			fColorDialog.Color = Color.Black;
			// These override the dialog colors set by the designer so that each dialog starts at
			// the color its swatch shows: horizontal YellowGreen, vertical ForestGreen.
			hColorDialog.Color = Color.YellowGreen;
			vColorDialog.Color = Color.ForestGreen;
			compo = 0;
			epaisseur = 1;
			seuil = 150;
			alpha = 150;

			fondCB.Checked = false;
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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.compoLbl = new System.Windows.Forms.Label();
			this.epaisseurTBox = new System.Windows.Forms.TextBox();
			this.epaisseurLbl = new System.Windows.Forms.Label();
			this.seuilTBox = new System.Windows.Forms.TextBox();
			this.seuilLbl = new System.Windows.Forms.Label();
			this.fColorDialog = new System.Windows.Forms.ColorDialog();
			this.vColorDialog = new System.Windows.Forms.ColorDialog();
			this.hColorDialog = new System.Windows.Forms.ColorDialog();
			this.fondPicBox = new System.Windows.Forms.PictureBox();
			this.vPicBox = new System.Windows.Forms.PictureBox();
			this.hPicBox = new System.Windows.Forms.PictureBox();
			this.seuilBar = new System.Windows.Forms.TrackBar();
			this.epaisseurBar = new System.Windows.Forms.TrackBar();
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.fondCB = new System.Windows.Forms.CheckBox();
			this.hCB = new System.Windows.Forms.CheckBox();
			this.vCB = new System.Windows.Forms.CheckBox();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.alphaTBox = new System.Windows.Forms.TextBox();
			this.alphaLbl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.epaisseurBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(336, 64);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(104, 21);
			this.compoLbl.TabIndex = 28;
			this.compoLbl.Text = "Composante visée";
			this.compoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// epaisseurTBox
			// 
			this.epaisseurTBox.Location = new System.Drawing.Point(280, 80);
			this.epaisseurTBox.Name = "epaisseurTBox";
			this.epaisseurTBox.ReadOnly = true;
			this.epaisseurTBox.Size = new System.Drawing.Size(32, 23);
			this.epaisseurTBox.TabIndex = 27;
			this.epaisseurTBox.Text = "1";
			// 
			// epaisseurLbl
			// 
			this.epaisseurLbl.Location = new System.Drawing.Point(160, 80);
			this.epaisseurLbl.Name = "epaisseurLbl";
			this.epaisseurLbl.Size = new System.Drawing.Size(120, 24);
			this.epaisseurLbl.TabIndex = 26;
			this.epaisseurLbl.Text = "Epaisseur des traits :";
			this.epaisseurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// seuilTBox
			// 
			this.seuilTBox.Location = new System.Drawing.Point(416, 0);
			this.seuilTBox.Name = "seuilTBox";
			this.seuilTBox.ReadOnly = true;
			this.seuilTBox.Size = new System.Drawing.Size(41, 23);
			this.seuilTBox.TabIndex = 20;
			this.seuilTBox.Text = "150";
			// 
			// seuilLbl
			// 
			this.seuilLbl.Location = new System.Drawing.Point(160, 0);
			this.seuilLbl.Name = "seuilLbl";
			this.seuilLbl.Size = new System.Drawing.Size(40, 24);
			this.seuilLbl.TabIndex = 19;
			this.seuilLbl.Text = "Seuil :";
			this.seuilLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// vColorDialog
			// 
			this.vColorDialog.Color = System.Drawing.Color.YellowGreen;
			// 
			// hColorDialog
			// 
			this.hColorDialog.Color = System.Drawing.Color.ForestGreen;
			// 
			// fondPicBox
			// 
			this.fondPicBox.BackColor = System.Drawing.Color.Black;
			this.fondPicBox.Location = new System.Drawing.Point(440, 128);
			this.fondPicBox.Name = "fondPicBox";
			this.fondPicBox.Size = new System.Drawing.Size(16, 16);
			this.fondPicBox.TabIndex = 40;
			this.fondPicBox.TabStop = false;
			this.fondPicBox.Click += new System.EventHandler(this.fondPicBox_Click);
			// 
			// vPicBox
			// 
			this.vPicBox.BackColor = System.Drawing.Color.ForestGreen;
			this.vPicBox.Location = new System.Drawing.Point(440, 176);
			this.vPicBox.Name = "vPicBox";
			this.vPicBox.Size = new System.Drawing.Size(16, 16);
			this.vPicBox.TabIndex = 41;
			this.vPicBox.TabStop = false;
			this.vPicBox.Click += new System.EventHandler(this.vPicBox_Click);
			// 
			// hPicBox
			// 
			this.hPicBox.BackColor = System.Drawing.Color.YellowGreen;
			this.hPicBox.Location = new System.Drawing.Point(440, 152);
			this.hPicBox.Name = "hPicBox";
			this.hPicBox.Size = new System.Drawing.Size(16, 16);
			this.hPicBox.TabIndex = 42;
			this.hPicBox.TabStop = false;
			this.hPicBox.Click += new System.EventHandler(this.hPicBox_Click);
			// 
			// seuilBar
			// 
			this.seuilBar.Location = new System.Drawing.Point(152, 24);
			this.seuilBar.Maximum = 255;
			this.seuilBar.Name = "seuilBar";
			this.seuilBar.Size = new System.Drawing.Size(312, 45);
			this.seuilBar.TabIndex = 43;
			this.seuilBar.TickFrequency = 10;
			this.seuilBar.Value = 150;
			this.seuilBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.seuilBar.Scroll += new System.EventHandler(this.seuilBar_Scroll);
			// 
			// epaisseurBar
			// 
			this.epaisseurBar.Location = new System.Drawing.Point(152, 104);
			this.epaisseurBar.Maximum = 20;
			this.epaisseurBar.Minimum = 1;
			this.epaisseurBar.Name = "epaisseurBar";
			this.epaisseurBar.Size = new System.Drawing.Size(168, 45);
			this.epaisseurBar.TabIndex = 44;
			this.epaisseurBar.Value = 1;
			this.epaisseurBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.epaisseurBar.Scroll += new System.EventHandler(this.epaisseurBar_Scroll);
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
			this.compoCombo.Location = new System.Drawing.Point(336, 88);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.Size = new System.Drawing.Size(120, 23);
			this.compoCombo.TabIndex = 45;
			this.compoCombo.Text = "Rouge";
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// fondCB
			// 
			this.fondCB.Location = new System.Drawing.Point(336, 120);
			this.fondCB.Name = "fondCB";
			this.fondCB.Size = new System.Drawing.Size(104, 32);
			this.fondCB.TabIndex = 2;
			this.fondCB.Text = "Fond uniforme";
			this.fondCB.CheckedChanged += new System.EventHandler(this.fondCB_CheckedChanged);
			// 
			// hCB
			// 
			this.hCB.Location = new System.Drawing.Point(336, 152);
			this.hCB.Name = "hCB";
			this.hCB.Size = new System.Drawing.Size(88, 24);
			this.hCB.TabIndex = 46;
			this.hCB.Text = "Horizontale";
			this.hCB.CheckedChanged += new System.EventHandler(this.hCB_CheckedChanged);
			// 
			// vCB
			// 
			this.vCB.Location = new System.Drawing.Point(336, 176);
			this.vCB.Name = "vCB";
			this.vCB.Size = new System.Drawing.Size(80, 24);
			this.vCB.TabIndex = 47;
			this.vCB.Text = "Verticale";
			this.vCB.CheckedChanged += new System.EventHandler(this.vCB_CheckedChanged);
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(152, 168);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(168, 45);
			this.alphaBar.TabIndex = 50;
			this.alphaBar.TickFrequency = 15;
			this.alphaBar.Value = 150;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// alphaTBox
			// 
			this.alphaTBox.Location = new System.Drawing.Point(280, 144);
			this.alphaTBox.Name = "alphaTBox";
			this.alphaTBox.ReadOnly = true;
			this.alphaTBox.Size = new System.Drawing.Size(32, 23);
			this.alphaTBox.TabIndex = 49;
			this.alphaTBox.Text = "150";
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(160, 144);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(120, 24);
			this.alphaLbl.TabIndex = 48;
			this.alphaLbl.Text = "Opacité des couleurs";
			this.alphaLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ContourPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.alphaBar,
																																	this.alphaTBox,
																																	this.alphaLbl,
																																	this.vCB,
																																	this.hCB,
																																	this.fondCB,
																																	this.compoCombo,
																																	this.epaisseurBar,
																																	this.seuilBar,
																																	this.picBox,
																																	this.hPicBox,
																																	this.vPicBox,
																																	this.fondPicBox,
																																	this.compoLbl,
																																	this.epaisseurTBox,
																																	this.epaisseurLbl,
																																	this.seuilTBox,
																																	this.seuilLbl});
			this.Name = "ContourPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.epaisseurBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);

		}

		public override void fillFilterParams()
		{
			// Colors go in background, horizontal, vertical order, the same order launchFilter
			// uses.
			paramsFiltre = new SobelFilterParams("Filtre contour", compo, 0, 
				epaisseur, seuil, 
				new Color[]{fColorDialog.Color, hColorDialog.Color, vColorDialog.Color});
			paramsFiltre.fillInfoValues();
		}

		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			// The bool array and the Color array share one order (background, horizontal,
			// vertical), so index i of each describes the same layer.
			FiltreSobel trans = new FiltreSobel(3, seuil, compo, epaisseur, alpha, 
				new bool[]{fondCB.Checked, hCB.Checked, vCB.Checked},
				new Color[]{fColorDialog.Color, hColorDialog.Color, vColorDialog.Color});
			filtre = trans;
			// Thickness sets the last argument of doFilter: 1 to 5 passes false, and 6 to 20
			// passes true (for example, 6 passes true).
			if (epaisseur <=5)
				courante = doFilter(trans, imageColors, originale.Width, originale.Height, false);
			else 
				courante = doFilter(trans, imageColors, originale.Width, originale.Height, true);
			this.showImage(courante);
			// With a selection active, only the parent's copy gets the selection drawn over it;
			// this form shows the plain result.
			if (GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			Cursor.Current = Cursors.Default;
		}
		#endregion

		private void fondCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void hCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void vCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			alpha = alphaBar.Value;
			alphaTBox.Text = ""+alpha;
		}

		/// <summary>
		/// Cancelling the dialog leaves the swatch as it was. Picking a color updates only the
		/// swatch, and the preview uses it on the next launchFilter.
		/// </summary>
		private void fondPicBox_Click(object sender, System.EventArgs e)
		{
			dlg = fColorDialog.ShowDialog();
			if (dlg == DialogResult.OK)
			{
				fondPicBox.BackColor = fColorDialog.Color;
			}
		}

		private void vPicBox_Click(object sender, System.EventArgs e)
		{
			dlg = vColorDialog.ShowDialog();
			if (dlg == DialogResult.OK)
			{
				vPicBox.BackColor = vColorDialog.Color;
			}
		}

		private void hPicBox_Click(object sender, System.EventArgs e)
		{
			dlg = hColorDialog.ShowDialog();
			if (dlg == DialogResult.OK)
			{
				hPicBox.BackColor = hColorDialog.Color;
			}
		}

		private void seuilBar_Scroll(object sender, System.EventArgs e)
		{
			seuil = seuilBar.Value;
			seuilTBox.Text = ""+seuil;
		}

		private void epaisseurBar_Scroll(object sender, System.EventArgs e)
		{
			epaisseur = epaisseurBar.Value;
			epaisseurTBox.Text = ""+epaisseur;
		}

		/// <summary>
		/// All three sliders share this handler. The filter reads seuil, epaisseur and alpha, which
		/// their Scroll handlers have already stored.
		/// </summary>
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index follows the list order, from 0 for Rouge to 6 for Intensité.
			compo = compoCombo.SelectedIndex;
			launchFilter();
		}		
	}
}
