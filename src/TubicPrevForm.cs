/*
 * Previews a contour-mix filter whose component, threshold, length, inversion and optional
 * background colour come from the form's controls. Each slider only stores its value and mirrors
 * it in a read-only text box while scrolling; releasing a slider, changing the component,
 * unticking the background box or picking a colour calls launchFilter. launchFilter builds a
 * FiltreContourMix from the current fields, runs it over the image and shows the result here and
 * in the parent window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de TubicPrevForm.
	/// </summary>
	public class TubicPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label fondLbl;
		private System.Windows.Forms.CheckBox invertCB;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.TextBox epaisseurTBox;
		private System.Windows.Forms.Label epaisseurLbl;
		private System.Windows.Forms.TextBox seuilTBox;
		private System.Windows.Forms.Label seuilLbl;
		private System.Windows.Forms.CheckBox fondCB;
		private System.Windows.Forms.ComboBox compoCombo;
		private System.Windows.Forms.TrackBar seuilBar;
		private System.Windows.Forms.TrackBar epaisseurBar;
		private System.Windows.Forms.PictureBox fondPicBox;
		private System.Windows.Forms.ColorDialog fColorDialog;
		/// <summary>
		/// Result of the last colour dialog, read right after it closes.
		/// </summary>
		protected System.Windows.Forms.DialogResult dlg;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.TextBox alphaTBox;
		private System.Windows.Forms.Label label3;
		// tools
		protected Color colorFond;
		/// <summary>
		/// Filter settings: component code after the combo mapping, threshold 0 to 255, length 0 to
		/// 255, and alpha 0 to 255 shown in alphaTBox.
		/// </summary>
		protected int compo,seuil,alpha,epaisseur;
		// Conteneur de composants
		private System.ComponentModel.IContainer components = null;

		public TubicPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
			// valeurs du filtre par défaut
			colorFond=Color.Empty;
			// Defaults match the controls' initial state: "Rouge" is index 0, seuilBar and
			// alphaBar start at 150, epaisseurBar at 1.
			compo=0;
			epaisseur=1;
			seuil=150;
			alpha=150;
			// fond désactivé
			fondPicBox.Enabled=false;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.fondLbl = new System.Windows.Forms.Label();
			this.invertCB = new System.Windows.Forms.CheckBox();
			this.compoLbl = new System.Windows.Forms.Label();
			this.epaisseurTBox = new System.Windows.Forms.TextBox();
			this.epaisseurLbl = new System.Windows.Forms.Label();
			this.seuilTBox = new System.Windows.Forms.TextBox();
			this.seuilLbl = new System.Windows.Forms.Label();
			this.fondCB = new System.Windows.Forms.CheckBox();
			this.fColorDialog = new System.Windows.Forms.ColorDialog();
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.seuilBar = new System.Windows.Forms.TrackBar();
			this.epaisseurBar = new System.Windows.Forms.TrackBar();
			this.fondPicBox = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.alphaTBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.epaisseurBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// fondLbl
			// 
			this.fondLbl.Location = new System.Drawing.Point(344, 8);
			this.fondLbl.Name = "fondLbl";
			this.fondLbl.Size = new System.Drawing.Size(88, 16);
			this.fondLbl.TabIndex = 51;
			this.fondLbl.Text = "Règlage du fond";
			this.fondLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// invertCB
			// 
			this.invertCB.Location = new System.Drawing.Point(152, 112);
			this.invertCB.Name = "invertCB";
			this.invertCB.Size = new System.Drawing.Size(112, 21);
			this.invertCB.TabIndex = 50;
			this.invertCB.Text = "Inverser le seuil";
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(320, 152);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(152, 16);
			this.compoLbl.TabIndex = 43;
			this.compoLbl.Text = "Filtrer selon la composante";
			// 
			// epaisseurTBox
			// 
			this.epaisseurTBox.Location = new System.Drawing.Point(256, 160);
			this.epaisseurTBox.Name = "epaisseurTBox";
			this.epaisseurTBox.ReadOnly = true;
			this.epaisseurTBox.Size = new System.Drawing.Size(41, 23);
			this.epaisseurTBox.TabIndex = 42;
			this.epaisseurTBox.Text = "1";
			// 
			// epaisseurLbl
			// 
			this.epaisseurLbl.Location = new System.Drawing.Point(152, 160);
			this.epaisseurLbl.Name = "epaisseurLbl";
			this.epaisseurLbl.Size = new System.Drawing.Size(56, 24);
			this.epaisseurLbl.TabIndex = 41;
			this.epaisseurLbl.Text = "Longueur";
			this.epaisseurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// seuilTBox
			// 
			this.seuilTBox.Location = new System.Drawing.Point(256, 40);
			this.seuilTBox.Name = "seuilTBox";
			this.seuilTBox.ReadOnly = true;
			this.seuilTBox.Size = new System.Drawing.Size(41, 23);
			this.seuilTBox.TabIndex = 38;
			this.seuilTBox.Text = "150";
			// 
			// seuilLbl
			// 
			this.seuilLbl.Location = new System.Drawing.Point(152, 40);
			this.seuilLbl.Name = "seuilLbl";
			this.seuilLbl.Size = new System.Drawing.Size(40, 24);
			this.seuilLbl.TabIndex = 37;
			this.seuilLbl.Text = "Seuil :";
			this.seuilLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// fondCB
			// 
			this.fondCB.Location = new System.Drawing.Point(320, 40);
			this.fondCB.Name = "fondCB";
			this.fondCB.Size = new System.Drawing.Size(16, 16);
			this.fondCB.TabIndex = 52;
			this.fondCB.CheckedChanged += new System.EventHandler(this.fondCB_CheckedChanged);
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
			this.compoCombo.Location = new System.Drawing.Point(328, 168);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.TabIndex = 53;
			this.compoCombo.Text = "Rouge";
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// seuilBar
			// 
			this.seuilBar.Location = new System.Drawing.Point(144, 64);
			this.seuilBar.Maximum = 255;
			this.seuilBar.Name = "seuilBar";
			this.seuilBar.Size = new System.Drawing.Size(152, 45);
			this.seuilBar.TabIndex = 54;
			this.seuilBar.TickFrequency = 20;
			this.seuilBar.Value = 150;
			this.seuilBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.seuilBar.Scroll += new System.EventHandler(this.seuilBar_Scroll);
			// 
			// epaisseurBar
			// 
			this.epaisseurBar.Location = new System.Drawing.Point(144, 184);
			this.epaisseurBar.Maximum = 255;
			this.epaisseurBar.Name = "epaisseurBar";
			this.epaisseurBar.Size = new System.Drawing.Size(152, 45);
			this.epaisseurBar.TabIndex = 55;
			this.epaisseurBar.TickFrequency = 20;
			this.epaisseurBar.Value = 1;
			this.epaisseurBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.epaisseurBar.Scroll += new System.EventHandler(this.epaisseurBar_Scroll);
			// 
			// fondPicBox
			// 
			this.fondPicBox.BackColor = System.Drawing.Color.Black;
			this.fondPicBox.Location = new System.Drawing.Point(440, 40);
			this.fondPicBox.Name = "fondPicBox";
			this.fondPicBox.Size = new System.Drawing.Size(16, 16);
			this.fondPicBox.TabIndex = 56;
			this.fondPicBox.TabStop = false;
			this.fondPicBox.Click += new System.EventHandler(this.fondPicBox_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(336, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 57;
			this.label1.Text = "Couleur uniforme";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(328, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 24);
			this.label2.TabIndex = 58;
			this.label2.Text = "Transparence";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(320, 96);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(136, 45);
			this.alphaBar.TabIndex = 59;
			this.alphaBar.TickFrequency = 15;
			this.alphaBar.Value = 150;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// alphaTBox
			// 
			this.alphaTBox.Location = new System.Drawing.Point(408, 72);
			this.alphaTBox.Name = "alphaTBox";
			this.alphaTBox.ReadOnly = true;
			this.alphaTBox.Size = new System.Drawing.Size(41, 23);
			this.alphaTBox.TabIndex = 60;
			this.alphaTBox.Text = "150";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(176, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 61;
			this.label3.Text = "Règlage de l\'effet";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TubicPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.alphaTBox);
			this.Controls.Add(this.alphaBar);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.fondPicBox);
			this.Controls.Add(this.epaisseurBar);
			this.Controls.Add(this.seuilBar);
			this.Controls.Add(this.compoCombo);
			this.Controls.Add(this.fondCB);
			this.Controls.Add(this.fondLbl);
			this.Controls.Add(this.invertCB);
			this.Controls.Add(this.compoLbl);
			this.Controls.Add(this.epaisseurTBox);
			this.Controls.Add(this.epaisseurLbl);
			this.Controls.Add(this.seuilTBox);
			this.Controls.Add(this.seuilLbl);
			this.Controls.Add(this.picBox);
			this.Name = "TubicPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.seuilBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.epaisseurBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Approximation pour le filtre de contours,dilatation et mixage
		/*////////////////////////////////////////////
		 * Méthode: fillFilterParams		      *
		 * Objet: Fonction non applicable ici; Les*
		 * seuils des filtres tonemap sont calculés* 
		 *       différemment du tons fonces ici    *
		 *////////////////////////////////////////////
		public override void fillFilterParams()
		{
		}
		#endregion
		/*////////////////////////////////////////////
		 * Méthode: launchFilter				      *
		 * Objet: Appliquer le filtre de contours	  *
		 *////////////////////////////////////////////
		protected void launchFilter()
		{
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
			// colorFond is the picked background while the box is ticked, Color.Empty otherwise;
			// alpha never reaches the filter.
			FiltreContourMix filtrecontour = new FiltreContourMix(compo,seuil,epaisseur,invertCB.Checked,colorFond);
			filtre=filtrecontour;
			//apply the filter for the preview form.
			if(epaisseur<=20)
				courante=doFilter(filtrecontour,imageColors,originale.Width,originale.Height,false);
			else
				courante=doFilter(filtrecontour,imageColors,originale.Width,originale.Height,true);
			showImage(courante);
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);

			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;

		}

		//fond activé - désactivé
		private void fondCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ticking only enables the swatch and the filter reruns when a colour is picked;
			// unticking drops the colour back to Color.Empty and reruns at once.
			if(fondCB.Checked)
				fondPicBox.Enabled=true;
			else
			{
				fondPicBox.Enabled=false;
				colorFond=Color.Empty;
				launchFilter();
			}
		}

		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Combo indexes map to filter codes as 0, 1, 2 unchanged, 3 to 4, 4 to 5, 5 to 3 and 6
			// unchanged; for example "Teinte" (5) is sent as 3.
			compo = compoCombo.SelectedIndex;
			// approximation du choix pour les index 3 4 5
			if(compo==3 || compo==4)
			{
				compo++;
			}
			else if(compo==5)
			{
				compo=3;
			}
			launchFilter();
		}

		private void seuilBar_Scroll(object sender, System.EventArgs e)
		{
			seuil=seuilBar.Value;
			// The filter runs on mouse release, not here.
			seuilTBox.Text=""+seuil;
		}

		private void epaisseurBar_Scroll(object sender, System.EventArgs e)
		{
			epaisseur=epaisseurBar.Value;
			epaisseurTBox.Text=""+epaisseur;
		}

		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Shared by seuilBar, epaisseurBar and alphaBar.
			launchFilter();
		}

		private void fondPicBox_Click(object sender, System.EventArgs e)
		{
			// The picked colour becomes the background and the filter is rerun.
			dlg = fColorDialog.ShowDialog();
			// Cancelling keeps the previous colour and does not rerun the filter.
			if(dlg==DialogResult.OK)
			{
				// The swatch shows the chosen colour.
				fondPicBox.BackColor = fColorDialog.Color;
				colorFond = fColorDialog.Color;
				launchFilter();
			}
		}

		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			alpha=alphaBar.Value;
			// Only the value and its text box change.
			alphaTBox.Text=""+alpha;	
		}
	}
}
