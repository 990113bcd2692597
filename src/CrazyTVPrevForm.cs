/*
 * Previews a CrazyTV-style filter on the loaded image. Noise, distortion mode, strength and
 * colour-or-monochrome are kept in four fields, and launchFilter builds a FiltreCrazyTV from them
 * and reruns it. Each slider is paired with a number box so the two stay equal. Dragging a slider
 * only updates the fields, and the filter runs when the mouse is released. The strength controls
 * are enabled only while a distortion other than index 0 is chosen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de CrazyTVPrevForm.
	/// </summary>
	public class CrazyTVPrevForm : Gfx2.GfxPreviewForm
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.Windows.Forms.RadioButton nbRB;
		private System.Windows.Forms.RadioButton colRB;
		private System.Windows.Forms.Label deformationLbl;
		private System.Windows.Forms.ComboBox deformationCombo;
		private System.Windows.Forms.Label bruitLbl;
		private System.Windows.Forms.NumericUpDown bruitUpDown;
		private System.Windows.Forms.TrackBar bruitBar;
		private System.Windows.Forms.Label forceLbl;
		private System.Windows.Forms.NumericUpDown forceUpDown;
		private System.Windows.Forms.TrackBar forceBar;

		protected int bruit;
		protected bool colorTV;
		protected int force;
		/// <summary>
		/// Holds the combo's SelectedIndex, so 0 is "Aucune" and 1 and 2 are the two distortions.
		/// </summary>
		protected int deformation;

		private System.ComponentModel.Container components = null;

		public CrazyTVPrevForm() {
			InitializeComponent();
			bruit = 0;
			deformation = 0;
			// Matches the initial value of 50 on forceBar and forceUpDown, so the guard in
			// forceUpDown_ValueChanged sees a first change only when the value really differs.
			force = 50;
			colorTV = true;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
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
		private void InitializeComponent() {
			this.nbRB = new System.Windows.Forms.RadioButton();
			this.colRB = new System.Windows.Forms.RadioButton();
			this.deformationLbl = new System.Windows.Forms.Label();
			this.deformationCombo = new System.Windows.Forms.ComboBox();
			this.bruitLbl = new System.Windows.Forms.Label();
			this.bruitUpDown = new System.Windows.Forms.NumericUpDown();
			this.bruitBar = new System.Windows.Forms.TrackBar();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.forceLbl = new System.Windows.Forms.Label();
			this.forceUpDown = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.bruitUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bruitBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// nbRB
			// 
			this.nbRB.Location = new System.Drawing.Point(368, 152);
			this.nbRB.Name = "nbRB";
			this.nbRB.Size = new System.Drawing.Size(104, 21);
			this.nbRB.TabIndex = 1;
			this.nbRB.Text = "Noir et blanc";
			// 
			// colRB
			// 
			this.colRB.Checked = true;
			this.colRB.Location = new System.Drawing.Point(368, 168);
			this.colRB.Name = "colRB";
			this.colRB.Size = new System.Drawing.Size(82, 21);
			this.colRB.TabIndex = 2;
			this.colRB.TabStop = true;
			this.colRB.Text = "Couleur";
			this.colRB.CheckedChanged += new System.EventHandler(this.colRB_CheckedChanged);
			// 
			// deformationLbl
			// 
			this.deformationLbl.Location = new System.Drawing.Point(200, 24);
			this.deformationLbl.Name = "deformationLbl";
			this.deformationLbl.Size = new System.Drawing.Size(92, 21);
			this.deformationLbl.TabIndex = 3;
			this.deformationLbl.Text = "Déformation";
			// 
			// deformationCombo
			// 
			this.deformationCombo.Items.AddRange(new object[] {
				  "Aucune",
				  "Fish eye",
				  "Pincement"});
			this.deformationCombo.Location = new System.Drawing.Point(200, 40);
			this.deformationCombo.Name = "deformationCombo";
			this.deformationCombo.Size = new System.Drawing.Size(133, 23);
			this.deformationCombo.TabIndex = 4;
			this.deformationCombo.Text = "Aucune";
			this.deformationCombo.SelectedIndexChanged += new System.EventHandler(this.deformationCombo_SelectedIndexChanged);
			// 
			// bruitLbl
			// 
			this.bruitLbl.Location = new System.Drawing.Point(200, 128);
			this.bruitLbl.Name = "bruitLbl";
			this.bruitLbl.Size = new System.Drawing.Size(61, 24);
			this.bruitLbl.TabIndex = 5;
			this.bruitLbl.Text = "Bruit";
			this.bruitLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bruitUpDown
			// 
			this.bruitUpDown.Location = new System.Drawing.Point(288, 128);
			this.bruitUpDown.Maximum = new System.Decimal(new int[] {
				  98,
				  0,
				  0,
				  0});
			this.bruitUpDown.Name = "bruitUpDown";
			this.bruitUpDown.Size = new System.Drawing.Size(62, 23);
			this.bruitUpDown.TabIndex = 6;
			this.bruitUpDown.ValueChanged += new System.EventHandler(this.bruitUpDown_ValueChanged);
			// 
			// bruitBar
			// 
			this.bruitBar.Location = new System.Drawing.Point(184, 152);
			this.bruitBar.Maximum = 98;
			this.bruitBar.Name = "bruitBar";
			this.bruitBar.Size = new System.Drawing.Size(174, 45);
			this.bruitBar.TabIndex = 7;
			this.bruitBar.TickFrequency = 10;
			this.bruitBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bruitBar_MouseUp);
			this.bruitBar.Scroll += new System.EventHandler(this.bruitBar_Scroll);
			// 
			// forceBar
			// 
			this.forceBar.Enabled = false;
			this.forceBar.Location = new System.Drawing.Point(344, 40);
			this.forceBar.Maximum = 150;
			this.forceBar.Minimum = 1;
			this.forceBar.Name = "forceBar";
			this.forceBar.Size = new System.Drawing.Size(120, 45);
			this.forceBar.TabIndex = 8;
			this.forceBar.TickFrequency = 25;
			this.forceBar.Value = 50;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.forceBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// forceLbl
			// 
			this.forceLbl.Location = new System.Drawing.Point(352, 16);
			this.forceLbl.Name = "forceLbl";
			this.forceLbl.Size = new System.Drawing.Size(40, 21);
			this.forceLbl.TabIndex = 9;
			this.forceLbl.Text = "Force";
			// 
			// forceUpDown
			// 
			this.forceUpDown.Enabled = false;
			this.forceUpDown.Location = new System.Drawing.Point(408, 16);
			this.forceUpDown.Maximum = new System.Decimal(new int[] {
				  150,
				  0,
				  0,
				  0});
			this.forceUpDown.Minimum = new System.Decimal(new int[] {
				  1,
				  0,
				  0,
				  0});
			this.forceUpDown.Name = "forceUpDown";
			this.forceUpDown.Size = new System.Drawing.Size(48, 23);
			this.forceUpDown.TabIndex = 10;
			this.forceUpDown.Value = new System.Decimal(new int[] {
				  50,
				  0,
				  0,
				  0});
			this.forceUpDown.ValueChanged += new System.EventHandler(this.forceUpDown_ValueChanged);
			// 
			// CrazyTVPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				  this.forceUpDown,
				  this.forceLbl,
				  this.picBox,
				  this.forceBar,
				  this.bruitBar,
				  this.bruitUpDown,
				  this.bruitLbl,
				  this.deformationCombo,
				  this.deformationLbl,
				  this.colRB,
				  this.nbRB});
			this.Name = "CrazyTVPrevForm";
			this.Text = "CrazyTVPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.bruitUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bruitBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// EvtHandlers

		protected void launchFilter() {
			Cursor.Current = Cursors.WaitCursor;     
			FiltreCrazyTV f = new FiltreCrazyTV(bruit, deformation, force, colorTV);
			filtre = f;
			// The result becomes courante, which is shown in this preview and in the parent
			// window.
			courante = doFilter(f, imageColors, originale.Width, originale.Height, false);
			showImage(courante);
			// When a selection is active, only the parent's copy has the selection drawn over it.
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			Cursor.Current = Cursors.Default;
		}

		private void bruitBar_Scroll(object sender, System.EventArgs e) {
			bruit = bruitBar.Value;
			bruitUpDown.Value = bruit;
		}

		private void colRB_CheckedChanged(object sender, System.EventArgs e) {
			// The radio buttons share a container, so checking nbRB unchecks colRB and fires this
			// same handler.
			if(colRB.Checked == true)
				colorTV = true;
			else
				colorTV = false;
			launchFilter();
		}

		private void deformationCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			deformation = deformationCombo.SelectedIndex;
			if(deformation == 0) {
				// At index 0, the strength value is kept and still passed to the filter.
				forceBar.Enabled = false;
				forceUpDown.Enabled = false;
			}
			else {
				forceBar.Enabled = true;
				forceUpDown.Enabled = true;
			}
			launchFilter();
		}

		private void bruitBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			// The filter runs once on release instead of on every scroll tick.
			launchFilter();		
		}

		private void forceBar_Scroll(object sender, System.EventArgs e) {
			force = forceBar.Value;
			forceUpDown.Value = force;
		}

		private void forceBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			launchFilter();					
		}

		/// <summary>
		/// A value typed in a box moves its bar and reruns the filter; a value the bar has just
		/// written is already in the field, so dragging still filters only on release.
		/// </summary>
		private void bruitUpDown_ValueChanged(object sender, System.EventArgs e) {
			if(bruit == (int) bruitUpDown.Value) return;
			bruit = (int) bruitUpDown.Value;
			bruitBar.Value = bruit;
			launchFilter();
		}

		private void forceUpDown_ValueChanged(object sender, System.EventArgs e) {
			if(force == (int) forceUpDown.Value) return;
			force = (int) forceUpDown.Value;
			forceBar.Value = force;
			launchFilter();
		}
	}
}
