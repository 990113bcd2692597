/*
 * Builds a preview dialog for a skeleton filter, with a threshold from 0 to 255, an inversion
 * flag, a colour component, a stroke length from 1 to 200, and one colour and on/off flag each for
 * the horizontal and vertical directions. The scroll bars and dialogs only update fields. The
 * filter itself runs when a track bar is released or the component changes, through launchFilter.
 * fillFilterParams packages the same fields into a parameter object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de PrevForm.
	/// </summary>
	public class SkeletonPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label skPalierLbl;
		private System.Windows.Forms.TextBox seuilTBox;
		private System.Windows.Forms.CheckBox HCB;
		private System.Windows.Forms.CheckBox VCB;
		private System.Windows.Forms.Label sensLbl;
		private System.Windows.Forms.TextBox epaisseurTBox;
		private System.Windows.Forms.Label epaisseurLbl;
		private System.Windows.Forms.ColorDialog hColorDialog;
		private System.Windows.Forms.ColorDialog vColorDialog;
		private System.Windows.Forms.PictureBox hPicBox;
		private System.Windows.Forms.PictureBox vPicBox;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.CheckBox invertCB;

		protected System.Windows.Forms.DialogResult dlg;

		private System.Windows.Forms.ComboBox compoCombo;
		private System.Windows.Forms.TrackBar seuilBar;
		private System.Windows.Forms.TrackBar epaisseurBar;

		//Variables utilitaires
		protected Color colorH;
		protected Color colorV;
        protected int compo;
		/// <summary>
		/// Holds 1 when invertCB is checked and 0 otherwise; only fillFilterParams reads it, while
		/// launchFilter reads the checkbox directly.
		/// </summary>
		protected int invert;
		protected int seuil;
		protected int epaisseur;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SkeletonPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// These defaults match the initial values set in the designer, so the fields agree
			// with the controls before any user action.
			colorH = Color.YellowGreen;
			colorV = Color.ForestGreen;
			compo = 0;
			epaisseur = 1;
			seuil = 150;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.skPalierLbl = new System.Windows.Forms.Label();
			this.seuilTBox = new System.Windows.Forms.TextBox();
			this.HCB = new System.Windows.Forms.CheckBox();
			this.VCB = new System.Windows.Forms.CheckBox();
			this.hColorDialog = new System.Windows.Forms.ColorDialog();
			this.vColorDialog = new System.Windows.Forms.ColorDialog();
			this.sensLbl = new System.Windows.Forms.Label();
			this.epaisseurTBox = new System.Windows.Forms.TextBox();
			this.epaisseurLbl = new System.Windows.Forms.Label();
			this.compoLbl = new System.Windows.Forms.Label();
			this.invertCB = new System.Windows.Forms.CheckBox();
			this.hPicBox = new System.Windows.Forms.PictureBox();
			this.vPicBox = new System.Windows.Forms.PictureBox();
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.seuilBar = new System.Windows.Forms.TrackBar();
			this.epaisseurBar = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.epaisseurBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// skPalierLbl
			// 
			this.skPalierLbl.Location = new System.Drawing.Point(152, 8);
			this.skPalierLbl.Name = "skPalierLbl";
			this.skPalierLbl.Size = new System.Drawing.Size(32, 24);
			this.skPalierLbl.TabIndex = 2;
			this.skPalierLbl.Text = "Seuil :";
			this.skPalierLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// seuilTBox
			// 
			this.seuilTBox.Location = new System.Drawing.Point(192, 0);
			this.seuilTBox.Name = "seuilTBox";
			this.seuilTBox.ReadOnly = true;
			this.seuilTBox.Size = new System.Drawing.Size(41, 23);
			this.seuilTBox.TabIndex = 3;
			this.seuilTBox.Text = "150";
			// 
			// HCB
			// 
			this.HCB.Location = new System.Drawing.Point(336, 72);
			this.HCB.Name = "HCB";
			this.HCB.Size = new System.Drawing.Size(80, 32);
			this.HCB.TabIndex = 4;
			this.HCB.Text = "Horizontal";
			// 
			// VCB
			// 
			this.VCB.Location = new System.Drawing.Point(336, 96);
			this.VCB.Name = "VCB";
			this.VCB.Size = new System.Drawing.Size(80, 31);
			this.VCB.TabIndex = 5;
			this.VCB.Text = "Vertical";
			// 
			// hColorDialog
			// 
			this.hColorDialog.Color = System.Drawing.Color.YellowGreen;
			// 
			// vColorDialog
			// 
			this.vColorDialog.Color = System.Drawing.Color.ForestGreen;
			// 
			// sensLbl
			// 
			this.sensLbl.Location = new System.Drawing.Point(328, 32);
			this.sensLbl.Name = "sensLbl";
			this.sensLbl.Size = new System.Drawing.Size(112, 32);
			this.sensLbl.TabIndex = 8;
			this.sensLbl.Text = "Couleurs assoiciées aux directions :";
			this.sensLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// epaisseurTBox
			// 
			this.epaisseurTBox.Location = new System.Drawing.Point(208, 64);
			this.epaisseurTBox.Name = "epaisseurTBox";
			this.epaisseurTBox.ReadOnly = true;
			this.epaisseurTBox.Size = new System.Drawing.Size(41, 23);
			this.epaisseurTBox.TabIndex = 10;
			this.epaisseurTBox.Text = "1";
			// 
			// epaisseurLbl
			// 
			this.epaisseurLbl.Location = new System.Drawing.Point(200, 40);
			this.epaisseurLbl.Name = "epaisseurLbl";
			this.epaisseurLbl.Size = new System.Drawing.Size(112, 16);
			this.epaisseurLbl.TabIndex = 9;
			this.epaisseurLbl.Text = "Longueur des traits :";
			this.epaisseurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(320, 136);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(152, 21);
			this.compoLbl.TabIndex = 11;
			this.compoLbl.Text = "Filtrer selon la composante:";
			// 
			// invertCB
			// 
			this.invertCB.Location = new System.Drawing.Point(248, 0);
			this.invertCB.Name = "invertCB";
			this.invertCB.Size = new System.Drawing.Size(112, 21);
			this.invertCB.TabIndex = 18;
			this.invertCB.Text = "Inverser le seuil";
			this.invertCB.CheckedChanged += new System.EventHandler(this.invertCB_CheckedChanged);
			// 
			// hPicBox
			// 
			this.hPicBox.BackColor = System.Drawing.Color.YellowGreen;
			this.hPicBox.Location = new System.Drawing.Point(424, 80);
			this.hPicBox.Name = "hPicBox";
			this.hPicBox.Size = new System.Drawing.Size(16, 16);
			this.hPicBox.TabIndex = 19;
			this.hPicBox.TabStop = false;
			this.hPicBox.Click += new System.EventHandler(this.hPicBox_Click);
			// 
			// vPicBox
			// 
			this.vPicBox.BackColor = System.Drawing.Color.ForestGreen;
			this.vPicBox.Location = new System.Drawing.Point(424, 104);
			this.vPicBox.Name = "vPicBox";
			this.vPicBox.Size = new System.Drawing.Size(16, 16);
			this.vPicBox.TabIndex = 20;
			this.vPicBox.TabStop = false;
			this.vPicBox.Click += new System.EventHandler(this.vPicBox_Click);
			// 
			// compoCombo
			// 
			this.compoCombo.Items.AddRange(new object[] {
                                                            "Rouge",
                                                            "Verte",
                                                            "Bleue",
                                                            "Saturation",
                                                            "Brillance",
                                                            "Teinte"});
			this.compoCombo.Location = new System.Drawing.Point(328, 160);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.TabIndex = 21;
			this.compoCombo.Text = "Rouge";
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// seuilBar
			// 
			this.seuilBar.Location = new System.Drawing.Point(152, 24);
			this.seuilBar.Maximum = 255;
			this.seuilBar.Name = "seuilBar";
			this.seuilBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.seuilBar.Size = new System.Drawing.Size(45, 192);
			this.seuilBar.TabIndex = 22;
			this.seuilBar.TickFrequency = 15;
			this.seuilBar.Value = 150;
			this.seuilBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.seuilBar.Scroll += new System.EventHandler(this.seuilBar_Scroll);
			// 
			// epaisseurBar
			// 
			this.epaisseurBar.Location = new System.Drawing.Point(256, 64);
			this.epaisseurBar.Maximum = 200;
			this.epaisseurBar.Minimum = 1;
			this.epaisseurBar.Name = "epaisseurBar";
			this.epaisseurBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.epaisseurBar.Size = new System.Drawing.Size(45, 152);
			this.epaisseurBar.TabIndex = 23;
			this.epaisseurBar.TickFrequency = 10;
			this.epaisseurBar.Value = 1;
			this.epaisseurBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.epaisseurBar.Scroll += new System.EventHandler(this.epaisseurBar_Scroll);
			// 
			// SkeletonPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.epaisseurBar,
                                                                          this.seuilBar,
                                                                          this.picBox,
                                                                          this.compoCombo,
                                                                          this.vPicBox,
                                                                          this.hPicBox,
                                                                          this.invertCB,
                                                                          this.compoLbl,
                                                                          this.epaisseurTBox,
                                                                          this.epaisseurLbl,
                                                                          this.sensLbl,
                                                                          this.VCB,
                                                                          this.HCB,
                                                                          this.seuilTBox,
                                                                          this.skPalierLbl});
			this.Name = "SkeletonPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.epaisseurBar)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public override void fillFilterParams()
		{
			// Colours and flags are given in horizontal-then-vertical order, and the threshold
			// settings are nested in a PalierFilterParams with an empty name.
			this.paramsFiltre = new SkeletonFilterParams("Filtre Skeleton", this.epaisseur, new Color[2] {colorH, colorV}, HCB.Checked, VCB.Checked,
						new PalierFilterParams("", this.seuil, this.invert, this.compo));
			this.paramsFiltre.fillInfoValues();
		}

		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltreSkeleton filtreSquel;

			// Here the order is vertical-then-horizontal, and each colour still sits in the same
			// position as its flag.
			filtreSquel = new FiltreSkeleton(seuil, invertCB.Checked, compo, epaisseur, new Color[2] {colorV, colorH}, VCB.Checked, HCB.Checked);
			this.filtre = filtreSquel;
			this.courante = doFilter(filtreSquel, imageColors, originale.Width, originale.Height, true);
			showImage(courante);
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Only the field and the text box change while dragging; the filter runs once, on release,
		/// through someBar_MouseUp.
		/// </summary>
		private void seuilBar_Scroll(object sender, System.EventArgs e)
		{
			seuil = seuilBar.Value;
			seuilTBox.Text = "" + seuil;
		}

		private void epaisseurBar_Scroll(object sender, System.EventArgs e)
		{
			epaisseur = epaisseurBar.Value;
			epaisseurTBox.Text = "" + epaisseur;
		}

		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		private void invertCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// No refilter happens here; the new state takes effect at the next launchFilter.
			if(invertCB.Checked)
				invert = 1;
			else
				invert = 0;
		}

		private void hPicBox_Click(object sender, System.EventArgs e)
		{
			// If the dialog is cancelled, the previous colour is kept; an accepted colour also
			// waits for the next launchFilter.
			dlg = hColorDialog.ShowDialog();
			if(dlg == DialogResult.OK)
			{
				hPicBox.BackColor = hColorDialog.Color;
				colorH = hColorDialog.Color;
			}
		}

		private void vPicBox_Click(object sender, System.EventArgs e)
		{
			dlg = vColorDialog.ShowDialog();
			if(dlg == DialogResult.OK)
			{
				vPicBox.BackColor = vColorDialog.Color;
				colorV = vColorDialog.Color;
			}
		}

		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			compo = compoCombo.SelectedIndex;
			launchFilter();
		}
    }
}
