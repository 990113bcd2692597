/*
 * Preview window for the curve filter. Three track bars set density (1 to 50), length (5 to 100)
 * and opacity (0 to 255), and each Scroll handler copies its bar's value into a field and into a
 * disabled text box. Releasing any bar with the mouse runs launchFilter. launchFilter builds a
 * FiltreSpliner from the three fields and filters imageColors at the size of originale through
 * doFilter. It shows the result here and in the parent window, drawn with the selection when
 * GfxMainForm.SelectionOn is set. The fields filtre, courante, imageColors, originale and parent
 * come from GfxPreviewForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Fenêtre de prévisualisation spécifique à l'effet de courbes (spliner)
	/// </summary>
	public class SplinerPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.TrackBar densityBar;
		private System.Windows.Forms.Label densityLbl;
		private System.Windows.Forms.TextBox densityTBox;
		private System.Windows.Forms.TrackBar longueurBar;
		private System.Windows.Forms.Label longueurLbl;
		private System.Windows.Forms.TextBox longueurTBox;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.Label alphaLbl;
		private System.Windows.Forms.TextBox alphaTBox;

		/// <summary>
		/// Densité des courbes, leur longueur en pixels et leur opacité
		/// </summary>
		protected int density;
		/// <summary>
		/// In this class only the constructor and the Scroll handlers write these fields, so they
		/// stay within the bars' ranges.
		/// </summary>
		protected int longueur;
		protected int alpha;

		private System.ComponentModel.Container components = null;

		public SplinerPrevForm()
		{
			// Nothing reads the bars until a Scroll event, so the values below must stay equal to
			// the designer's Value and Text settings (10, 30, 200); otherwise a first run would
			// use numbers the window does not show.
			InitializeComponent();
			// Les valeurs de départ des barres.
			this.density = 10;
			this.longueur = 30;
			this.alpha = 200;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur Windows Forms
		private void InitializeComponent()
		{
			this.densityBar = new System.Windows.Forms.TrackBar();
			this.densityLbl = new System.Windows.Forms.Label();
			this.densityTBox = new System.Windows.Forms.TextBox();
			this.longueurBar = new System.Windows.Forms.TrackBar();
			this.longueurLbl = new System.Windows.Forms.Label();
			this.longueurTBox = new System.Windows.Forms.TextBox();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.alphaLbl = new System.Windows.Forms.Label();
			this.alphaTBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.densityBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.longueurBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// densityBar
			// 
			this.densityBar.Location = new System.Drawing.Point(160, 40);
			this.densityBar.Maximum = 50;
			this.densityBar.Minimum = 1;
			this.densityBar.Name = "densityBar";
			this.densityBar.Size = new System.Drawing.Size(136, 45);
			this.densityBar.TickFrequency = 5;
			this.densityBar.Value = 10;
			this.densityBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.densityBar.Scroll += new System.EventHandler(this.densityBar_Scroll);
			// 
			// densityLbl
			// 
			this.densityLbl.Location = new System.Drawing.Point(168, 16);
			this.densityLbl.Name = "densityLbl";
			this.densityLbl.Size = new System.Drawing.Size(120, 24);
			this.densityLbl.Text = "Densité des courbes";
			this.densityLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// densityTBox
			// 
			this.densityTBox.Enabled = false;
			this.densityTBox.Location = new System.Drawing.Point(288, 16);
			this.densityTBox.Name = "densityTBox";
			this.densityTBox.Size = new System.Drawing.Size(32, 23);
			this.densityTBox.Text = "10";
			// 
			// longueurBar
			// 
			this.longueurBar.Location = new System.Drawing.Point(160, 112);
			this.longueurBar.Maximum = 100;
			this.longueurBar.Minimum = 5;
			this.longueurBar.Name = "longueurBar";
			this.longueurBar.Size = new System.Drawing.Size(136, 45);
			this.longueurBar.TickFrequency = 10;
			this.longueurBar.Value = 30;
			this.longueurBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.longueurBar.Scroll += new System.EventHandler(this.longueurBar_Scroll);
			// 
			// longueurLbl
			// 
			this.longueurLbl.Location = new System.Drawing.Point(168, 88);
			this.longueurLbl.Name = "longueurLbl";
			this.longueurLbl.Size = new System.Drawing.Size(120, 24);
			this.longueurLbl.Text = "Longueur";
			this.longueurLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// longueurTBox
			// 
			this.longueurTBox.Enabled = false;
			this.longueurTBox.Location = new System.Drawing.Point(288, 88);
			this.longueurTBox.Name = "longueurTBox";
			this.longueurTBox.Size = new System.Drawing.Size(32, 23);
			this.longueurTBox.Text = "30";
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(160, 184);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(136, 45);
			this.alphaBar.TickFrequency = 15;
			this.alphaBar.Value = 200;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(168, 160);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(120, 24);
			this.alphaLbl.Text = "Opacité";
			this.alphaLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// alphaTBox
			// 
			this.alphaTBox.Enabled = false;
			this.alphaTBox.Location = new System.Drawing.Point(288, 160);
			this.alphaTBox.Name = "alphaTBox";
			this.alphaTBox.Size = new System.Drawing.Size(32, 23);
			this.alphaTBox.Text = "200";
			// 
			// SplinerPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.alphaTBox);
			this.Controls.Add(this.alphaLbl);
			this.Controls.Add(this.alphaBar);
			this.Controls.Add(this.longueurTBox);
			this.Controls.Add(this.longueurLbl);
			this.Controls.Add(this.longueurBar);
			this.Controls.Add(this.densityTBox);
			this.Controls.Add(this.densityLbl);
			this.Controls.Add(this.densityBar);
			this.Controls.Add(this.picBox);
			this.Name = "SplinerPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.densityBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.longueurBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Méthode de lancement du filtre de courbes
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltreSpliner filtreSpliner = new FiltreSpliner(this.density, this.longueur, this.alpha);
			filtre = filtreSpliner;
			// Each run starts again from imageColors, and its result replaces courante; runs are
			// not applied on top of one another.
			this.courante = this.doFilter(filtreSpliner, this.imageColors, this.originale.Width, this.originale.Height, false);
			this.showImage(this.courante);
			// When a selection is on, only the parent receives the image with the selection drawn
			// over it; the preview always shows plain courante.
			if (GfxMainForm.SelectionOn)
				this.parent.showImage(this.drawSelection(this.courante));
			else
				this.parent.showImage(this.courante);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Le filtre tourne quand on lâche une barre, pas à chaque pas du glissement.
		/// </summary>
		protected void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The arrow keys move a bar through Scroll without a mouse release, so they update the
			// fields but start no run until the next release.
			this.launchFilter();
		}

		private void densityBar_Scroll(object sender, System.EventArgs e)
		{
			this.density = this.densityBar.Value;
			// Concatenating with "" gives the decimal text of the value.
			this.densityTBox.Text = "" + this.density;
		}

		private void longueurBar_Scroll(object sender, System.EventArgs e)
		{
			this.longueur = this.longueurBar.Value;
			this.longueurTBox.Text = "" + this.longueur;
		}

		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			this.alpha = this.alphaBar.Value;
			this.alphaTBox.Text = "" + this.alpha;
		}
	}
}
