/*
 * Provides the contrast filter's preview panel. The exposure and saturation track bars, the
 * distribution and saturation-mode combos, the channel check boxes and the invert box all feed
 * launchFilter. launchFilter builds a FiltreContraste, applies it to the stored image colours, and
 * shows the result here and in the parent window. Scrolling a bar only updates a field and its
 * disabled number box. The filter runs when the mouse is released, or at once when a combo or
 * check box changes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLibrary.WinControls;
using QuartzTypeLib;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de ContrastePrevForm.
	/// </summary>
	public class ContrastePrevForm : Gfx2.GfxPreviewForm
	{
		private System.Windows.Forms.Label midLbl;
		private System.Windows.Forms.TrackBar midBar;
		private System.Windows.Forms.NumericUpDown midUpDown;
		private System.Windows.Forms.NumericUpDown forceUpDown;
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.Label forceLbl;
		private System.Windows.Forms.ComboBox dispoCombo;
		private System.Windows.Forms.Label dispoLbl;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.CheckBox rougeCB;
		private System.Windows.Forms.CheckBox vertCB;
		private System.Windows.Forms.CheckBox bleuCB;
		private System.Windows.Forms.CheckBox invertModeCB;
		private System.Windows.Forms.Label satModeLbl;
		private System.Windows.Forms.ComboBox satModeCombo;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		
		/// <summary>
		/// These fields hold the filter parameters. The check box states have no fields and are
		/// read when the filter is built.
		/// </summary>
		protected int dispo;																						// répartition
		protected int force;																						// valeur de force (saturation)
		protected int mid;
		protected int satMode;

		

		public ContrastePrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// These defaults match the designer values of the bars (force 1, mid 127). A dispo or
			// satMode of 0 stands for the first item of its combo.
			force = 1;
			mid = 127;
			dispo = 0;
			satMode = 0;
		}



		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// appelé par les fonctions qui déterminent l'implantation pour signaler le changement d'un paramètre
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			FiltreContraste cont = 
				new FiltreContraste(mid, force, dispo, satMode, 
				invertModeCB.Checked, rougeCB.Checked, vertCB.Checked, bleuCB.Checked);

			// filtre is set to the filter just built, so it matches the image stored in courante.
			filtre = cont;
			courante = doFilter(cont, imageColors, originale.Width, originale.Height, false);

			showImage(courante);

			// With a selection active, the parent receives the image with the selection drawn over
			// it, while the preview box gets the plain result.
			if (GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);

			Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		#region Composants Windows Form Designer
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.midLbl = new System.Windows.Forms.Label();
			this.midBar = new System.Windows.Forms.TrackBar();
			this.midUpDown = new System.Windows.Forms.NumericUpDown();
			this.forceUpDown = new System.Windows.Forms.NumericUpDown();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.forceLbl = new System.Windows.Forms.Label();
			this.dispoCombo = new System.Windows.Forms.ComboBox();
			this.dispoLbl = new System.Windows.Forms.Label();
			this.compoLbl = new System.Windows.Forms.Label();
			this.rougeCB = new System.Windows.Forms.CheckBox();
			this.vertCB = new System.Windows.Forms.CheckBox();
			this.bleuCB = new System.Windows.Forms.CheckBox();
			this.invertModeCB = new System.Windows.Forms.CheckBox();
			this.satModeLbl = new System.Windows.Forms.Label();
			this.satModeCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.midBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.midUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// midLbl
			// 
			this.midLbl.Location = new System.Drawing.Point(160, 16);
			this.midLbl.Name = "midLbl";
			this.midLbl.Size = new System.Drawing.Size(96, 24);
			this.midLbl.TabIndex = 2;
			this.midLbl.Text = "Exposition";
			// 
			// midBar
			// 
			this.midBar.Location = new System.Drawing.Point(152, 40);
			this.midBar.Maximum = 255;
			this.midBar.Name = "midBar";
			this.midBar.Size = new System.Drawing.Size(176, 45);
			this.midBar.TabIndex = 3;
			this.midBar.TickFrequency = 15;
			this.midBar.Value = 127;
			this.midBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.midBar.Scroll += new System.EventHandler(this.midBar_Scroll);
			// 
			// midUpDown
			// 
			this.midUpDown.Enabled = false;
			this.midUpDown.Location = new System.Drawing.Point(256, 16);
			this.midUpDown.Maximum = new System.Decimal(new int[] {
																	  255,
																	  0,
																	  0,
																	  0});
			this.midUpDown.Name = "midUpDown";
			this.midUpDown.Size = new System.Drawing.Size(48, 23);
			this.midUpDown.TabIndex = 4;
			this.midUpDown.Value = new System.Decimal(new int[] {
																	127,
																	0,
																	0,
																	0});
			// 
			// forceUpDown
			// 
			this.forceUpDown.Enabled = false;
			this.forceUpDown.Location = new System.Drawing.Point(256, 96);
			this.forceUpDown.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.forceUpDown.Name = "forceUpDown";
			this.forceUpDown.Size = new System.Drawing.Size(48, 23);
			this.forceUpDown.TabIndex = 7;
			this.forceUpDown.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(152, 120);
			this.forceBar.Maximum = 100;
			this.forceBar.Minimum = 1;
			this.forceBar.Name = "forceBar";
			this.forceBar.Size = new System.Drawing.Size(144, 45);
			this.forceBar.TabIndex = 6;
			this.forceBar.TickFrequency = 10;
			this.forceBar.Value = 1;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// forceLbl
			// 
			this.forceLbl.Location = new System.Drawing.Point(160, 96);
			this.forceLbl.Name = "forceLbl";
			this.forceLbl.Size = new System.Drawing.Size(64, 24);
			this.forceLbl.TabIndex = 5;
			this.forceLbl.Text = "Saturation";
			// 
			// dispoCombo
			// 
			this.dispoCombo.Items.AddRange(new object[] {
															"Uniforme",
															"Circulaire"});
			this.dispoCombo.Location = new System.Drawing.Point(336, 40);
			this.dispoCombo.Name = "dispoCombo";
			this.dispoCombo.TabIndex = 8;
			this.dispoCombo.Text = "Uniforme";
			this.dispoCombo.SelectedIndexChanged += new System.EventHandler(this.dispoCombo_SelectedIndexChanged);
			// 
			// dispoLbl
			// 
			this.dispoLbl.Location = new System.Drawing.Point(336, 16);
			this.dispoLbl.Name = "dispoLbl";
			this.dispoLbl.Size = new System.Drawing.Size(72, 16);
			this.dispoLbl.TabIndex = 9;
			this.dispoLbl.Text = "Répartition";
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(168, 176);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(128, 16);
			this.compoLbl.TabIndex = 11;
			this.compoLbl.Text = "Composante(s) visée(s)";
			// 
			// rougeCB
			// 
			this.rougeCB.Checked = true;
			this.rougeCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rougeCB.Location = new System.Drawing.Point(152, 200);
			this.rougeCB.Name = "rougeCB";
			this.rougeCB.Size = new System.Drawing.Size(56, 16);
			this.rougeCB.TabIndex = 12;
			this.rougeCB.Text = "Rouge";
			this.rougeCB.CheckedChanged += new System.EventHandler(this.rougeCB_CheckedChanged);
			// 
			// vertCB
			// 
			this.vertCB.Checked = true;
			this.vertCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.vertCB.Location = new System.Drawing.Point(208, 200);
			this.vertCB.Name = "vertCB";
			this.vertCB.Size = new System.Drawing.Size(56, 16);
			this.vertCB.TabIndex = 13;
			this.vertCB.Text = "Verte";
			this.vertCB.CheckedChanged += new System.EventHandler(this.vertCB_CheckedChanged);
			// 
			// bleuCB
			// 
			this.bleuCB.Checked = true;
			this.bleuCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.bleuCB.Location = new System.Drawing.Point(264, 200);
			this.bleuCB.Name = "bleuCB";
			this.bleuCB.Size = new System.Drawing.Size(56, 16);
			this.bleuCB.TabIndex = 14;
			this.bleuCB.Text = "Bleue";
			this.bleuCB.CheckedChanged += new System.EventHandler(this.bleuCB_CheckedChanged);
			// 
			// invertModeCB
			// 
			this.invertModeCB.Location = new System.Drawing.Point(336, 168);
			this.invertModeCB.Name = "invertModeCB";
			this.invertModeCB.Size = new System.Drawing.Size(120, 16);
			this.invertModeCB.TabIndex = 15;
			this.invertModeCB.Text = "Inverser le mode";
			this.invertModeCB.CheckedChanged += new System.EventHandler(this.invertModeCB_CheckedChanged);
			// 
			// satModeLbl
			// 
			this.satModeLbl.Location = new System.Drawing.Point(336, 96);
			this.satModeLbl.Name = "satModeLbl";
			this.satModeLbl.Size = new System.Drawing.Size(112, 16);
			this.satModeLbl.TabIndex = 16;
			this.satModeLbl.Text = "Mode de saturation";
			// 
			// satModeCombo
			// 
			this.satModeCombo.Items.AddRange(new object[] {
															  "Faible ampleur",
															  "Forte ampleur"});
			this.satModeCombo.Location = new System.Drawing.Point(336, 120);
			this.satModeCombo.Name = "satModeCombo";
			this.satModeCombo.TabIndex = 17;
			this.satModeCombo.Text = "Faible ampleur";
			this.satModeCombo.SelectedIndexChanged += new System.EventHandler(this.satModeCombo_SelectedIndexChanged);
			// 
			// ContrastePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.satModeCombo,
																		  this.satModeLbl,
																		  this.invertModeCB,
																		  this.bleuCB,
																		  this.vertCB,
																		  this.rougeCB,
																		  this.compoLbl,
																		  this.dispoLbl,
																		  this.dispoCombo,
																		  this.forceUpDown,
																		  this.forceBar,
																		  this.forceLbl,
																		  this.picBox,
																		  this.midUpDown,
																		  this.midBar,
																		  this.midLbl});
			this.Name = "ContrastePrevForm";
			this.Text = "ContrastePrevForm";
			((System.ComponentModel.ISupportInitialize)(this.midBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.midUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		private void midBar_Scroll(object sender, System.EventArgs e)
		{
			// midUpDown spans 0..255 like midBar, so the assignment always fits. The filter is not
			// run here but on mouse-up.
			mid = midBar.Value;
			midUpDown.Value = mid;
		}

		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
			// forceUpDown has a minimum of 1 and keeps NumericUpDown's default maximum of 100,
			// which matches forceBar's 1..100 range.
			force = forceBar.Value;
			forceUpDown.Value = force;
		}

		private void dispoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index follows item order: 0 is Uniforme and 1 is Circulaire.
			dispo = dispoCombo.SelectedIndex;
			launchFilter();
		}

		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		private void rougeCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void bleuCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void vertCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void satModeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index follows item order: 0 is Faible ampleur and 1 is Forte ampleur.
			satMode = satModeCombo.SelectedIndex;
			launchFilter();
		}

		private void invertModeCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}
	}
}
