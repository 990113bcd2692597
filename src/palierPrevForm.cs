/*
 * Previews a threshold filter on the current image. One slider sets the threshold and another the
 * alpha, a combo box picks the colour component tested, and two colour pickers choose the colour
 * and an optional uniform background. Settings are kept in fields or read from the controls, and
 * launchFilter builds a FiltrePalier from them, applies it to the inherited image data and sends
 * the result to this preview and to the parent form. Sliders update fields while dragging and
 * refilter only on mouse release.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Formulaire de prévisualisation du filtre de palier
	/// </summary>
	public class palierPrevForm : GfxPreviewForm
	{
		#region Attributs
		private System.Windows.Forms.Label palierLbl;
		private System.Windows.Forms.TextBox palierTBox;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label colorLbl;
		private System.Windows.Forms.CheckBox invertCB;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.ComboBox compoCombo;
		private System.Windows.Forms.TrackBar palierBar;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.Label alphaLbl;
		private System.Windows.Forms.TextBox alphaTBox;
		private System.Windows.Forms.PictureBox colorPicBox;
		/// <summary>
		/// Holds the last result of either colour dialog and is read right after ShowDialog.
		/// </summary>
		protected DialogResult dlg;
		/// <summary>
		/// The threshold, from 0 to 255, taken from palierBar.
		/// </summary>
		protected int seuil;
		/// <summary>
		/// Index into compoCombo, from 0 for Rouge to 6 for Intensité.
		/// </summary>
		protected int compo;
		private System.Windows.Forms.CheckBox fondCB;
		private System.Windows.Forms.PictureBox fondPicBox;
		private System.Windows.Forms.ColorDialog fondColDialog;
		protected int alpha;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Operations
		/// <summary>
		/// Constructeur par défaut
		/// Initialise tous les composants du formulaire
		/// Positionne les valeurs par défaut
		/// </summary>
		public palierPrevForm()
		{
			InitializeComponent();
			colorDialog.AllowFullOpen=true;
			// Black matches the initial BackColor of colorPicBox.
			colorDialog.Color=Color.Black;
			// seuil and alpha start at 100, matching the initial texts of the two read-only boxes.
			seuil=100;
			compo=0;
			alpha=100;
			// The box only displays the threshold; the value itself comes from palierBar.
			palierTBox.ReadOnly=true;
		}

		/// <summary>
		/// Libère les ressources utilisées
		/// </summary>
		/// <param name="disposing">True si géré/ false sinon</param>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Code généré par le Concepteur Windows Form
		/// </summary>
		private void InitializeComponent()
		{
			this.palierLbl = new System.Windows.Forms.Label();
			this.palierTBox = new System.Windows.Forms.TextBox();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.colorLbl = new System.Windows.Forms.Label();
			this.invertCB = new System.Windows.Forms.CheckBox();
			this.compoLbl = new System.Windows.Forms.Label();
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.palierBar = new System.Windows.Forms.TrackBar();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.alphaLbl = new System.Windows.Forms.Label();
			this.alphaTBox = new System.Windows.Forms.TextBox();
			this.colorPicBox = new System.Windows.Forms.PictureBox();
			this.fondCB = new System.Windows.Forms.CheckBox();
			this.fondPicBox = new System.Windows.Forms.PictureBox();
			this.fondColDialog = new System.Windows.Forms.ColorDialog();
			((System.ComponentModel.ISupportInitialize)(this.palierBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// palierLbl
			// 
			this.palierLbl.Location = new System.Drawing.Point(168, 32);
			this.palierLbl.Name = "palierLbl";
			this.palierLbl.Size = new System.Drawing.Size(96, 21);
			this.palierLbl.TabIndex = 2;
			this.palierLbl.Text = "Valeur du palier :";
			// 
			// palierTBox
			// 
			this.palierTBox.AcceptsReturn = true;
			this.palierTBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.palierTBox.Location = new System.Drawing.Point(272, 32);
			this.palierTBox.MaxLength = 3;
			this.palierTBox.Name = "palierTBox";
			this.palierTBox.Size = new System.Drawing.Size(41, 16);
			this.palierTBox.TabIndex = 3;
			this.palierTBox.Text = "100";
			// 
			// colorLbl
			// 
			this.colorLbl.Location = new System.Drawing.Point(336, 32);
			this.colorLbl.Name = "colorLbl";
			this.colorLbl.Size = new System.Drawing.Size(48, 24);
			this.colorLbl.TabIndex = 5;
			this.colorLbl.Text = "Couleur: ";
			this.colorLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// invertCB
			// 
			this.invertCB.Location = new System.Drawing.Point(168, 104);
			this.invertCB.Name = "invertCB";
			this.invertCB.Size = new System.Drawing.Size(120, 24);
			this.invertCB.TabIndex = 6;
			this.invertCB.Text = "  Inverser le seuil";
			this.invertCB.CheckedChanged += new System.EventHandler(this.invertCB_CheckedChanged);
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(160, 152);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(152, 24);
			this.compoLbl.TabIndex = 15;
			this.compoLbl.Text = "Filtrer selon la composante:";
			this.compoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.compoCombo.Location = new System.Drawing.Point(168, 184);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.TabIndex = 16;
			this.compoCombo.Text = "Rouge";
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// palierBar
			// 
			this.palierBar.Location = new System.Drawing.Point(144, 56);
			this.palierBar.Maximum = 255;
			this.palierBar.Name = "palierBar";
			this.palierBar.Size = new System.Drawing.Size(184, 45);
			this.palierBar.TabIndex = 17;
			this.palierBar.TickFrequency = 10;
			this.palierBar.Value = 125;
			this.palierBar.Scroll += new System.EventHandler(this.palierBar_Scroll);
			this.palierBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(328, 96);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(136, 45);
			this.alphaBar.TabIndex = 18;
			this.alphaBar.TickFrequency = 25;
			this.alphaBar.Value = 100;
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(336, 64);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(80, 23);
			this.alphaLbl.TabIndex = 19;
			this.alphaLbl.Text = "Transparence";
			this.alphaLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// alphaTBox
			// 
			this.alphaTBox.Location = new System.Drawing.Point(432, 64);
			this.alphaTBox.Name = "alphaTBox";
			this.alphaTBox.ReadOnly = true;
			this.alphaTBox.Size = new System.Drawing.Size(32, 23);
			this.alphaTBox.TabIndex = 20;
			this.alphaTBox.Text = "100";
			// 
			// colorPicBox
			// 
			this.colorPicBox.BackColor = System.Drawing.Color.Black;
			this.colorPicBox.Location = new System.Drawing.Point(432, 32);
			this.colorPicBox.Name = "colorPicBox";
			this.colorPicBox.Size = new System.Drawing.Size(24, 24);
			this.colorPicBox.TabIndex = 21;
			this.colorPicBox.TabStop = false;
			this.colorPicBox.Click += new System.EventHandler(this.colorPicBox_Click);
			// 
			// fondCB
			// 
			this.fondCB.Location = new System.Drawing.Point(336, 152);
			this.fondCB.Name = "fondCB";
			this.fondCB.TabIndex = 22;
			this.fondCB.Text = "Fond uniforme";
			// 
			// fondPicBox
			// 
			this.fondPicBox.BackColor = System.Drawing.Color.Black;
			this.fondPicBox.Location = new System.Drawing.Point(432, 152);
			this.fondPicBox.Name = "fondPicBox";
			this.fondPicBox.Size = new System.Drawing.Size(24, 24);
			this.fondPicBox.TabIndex = 23;
			this.fondPicBox.TabStop = false;
			this.fondPicBox.Click += new System.EventHandler(this.fondPicBox_Click);
			// 
			// palierPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.fondPicBox,
																		  this.picBox,
																		  this.fondCB,
																		  this.colorPicBox,
																		  this.alphaTBox,
																		  this.alphaLbl,
																		  this.alphaBar,
																		  this.palierBar,
																		  this.compoCombo,
																		  this.compoLbl,
																		  this.invertCB,
																		  this.colorLbl,
																		  this.palierTBox,
																		  this.palierLbl});
			this.Name = "palierPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.palierBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Initialise les paramètres du filtre à partir des composants du formulaire
		/// </summary>
		public override void fillFilterParams()
		{
			
		}

		/// <summary>
		/// Initialise le filtre
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current=Cursors.WaitCursor;
			// The inversion, background checkbox and both dialog colours are read live here rather
			// than kept in fields.
			FiltrePalier filtrePalier=new FiltrePalier(compo,seuil,alpha,invertCB.Checked,
				this.colorDialog.Color,this.fondCB.Checked,fondColDialog.Color);
			filtre=filtrePalier;
			courante=doFilter(filtrePalier,imageColors,originale.Width,originale.Height,false);
			showImage(courante);
			// When a selection is active, the parent receives the result with the selection drawn
			// over it.
			if(GfxMainForm.SelectionOn)
			{
				parent.showImage(drawSelection(courante));
			}
			else
			{
				parent.showImage(courante);
			}
			Cursor.Current=Cursors.Default;
		}
		#endregion

		#region Evenements
		/// <summary>
		/// Evénement mouseup sur les barres coulissantes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Both bars share this handler, so releasing the mouse commits the slider change.
			this.launchFilter();
		}

		/// <summary>
		/// Sélection sur la liste des composantes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.compo=compoCombo.SelectedIndex;
			this.launchFilter();
		}

		/// <summary>
		/// Evénement scroll de la barre coulissante de seuil du palier
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void palierBar_Scroll(object sender, System.EventArgs e)
		{
			// Updates the threshold and its readout only; the filter reruns on MouseUp.
			seuil=this.palierBar.Value;
			palierTBox.Text=""+seuil;
		}

		/// <summary>
		/// Evénement scroll de la barre coulissante de l'alpha
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			this.alpha=this.alphaBar.Value;
			this.alphaTBox.Text=""+alpha;
		}

		/// <summary>
		/// Evénement click sur la picturebox de couleur
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorPicBox_Click(object sender, System.EventArgs e)
		{
			dlg=this.colorDialog.ShowDialog();
			// Cancelling leaves the colour and the preview as they were.
			if(dlg==DialogResult.OK)
			{
				this.colorPicBox.BackColor=colorDialog.Color;
				this.launchFilter();
			}
		}

		private void fondPicBox_Click(object sender, System.EventArgs e)
		{
			dlg=this.fondColDialog.ShowDialog();
			if(dlg==DialogResult.OK)
			{
				this.fondPicBox.BackColor=this.fondColDialog.Color;
				// The background colour affects output only when fondCB is checked, so otherwise
				// the new colour waits for the next filter run.
				if(fondCB.Checked)
				{
					this.launchFilter();
				}
			}
		}

		/// <summary>
		/// Evénement changement d'état de la case d'inversion du seuil
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void invertCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// Any toggle of the inversion reruns the filter at once.
			this.launchFilter();
		}
		#endregion
	}
}
