/*
 * Previews a patchwork filter on the current image. The sliders, spin boxes, combo boxes and
 * checkbox store the motif, order, size and alpha settings in fields, and committed changes call
 * launchFilter. launchFilter builds a FiltrePatchWork from those fields, applies it to the
 * inherited image data, and shows the result both here and in the parent form. A motif bitmap
 * loaded from disk belongs to this form: replacing it disposes the old one, and closing the form
 * disposes the last one.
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
	/// Formulaire de prévisualisation du filtre patchwork
	/// </summary>
	public partial class PatchWorkPrevForm : GfxPreviewForm
	{
		#region Attributs
		private System.Windows.Forms.ComboBox motifCombo;
		private System.Windows.Forms.Label motifLbl;
		private System.Windows.Forms.Label maxLbl;
		private System.Windows.Forms.Label minLbl;
		private System.Windows.Forms.Label alphaLbl;
		private System.Windows.Forms.TrackBar maxBar;
		private System.Windows.Forms.TrackBar minBar;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.NumericUpDown maxUpDown;
		private System.Windows.Forms.NumericUpDown minUpDown;
		private System.Windows.Forms.NumericUpDown alphaUpDown;
		private System.Windows.Forms.Label ordreLbl;
		private System.Windows.Forms.ComboBox ordreCombo;
		private System.Windows.Forms.CheckBox remplissageCB;
		private System.Windows.Forms.PictureBox motifPicBox;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.ComponentModel.IContainer components=null;
		/// <summary>
		/// max and min reach the filter together as a two-element Size array, with max first.
		/// </summary>
		protected Size max;
		protected Size min;
		protected int alpha;
		/// <summary>
		/// Index from motifCombo: 0 Rectangle, 1 Ellipse, 2 Image.
		/// </summary>
		protected int motif;
		/// <summary>
		/// Index from ordreCombo: 0 Normal, 1 Aléatoire.
		/// </summary>
		protected int ordre;
		/// <summary>
		/// Holds the bitmap for the Image motif; it stays null until a file passes the size check
		/// in openFileDialog1_FileOk.
		/// </summary>
		protected Bitmap motifBmp;
		#endregion

		#region Operations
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PatchWorkPrevForm));
			this.motifCombo = new System.Windows.Forms.ComboBox();
			this.motifLbl = new System.Windows.Forms.Label();
			this.maxLbl = new System.Windows.Forms.Label();
			this.minLbl = new System.Windows.Forms.Label();
			this.alphaLbl = new System.Windows.Forms.Label();
			this.maxBar = new System.Windows.Forms.TrackBar();
			this.minBar = new System.Windows.Forms.TrackBar();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.maxUpDown = new System.Windows.Forms.NumericUpDown();
			this.minUpDown = new System.Windows.Forms.NumericUpDown();
			this.alphaUpDown = new System.Windows.Forms.NumericUpDown();
			this.ordreLbl = new System.Windows.Forms.Label();
			this.ordreCombo = new System.Windows.Forms.ComboBox();
			this.remplissageCB = new System.Windows.Forms.CheckBox();
			this.motifPicBox = new System.Windows.Forms.PictureBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.maxBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// motifCombo
			// 
			this.motifCombo.Items.AddRange(new object[] {
															"Rectangle",
															"Ellipse",
															"Image"});
			this.motifCombo.Location = new System.Drawing.Point(344, 72);
			this.motifCombo.Name = "motifCombo";
			this.motifCombo.Size = new System.Drawing.Size(104, 23);
			this.motifCombo.TabIndex = 2;
			this.motifCombo.Text = "Rectangle";
			this.motifCombo.SelectedIndexChanged += new System.EventHandler(this.motifCombo_SelectedIndexChanged);
			// 
			// motifLbl
			// 
			this.motifLbl.Location = new System.Drawing.Point(344, 56);
			this.motifLbl.Name = "motifLbl";
			this.motifLbl.Size = new System.Drawing.Size(88, 16);
			this.motifLbl.TabIndex = 3;
			this.motifLbl.Text = "Motif à mettre";
			// 
			// maxLbl
			// 
			this.maxLbl.Location = new System.Drawing.Point(160, 8);
			this.maxLbl.Name = "maxLbl";
			this.maxLbl.Size = new System.Drawing.Size(32, 16);
			this.maxLbl.TabIndex = 4;
			this.maxLbl.Text = "Max";
			// 
			// minLbl
			// 
			this.minLbl.Location = new System.Drawing.Point(216, 8);
			this.minLbl.Name = "minLbl";
			this.minLbl.Size = new System.Drawing.Size(24, 16);
			this.minLbl.TabIndex = 5;
			this.minLbl.Text = "Min";
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(256, 8);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(80, 16);
			this.alphaLbl.TabIndex = 6;
			this.alphaLbl.Text = "Transparence";
			this.alphaLbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// maxBar
			// 
			this.maxBar.Location = new System.Drawing.Point(152, 24);
			this.maxBar.Maximum = 30;
			this.maxBar.Minimum = 2;
			this.maxBar.Name = "maxBar";
			this.maxBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.maxBar.Size = new System.Drawing.Size(45, 160);
			this.maxBar.TabIndex = 7;
			this.maxBar.TickFrequency = 4;
			this.maxBar.Value = 10;
			this.maxBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.maxBar.Scroll += new System.EventHandler(this.maxBar_Scroll);
			// 
			// minBar
			// 
			this.minBar.Location = new System.Drawing.Point(208, 24);
			this.minBar.Maximum = 30;
			this.minBar.Minimum = 2;
			this.minBar.Name = "minBar";
			this.minBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.minBar.Size = new System.Drawing.Size(45, 160);
			this.minBar.TabIndex = 8;
			this.minBar.TickFrequency = 4;
			this.minBar.Value = 2;
			this.minBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.minBar.Scroll += new System.EventHandler(this.minBar_Scroll);
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(272, 24);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.alphaBar.Size = new System.Drawing.Size(45, 160);
			this.alphaBar.TabIndex = 9;
			this.alphaBar.TickFrequency = 15;
			this.alphaBar.Value = 100;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// maxUpDown
			// 
			this.maxUpDown.Location = new System.Drawing.Point(152, 184);
			this.maxUpDown.Maximum = new System.Decimal(new int[] {
																	  30,
																	  0,
																	  0,
																	  0});
			this.maxUpDown.Minimum = new System.Decimal(new int[] {
																	  2,
																	  0,
																	  0,
																	  0});
			this.maxUpDown.Name = "maxUpDown";
			this.maxUpDown.ReadOnly = true;
			this.maxUpDown.Size = new System.Drawing.Size(40, 23);
			this.maxUpDown.TabIndex = 10;
			this.maxUpDown.Value = new System.Decimal(new int[] {
																	10,
																	0,
																	0,
																	0});
			this.maxUpDown.ValueChanged += new System.EventHandler(this.maxUpDown_ValueChanged);
			// 
			// minUpDown
			// 
			this.minUpDown.Location = new System.Drawing.Point(208, 184);
			this.minUpDown.Maximum = new System.Decimal(new int[] {
																	  30,
																	  0,
																	  0,
																	  0});
			this.minUpDown.Minimum = new System.Decimal(new int[] {
																	  2,
																	  0,
																	  0,
																	  0});
			this.minUpDown.Name = "minUpDown";
			this.minUpDown.ReadOnly = true;
			this.minUpDown.Size = new System.Drawing.Size(40, 23);
			this.minUpDown.TabIndex = 11;
			this.minUpDown.Value = new System.Decimal(new int[] {
																	2,
																	0,
																	0,
																	0});
			this.minUpDown.ValueChanged += new System.EventHandler(this.minUpDown_ValueChanged);
			// 
			// alphaUpDown
			// 
			this.alphaUpDown.Location = new System.Drawing.Point(272, 184);
			this.alphaUpDown.Maximum = new System.Decimal(new int[] {
																		255,
																		0,
																		0,
																		0});
			this.alphaUpDown.Name = "alphaUpDown";
			this.alphaUpDown.ReadOnly = true;
			this.alphaUpDown.Size = new System.Drawing.Size(40, 23);
			this.alphaUpDown.TabIndex = 12;
			this.alphaUpDown.Value = new System.Decimal(new int[] {
																	  100,
																	  0,
																	  0,
																	  0});
			this.alphaUpDown.ValueChanged += new System.EventHandler(this.alphaUpDown_ValueChanged);
			// 
			// ordreLbl
			// 
			this.ordreLbl.Location = new System.Drawing.Point(344, 8);
			this.ordreLbl.Name = "ordreLbl";
			this.ordreLbl.Size = new System.Drawing.Size(120, 16);
			this.ordreLbl.TabIndex = 14;
			this.ordreLbl.Text = "Ordre de disposition";
			// 
			// ordreCombo
			// 
			this.ordreCombo.Items.AddRange(new object[] {
															"Normal",
															"Aléatoire"});
			this.ordreCombo.Location = new System.Drawing.Point(344, 24);
			this.ordreCombo.Name = "ordreCombo";
			this.ordreCombo.Size = new System.Drawing.Size(104, 23);
			this.ordreCombo.TabIndex = 13;
			this.ordreCombo.Text = "Normal";
			this.ordreCombo.SelectedIndexChanged += new System.EventHandler(this.ordreCombo_SelectedIndexChanged);
			// 
			// remplissageCB
			// 
			this.remplissageCB.Location = new System.Drawing.Point(344, 176);
			this.remplissageCB.Name = "remplissageCB";
			this.remplissageCB.TabIndex = 15;
			this.remplissageCB.Text = "Remplissage";
			this.remplissageCB.CheckedChanged += new System.EventHandler(this.remplissageCB_CheckedChanged);
			// 
			// motifPicBox
			// 
			this.motifPicBox.Image = ((System.Drawing.Bitmap)(resources.GetObject("motifPicBox.Image")));
			this.motifPicBox.Location = new System.Drawing.Point(352, 104);
			this.motifPicBox.Name = "motifPicBox";
			this.motifPicBox.Size = new System.Drawing.Size(88, 72);
			this.motifPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.motifPicBox.TabIndex = 16;
			this.motifPicBox.TabStop = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// PatchWorkPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.motifPicBox,
																		  this.remplissageCB,
																		  this.ordreLbl,
																		  this.ordreCombo,
																		  this.alphaUpDown,
																		  this.minUpDown,
																		  this.maxUpDown,
																		  this.alphaBar,
																		  this.minBar,
																		  this.maxBar,
																		  this.alphaLbl,
																		  this.minLbl,
																		  this.picBox,
																		  this.maxLbl,
																		  this.motifLbl,
																		  this.motifCombo});
			this.Name = "PatchWorkPrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PatchWorkPrevForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.maxBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Initialise le filtre
		/// </summary>
		protected void launchFilter()
		{
			// The cursor is restored only at the end, so the wait cursor covers filtering and both
			// displays.
			Cursor.Current=Cursors.WaitCursor;
			// A new filter is built on every run from the current fields and the fill checkbox, so
			// it reflects every setting changed since the last call.
			FiltrePatchWork filtrePatchWork=new FiltrePatchWork(motif,new Size[2]{max,min},alpha,ordre,remplissageCB.Checked,motifBmp);
				
			filtre=filtrePatchWork;
			// Each run starts again from imageColors, the inherited source data, so results never
			// stack.
			courante=doFilter(filtrePatchWork,imageColors,originale.Width,originale.Height,true);
			showImage(courante);
			// When the main form has an active selection, the parent gets the result with the
			// selection drawn over it, while the local preview shows the plain result.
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
		/// Evénement Scroll sur la barre coulissante de l'alpha
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			// Scroll only records the value and mirrors it into the spin box; refiltering waits
			// for MouseUp, so dragging does not rerun the filter at every step.
			alpha=alphaBar.Value;
			// This raises alphaUpDown_ValueChanged, which writes the same value back to the bar;
			// the round trip stops because the values already match.
			alphaUpDown.Value=alpha;
		}

		/// <summary>
		/// Evénement MouseUp sur les trois barres coulissantes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// All three bars share this handler, so releasing the mouse commits the slider change.
			this.launchFilter();
		}
		

		/// <summary>
		/// Evénement ValueChanged sur le NumUpDown de l'alpha
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void alphaUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// The spin box is read-only, but its arrows still change the value; this keeps the bar
			// in step without refiltering.
			alpha=(int)alphaUpDown.Value;
			alphaBar.Value=alpha;
		}

		/// <summary>
		/// Evénement de sélection sur la liste des motifs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void motifCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			motif=this.motifCombo.SelectedIndex;
			// The Image motif (index 2) needs a bitmap, so the dialog opens and filtering waits
			// for FileOk; the fill option is disabled for this motif.
			if(motif==2)
			{
				openFileDialog1.ShowDialog();
				remplissageCB.Enabled=false;
			}
			else
			{
				remplissageCB.Enabled=true;
				// Shape motifs need no file, so the filter reruns at once.
				this.launchFilter();
			}
		}

		/// <summary>
		/// Evénement de sélection sur la liste d'ordre de disposition
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ordreCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ordre=this.ordreCombo.SelectedIndex;
			this.launchFilter();
		}

		/// <summary>
		/// Evénement FileOk sur l'ouverture d'une image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				Bitmap nouveauBmp=new Bitmap(openFileDialog1.FileName);
				// Both sides must be at most 10 pixels: 10x10 and 8x4 pass, while 11x5 is
				// rejected.
				if(nouveauBmp.Width<=10 && nouveauBmp.Height<=10)
				{
					// The old bitmap is released only after the new one passes, so a rejected file
					// keeps the previous motif.
					if(motifBmp!=null)
						motifBmp.Dispose();
					motifBmp=nouveauBmp;
					this.motifPicBox.Image=motifBmp;
					this.launchFilter();
				}
				else
				{
					// A rejected bitmap is disposed at once because nothing else holds it.
					nouveauBmp.Dispose();
					GfxMessageForm mess=new GfxMessageForm();
					mess.showNow("Désolé mais la taille de l'image ne doit pas excèder 10x10",GfxMessageForm.ErrorMessage);

				}
			}
			catch(Exception exception)
			{
				// Load errors such as an unreadable or unsupported file are reported, and motifBmp
				// is left unchanged.
				MessageBox.Show("Impossible de charger cette image...\n\n"+exception.Message);
				
			}

		}

		/// <summary>
		/// Evénement CheckChanged sur la case à cocher de remplissage des images
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void remplissageCB_CheckedChanged(object sender, System.EventArgs e)
		{
			this.launchFilter();
		}

		/// <summary>
		/// Evénement Closing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PatchWorkPrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Releases the loaded motif, which motifPicBox also displays.
			if(motifBmp!=null)
				motifBmp.Dispose();
		}
		#endregion
	}
}
