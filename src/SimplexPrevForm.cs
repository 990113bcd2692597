/*
 * Builds a preview dialog for a multi-threshold filter, in which the user picks how many
 * thresholds to use and drags their marks along a bar. Each mark's pixel position maps to a
 * threshold from 0 to 255. The mark count, the mark positions and the thresholds are shared
 * fields. The track bar and the up-down both rewrite them through setInitMarques, which also
 * redraws the bar. Releasing the mouse on either the track bar or the mark bar recomputes the
 * thresholds, and launchFilter then runs FiltreSimplex and shows the result in this form and in
 * the parent window.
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
	public class SimplexPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label detailLbl;
		private System.Windows.Forms.ComboBox compoCombo;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.CheckBox progressifCB;
		private System.Windows.Forms.TrackBar detailBar;
		private System.Windows.Forms.CheckBox randCB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown detailUpDown;
		private System.Windows.Forms.Label repLbl;
		private System.Windows.Forms.PictureBox simplexPicBox;

		/// <summary>
		/// Index into compoCombo, from 0 for Rouge to 7 for Uniforme, passed unchanged to
		/// FiltreSimplex.
		/// </summary>
		protected int compo;
		/// <summary>
		/// Number of marks and thresholds, kept between 1 and 255 by the controls; setInitMarques
		/// reallocates marquesXCoord and seuils to this length.
		/// </summary>
		protected int detail;

		// Marques déplaçables pour la Q.I.
		protected double[] marquesXCoord;
		/// <summary>
		/// Index of the mark being dragged, or -1 when none; MouseDown sets it and both MouseUp
		/// handlers clear it.
		/// </summary>
		protected int selectedMarque;
		protected int[] seuils;
		/// <summary>
		/// Pixel tolerance for grabbing a mark and the minimum gap kept between neighbouring marks;
		/// drawBar sets it, and also uses it as the pen width.
		/// </summary>
		protected int minDim;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SimplexPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			this.compo = 0;
			detail = 5;

			progressifCB.Checked = false;

			String[] tabCompo = {"Rouge", "Verte", "Bleue",
									"Saturation", "Brillance", "Teinte",
									"Intensité",
									"Uniforme"};

			compoCombo.Items.AddRange(tabCompo);
			selectedMarque = -1;
			minDim = 2;

			marquesXCoord = new double[5];
			seuils = new int[5];

			// The bitmap must exist before setInitMarques, because drawBar draws into
			// simplexPicBox.Image; it takes the box's size at this moment.
			simplexPicBox.Image = new Bitmap(simplexPicBox.Width, simplexPicBox.Height);

			setInitMarques(5);


		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
            this.detailLbl = new System.Windows.Forms.Label();
            this.compoCombo = new System.Windows.Forms.ComboBox();
            this.compoLbl = new System.Windows.Forms.Label();
            this.detailBar = new System.Windows.Forms.TrackBar();
            this.progressifCB = new System.Windows.Forms.CheckBox();
            this.randCB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.detailUpDown = new System.Windows.Forms.NumericUpDown();
            this.repLbl = new System.Windows.Forms.Label();
            this.simplexPicBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.detailBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // picBox
            // 
            this.picBox.Visible = true;
            // 
            // detailLbl
            // 
            this.detailLbl.Location = new System.Drawing.Point(160, 8);
            this.detailLbl.Name = "detailLbl";
            this.detailLbl.Size = new System.Drawing.Size(136, 24);
            this.detailLbl.TabIndex = 2;
            this.detailLbl.Text = "Normbre de couleur(s)";
            this.detailLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // compoCombo
            // 
            this.compoCombo.Location = new System.Drawing.Point(176, 184);
            this.compoCombo.Name = "compoCombo";
            this.compoCombo.Size = new System.Drawing.Size(104, 23);
            this.compoCombo.TabIndex = 4;
            this.compoCombo.Text = "Rouge";
            this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
            // 
            // compoLbl
            // 
            this.compoLbl.Location = new System.Drawing.Point(168, 160);
            this.compoLbl.Name = "compoLbl";
            this.compoLbl.Size = new System.Drawing.Size(100, 24);
            this.compoLbl.TabIndex = 5;
            this.compoLbl.Text = "Composante visée";
            // 
            // detailBar
            // 
            this.detailBar.Location = new System.Drawing.Point(160, 32);
            this.detailBar.Maximum = 255;
            this.detailBar.Minimum = 1;
            this.detailBar.Name = "detailBar";
            this.detailBar.Size = new System.Drawing.Size(224, 45);
            this.detailBar.TabIndex = 6;
            this.detailBar.TickFrequency = 15;
            this.detailBar.Value = 5;
            this.detailBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.detailBar_MouseUp);
            this.detailBar.Scroll += new System.EventHandler(this.detailBar_Scroll);
            // 
            // progressifCB
            // 
            this.progressifCB.Location = new System.Drawing.Point(304, 168);
            this.progressifCB.Name = "progressifCB";
            this.progressifCB.Size = new System.Drawing.Size(80, 24);
            this.progressifCB.TabIndex = 7;
            this.progressifCB.Text = "Progressif";
            this.progressifCB.CheckedChanged += new System.EventHandler(this.progressifCB_CheckedChanged);
            // 
            // randCB
            // 
            this.randCB.Location = new System.Drawing.Point(384, 168);
            this.randCB.Name = "randCB";
            this.randCB.Size = new System.Drawing.Size(80, 24);
            this.randCB.TabIndex = 8;
            this.randCB.Text = "Nuancé";
            this.randCB.CheckedChanged += new System.EventHandler(this.randCB_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(328, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Options de dégradé";
            // 
            // detailUpDown
            // 
            this.detailUpDown.Location = new System.Drawing.Point(328, 8);
            this.detailUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.detailUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.detailUpDown.Name = "detailUpDown";
            this.detailUpDown.ReadOnly = true;
            this.detailUpDown.Size = new System.Drawing.Size(48, 23);
            this.detailUpDown.TabIndex = 10;
            this.detailUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.detailUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.detailUpDown_MouseUp);
            this.detailUpDown.ValueChanged += new System.EventHandler(this.detailUpDown_ValueChanged);
            // 
            // repLbl
            // 
            this.repLbl.Location = new System.Drawing.Point(168, 80);
            this.repLbl.Name = "repLbl";
            this.repLbl.Size = new System.Drawing.Size(144, 16);
            this.repLbl.TabIndex = 11;
            this.repLbl.Text = "Répartition des seuils";
            // 
            // simplexPicBox
            // 
            this.simplexPicBox.Location = new System.Drawing.Point(168, 104);
            this.simplexPicBox.Name = "simplexPicBox";
            this.simplexPicBox.Size = new System.Drawing.Size(288, 24);
            this.simplexPicBox.TabIndex = 12;
            this.simplexPicBox.TabStop = false;
            this.simplexPicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.simplexPicBox_MouseUp);
            this.simplexPicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.simplexPicBox_MouseMove);
            this.simplexPicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simplexPicBox_MouseDown);
            // 
            // SimplexPrevForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(466, 232);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.picBox,
            this.simplexPicBox,
            this.repLbl,
            this.detailUpDown,
            this.label1,
            this.randCB,
            this.progressifCB,
            this.detailBar,
            this.compoLbl,
            this.compoCombo,
            this.detailLbl});
            this.Name = "SimplexPrevForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SimplexPrevForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.detailBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailUpDown)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the filter from the current count, component, thresholds and gradient
		/// checkboxes, then shows the result here and in the parent; every handler that applies a
		/// change ends here.
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltreSimplex filtreSim = new FiltreSimplex(detail, compo, seuils, progressifCB.Checked, randCB.Checked);
			this.filtre = filtreSim;
			this.courante = doFilter(filtreSim, imageColors, originale.Width, originale.Height, false);
			showImage(courante);
			// With an active selection, the parent receives the result with the selection drawn
			// over it.
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			Cursor.Current = Cursors.Default;

		}

		protected void detailBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int i = 0;
			selectedMarque = -1;

			seuils = new int[detail];
			for(i = 0; i < detail; i++)
			{
				// Maps the usable width of Width - 10 onto 0..255. With a width of 288, a mark at
				// x = 144 gives (139 * 255 / 278) = 127.5, which is truncated to 127.
				seuils[i] = (int)((marquesXCoord[i] - 5) * 255 / (simplexPicBox.Width - 10));
			}

			launchFilter();
		}

		private void detailBar_Scroll(object sender, System.EventArgs e)
		{
			detail = detailBar.Value;
			// Setting the up-down raises its ValueChanged when the value differs, which repeats
			// the sync and resets the marks a second time.
			detailUpDown.Value = detail;
			setInitMarques(detail);
			// Dragging is turned off for a single mark or for more than 85 marks; the marks are
			// still redrawn.
			if(detail == 1 || detail > 85)
				simplexPicBox.Enabled = false;
			else
				simplexPicBox.Enabled = true;
		}


		private void detailUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			detail = (int)detailUpDown.Value;
			detailBar.Value = detail;
			setInitMarques(detail);
			simplexPicBox.Enabled = detail != 1 && detail <= 85;
		}

		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			compo = compoCombo.SelectedIndex;

			launchFilter();
		}

		private void progressifCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void randCB_CheckedChanged(object sender, System.EventArgs e)
		{

			launchFilter();
		}

		private void SimplexPrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			FiltreSimplex.eraseRandTab();
		}


		private void detailUpDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		private void simplexPicBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int i = 0;

			for(i = 0; i < detail; i++)
			{
				// The first mark within ±minDim pixels of the click is selected; a click between
				// marks leaves the selection at -1.
				if(e.X <= marquesXCoord[i] + minDim && e.X >= marquesXCoord[i] - minDim)
				{
					selectedMarque = i;
					return;
				}
			}
		}

		private void simplexPicBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			double[] dists;
			int i = 0;

			if(e.Button == MouseButtons.Left)
				if(selectedMarque != -1)
				{
					dists = new double[detail];

					if(selectedMarque == 0)
					{
						// The first mark stays at least 5 pixels from the left edge and more than
						// minDim left of its neighbour; a move that breaks the rule is ignored, so
						// the mark keeps its last valid spot.
						if(e.X < marquesXCoord[selectedMarque + 1] - minDim && e.X >= 5)
							marquesXCoord[selectedMarque] = e.X;
					}
					else if(selectedMarque == detail - 1)
					{
						// The last mark is bounded by Width - 5 on the right.
						if(e.X > marquesXCoord[selectedMarque - 1] + minDim && e.X <= simplexPicBox.Width - 5)
							marquesXCoord[selectedMarque] = e.X;
					}
					else
					{
						if(e.X < marquesXCoord[selectedMarque + 1] - minDim && e.X > marquesXCoord[selectedMarque - 1] + minDim)
							marquesXCoord[selectedMarque] = e.X;
					}

					for(i = 0; i < detail; i++)
					{
						dists[i] = marquesXCoord[i];
					}

					drawBar(dists, detail);
				}
		}

		private void simplexPicBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int i = 0;
			selectedMarque = -1;

			this.seuils = new int[detail];
			for(i = 0; i < detail; i++)
			{
				seuils[i] = (int)((marquesXCoord[i] - 5) * 255 / (simplexPicBox.Width - 10));
			}

			launchFilter();
		}

		/// <summary>
		/// Spaces nbM marks evenly inside [5, Width - 5] and derives their thresholds. With a width
		/// of 288 and 5 marks, the step is 278 / 6 ≈ 46.33, so the marks fall at about 51.3, 97.7,
		/// 144, 190.3 and 236.7, and the first threshold is 42.
		/// </summary>
		public void setInitMarques(int nbM)
		{
			double[] distances = new double[nbM];
			int i = 0;
			int len = simplexPicBox.Width - 10;
			double pas = 5;
			marquesXCoord = new double[nbM];
			seuils = new int[nbM];

			for(i = 0; i < nbM; i++)
			{
				distances[i] = pas + (double)len / (nbM + 1);
				marquesXCoord[i] = distances[i];
				seuils[i] = (int)((marquesXCoord[i] - 5) * 255 / (simplexPicBox.Width - 10));
				pas += (double)len / (nbM + 1);
			}
			drawBar(distances, nbM);
		}

		protected void drawBar(double[] distances, int nbM)
		{
			int w = simplexPicBox.Width;
			int i = 0;

			Graphics g = Graphics.FromImage(simplexPicBox.Image);

			// With more than 80 marks, 2-pixel lines would crowd the bar, so both the pen and the
			// grab tolerance shrink to 1.
			if(nbM > 80)
				minDim = 1;
			else
				minDim = 2;

			Pen p = new Pen(Color.Black, minDim);

			g.Clear(Color.White);

			g.DrawLine(p, 5, simplexPicBox.Height / 2, w - 5, simplexPicBox.Height / 2);
			// Faire les traits
			for(i = 0; i < nbM; i++)
			{
				g.DrawLine(p, (int)distances[i], 0, (int)distances[i], simplexPicBox.Height);
			}

			// The image was changed in place, so the box must be invalidated for the change to
			// appear.
			simplexPicBox.Invalidate();

			p.Dispose();
			g.Dispose();
		}
	}
}
