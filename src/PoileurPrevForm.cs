/*
 * A preview dialog for a stroke filter (FiltreTrait), with sliders for length, density and
 * opacity, a zone combo and a check box. Dragging a slider only updates its field and read-only
 * text box. The filter runs in launchFilter, which is called when the mouse is released on any
 * slider or when the zone selection changes. Closing the form clears FiltreTrait's shared static
 * gradient data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de PoileurPrevForm.
	/// </summary>
	public class PoileurPrevForm : Gfx2.GfxPreviewForm
	{
		private System.Windows.Forms.TrackBar longueurBar;
		private System.Windows.Forms.TextBox longueurTBox;
		private System.Windows.Forms.Label longueurLbl;
		private System.Windows.Forms.Label seuilLbl;
		private System.Windows.Forms.TextBox seuilTBox;
		private System.Windows.Forms.TrackBar seuilBar;
		private System.Windows.Forms.ComboBox zonesCombo;
		private System.Windows.Forms.CheckBox anarcoCB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label alphaLbl;
		private System.Windows.Forms.TextBox alphaTBox;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// These filter parameters mirror the controls. The constructor sets them to the designer's
		/// starting values: length 5, density 5, opacity 150 and zone index 0.
		/// </summary>
		protected float longueur;
		protected int seuil;
		protected int alpha;
		protected int zone;

		private System.ComponentModel.IContainer components = null;

		public PoileurPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			
			longueur = 5;
			seuil = 5;
			alpha = 150;
			// Zone 0 is the first combo entry, "Zones uniformes", the same entry the combo shows
			// as its starting text.
			zone = 0; // zones uniformes
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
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
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.longueurBar = new System.Windows.Forms.TrackBar();
			this.longueurTBox = new System.Windows.Forms.TextBox();
			this.longueurLbl = new System.Windows.Forms.Label();
			this.seuilLbl = new System.Windows.Forms.Label();
			this.seuilTBox = new System.Windows.Forms.TextBox();
			this.seuilBar = new System.Windows.Forms.TrackBar();
			this.zonesCombo = new System.Windows.Forms.ComboBox();
			this.anarcoCB = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.alphaLbl = new System.Windows.Forms.Label();
			this.alphaTBox = new System.Windows.Forms.TextBox();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.longueurBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// longueurBar
			// 
			this.longueurBar.Location = new System.Drawing.Point(160, 32);
			this.longueurBar.Maximum = 15;
			this.longueurBar.Minimum = 1;
			this.longueurBar.Name = "longueurBar";
			this.longueurBar.Size = new System.Drawing.Size(152, 45);
			this.longueurBar.TabIndex = 2;
			this.longueurBar.Value = 5;
			this.longueurBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.longueurBar.Scroll += new System.EventHandler(this.longueurBar_Scroll);
			// 
			// longueurTBox
			// 
			this.longueurTBox.Location = new System.Drawing.Point(264, 8);
			this.longueurTBox.Name = "longueurTBox";
			this.longueurTBox.ReadOnly = true;
			this.longueurTBox.Size = new System.Drawing.Size(32, 23);
			this.longueurTBox.TabIndex = 3;
			this.longueurTBox.Text = "5";
			// 
			// longueurLbl
			// 
			this.longueurLbl.Location = new System.Drawing.Point(168, 8);
			this.longueurLbl.Name = "longueurLbl";
			this.longueurLbl.Size = new System.Drawing.Size(56, 16);
			this.longueurLbl.TabIndex = 4;
			this.longueurLbl.Text = "Longueur";
			this.longueurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// seuilLbl
			// 
			this.seuilLbl.Location = new System.Drawing.Point(168, 80);
			this.seuilLbl.Name = "seuilLbl";
			this.seuilLbl.Size = new System.Drawing.Size(48, 16);
			this.seuilLbl.TabIndex = 8;
			this.seuilLbl.Text = "Densité";
			this.seuilLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// seuilTBox
			// 
			this.seuilTBox.Location = new System.Drawing.Point(264, 80);
			this.seuilTBox.Name = "seuilTBox";
			this.seuilTBox.ReadOnly = true;
			this.seuilTBox.Size = new System.Drawing.Size(32, 23);
			this.seuilTBox.TabIndex = 7;
			this.seuilTBox.Text = "5";
			// 
			// seuilBar
			// 
			this.seuilBar.Location = new System.Drawing.Point(160, 104);
			this.seuilBar.Name = "seuilBar";
			this.seuilBar.Size = new System.Drawing.Size(152, 45);
			this.seuilBar.TabIndex = 6;
			this.seuilBar.Value = 5;
			this.seuilBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.seuilBar.Scroll += new System.EventHandler(this.seuilBar_Scroll);
			// 
			// zonesCombo
			// 
			this.zonesCombo.Items.AddRange(new object[] {
															"Zones uniformes",
															"Zones variées",
															"Toutes les zones"});
			this.zonesCombo.Location = new System.Drawing.Point(336, 144);
			this.zonesCombo.Name = "zonesCombo";
			this.zonesCombo.Size = new System.Drawing.Size(128, 23);
			this.zonesCombo.TabIndex = 9;
			this.zonesCombo.Text = "Zones uniformes";
			this.zonesCombo.SelectedIndexChanged += new System.EventHandler(this.zonesCombo_SelectedIndexChanged);
			// 
			// anarcoCB
			// 
			this.anarcoCB.Location = new System.Drawing.Point(360, 72);
			this.anarcoCB.Name = "anarcoCB";
			this.anarcoCB.Size = new System.Drawing.Size(88, 24);
			this.anarcoCB.TabIndex = 10;
			this.anarcoCB.Text = "anarco poils";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(328, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 11;
			this.label1.Text = "Zone à traiter";
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(168, 152);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(48, 16);
			this.alphaLbl.TabIndex = 14;
			this.alphaLbl.Text = "Opacité";
			this.alphaLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// alphaTBox
			// 
			this.alphaTBox.Location = new System.Drawing.Point(264, 152);
			this.alphaTBox.Name = "alphaTBox";
			this.alphaTBox.ReadOnly = true;
			this.alphaTBox.Size = new System.Drawing.Size(32, 23);
			this.alphaTBox.TabIndex = 13;
			this.alphaTBox.Text = "150";
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(160, 176);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(152, 45);
			this.alphaBar.TabIndex = 12;
			this.alphaBar.TickFrequency = 15;
			this.alphaBar.Value = 150;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(328, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "Option de disposition";
			// 
			// PoileurPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label2,
																		  this.alphaLbl,
																		  this.alphaTBox,
																		  this.alphaBar,
																		  this.label1,
																		  this.anarcoCB,
																		  this.zonesCombo,
																		  this.seuilLbl,
																		  this.seuilTBox,
																		  this.seuilBar,
																		  this.picBox,
																		  this.longueurLbl,
																		  this.longueurTBox,
																		  this.longueurBar});
			this.Name = "PoileurPrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PoileurPrevForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.longueurBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds a new FiltreTrait from the current fields and the check box state, keeps it in
		/// filtre, and filters the full original image. The result is shown in this preview and in
		/// the parent window, with the selection drawn over it when selection mode is on.
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltreTrait f = new FiltreTrait(this.longueur, this.seuil, this.zone, alpha, this.anarcoCB.Checked);
			this.filtre = f;
			this.courante = this.doFilter(f, this.imageColors, this.originale.Width, originale.Height, true);
			this.showImage(courante);
			if (Gfx2.GfxMainForm.SelectionOn)
			{
				this.parent.showImage(drawSelection(courante));
			}
			else
			{
				this.parent.showImage(courante);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// The slider range is 1 to 15, so the length never reaches zero.
		/// </summary>
		private void longueurBar_Scroll(object sender, System.EventArgs e)
		{
			this.longueur = this.longueurBar.Value;
			this.longueurTBox.Text = "" + this.longueur;
		}

		/// <summary>
		/// All three sliders share this handler, so the costly filtering runs once when the mouse
		/// is released rather than on every scroll step.
		/// </summary>
		protected void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		protected void PoileurPrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This data is static on FiltreTrait, so it has to be cleared when the form closes.
			FiltreTrait.cleanGradInfo();
		}

		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			alpha = alphaBar.Value;
			alphaTBox.Text = "" + alpha;
		}

		/// <summary>
		/// The slider keeps the TrackBar default range of 0 to 10.
		/// </summary>
		private void seuilBar_Scroll(object sender, System.EventArgs e)
		{
			this.seuil = this.seuilBar.Value;
			this.seuilTBox.Text = "" + this.seuil;
		}

		/// <summary>
		/// The combo index maps straight to the zone code: 0, 1 or 2 in list order.
		/// </summary>
		private void zonesCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.zone = this.zonesCombo.SelectedIndex;
			this.launchFilter();
		}

	}
}
