/*
 * Preview dialog built on GfxPreviewForm that collects three smoothing settings: a detection
 * threshold from 0 to 100 percent, a smoothing force from 1 to 3, and the index of the detection
 * component among seven colour or tone channels. Each slider's Scroll handler copies the bar value
 * into its field and shows it in a read-only display. Releasing the mouse on either slider, or
 * toggling any of the three channel checkboxes, calls launchFilter. Changing the combo only
 * records the index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
//! \file AdoucisseurPrevForm.cs
namespace Gfx2
{
	/// <summary>
	/// Description résumée de AdoucisseurPrevForm.
	/// </summary>
	public class AdoucisseurPrevForm : Gfx2.GfxPreviewForm
	{
		private System.Windows.Forms.Label detectLbl;
		private System.Windows.Forms.NumericUpDown detectUpDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar detectBar;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox rougeCB;
		private System.Windows.Forms.CheckBox vertCB;
		private System.Windows.Forms.CheckBox bleuCB;
		private System.Windows.Forms.Label detectCompoLbl;
		private System.Windows.Forms.ComboBox compoCombo;
		private System.Windows.Forms.Label forceLbl;
		private System.Windows.Forms.TextBox forceTBox;
		private System.Windows.Forms.TrackBar forceBar;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		/// <summary>
		/// The constructor's defaults match the designer's initial control values: the detection
		/// bar at 20, the force bar at 1, and the combo showing "Rouge", which is index 0. This
		/// keeps the fields in step with what is displayed before any event fires.
		/// </summary>
		protected int detect;
		protected int force;
		protected int compo;
		
		/// \brief Constructeur
		public AdoucisseurPrevForm()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Form
			//
			InitializeComponent();

			force=1;
			compo=0;
			detect=20;
		}

		/// Nettoyage des ressources utilisées.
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
            this.detectLbl = new System.Windows.Forms.Label();
            this.detectUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.detectBar = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.rougeCB = new System.Windows.Forms.CheckBox();
            this.vertCB = new System.Windows.Forms.CheckBox();
            this.bleuCB = new System.Windows.Forms.CheckBox();
            this.detectCompoLbl = new System.Windows.Forms.Label();
            this.compoCombo = new System.Windows.Forms.ComboBox();
            this.forceLbl = new System.Windows.Forms.Label();
            this.forceBar = new System.Windows.Forms.TrackBar();
            this.forceTBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.detectUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
            this.SuspendLayout();
            // 
            // picBox
            // 
            this.picBox.Visible = true;
            // 
            // detectLbl
            // 
            this.detectLbl.Location = new System.Drawing.Point(160, 16);
            this.detectLbl.Name = "detectLbl";
            this.detectLbl.Size = new System.Drawing.Size(112, 16);
            this.detectLbl.TabIndex = 2;
            this.detectLbl.Text = "force de détection";
            // 
            // detectUpDown
            // 
            this.detectUpDown.Location = new System.Drawing.Point(400, 8);
            this.detectUpDown.Name = "detectUpDown";
            this.detectUpDown.ReadOnly = true;
            this.detectUpDown.Size = new System.Drawing.Size(40, 23);
            this.detectUpDown.TabIndex = 3;
            this.detectUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(440, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 24);
            this.label1.TabIndex = 4;
            this.label1.Text = "%";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // detectBar
            // 
            this.detectBar.Location = new System.Drawing.Point(160, 32);
            this.detectBar.Maximum = 100;
            this.detectBar.Name = "detectBar";
            this.detectBar.Size = new System.Drawing.Size(288, 45);
            this.detectBar.TabIndex = 5;
            this.detectBar.TickFrequency = 10;
            this.detectBar.Value = 20;
            this.detectBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
            this.detectBar.Scroll += new System.EventHandler(this.detectBar_Scroll);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(312, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(128, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Composante(s) visée(s)";
            // 
            // rougeCB
            // 
            this.rougeCB.Location = new System.Drawing.Point(352, 120);
            this.rougeCB.Name = "rougeCB";
            this.rougeCB.Size = new System.Drawing.Size(56, 16);
            this.rougeCB.TabIndex = 7;
            this.rougeCB.Text = "Rouge";
            this.rougeCB.CheckedChanged += new System.EventHandler(this.rougeCB_CheckedChanged);
            // 
            // vertCB
            // 
            this.vertCB.Location = new System.Drawing.Point(352, 144);
            this.vertCB.Name = "vertCB";
            this.vertCB.Size = new System.Drawing.Size(56, 16);
            this.vertCB.TabIndex = 8;
            this.vertCB.Text = "Verte";
            this.vertCB.CheckedChanged += new System.EventHandler(this.vertCB_CheckedChanged);
            // 
            // bleuCB
            // 
            this.bleuCB.Location = new System.Drawing.Point(352, 168);
            this.bleuCB.Name = "bleuCB";
            this.bleuCB.Size = new System.Drawing.Size(56, 16);
            this.bleuCB.TabIndex = 9;
            this.bleuCB.Text = "Bleue";
            this.bleuCB.CheckedChanged += new System.EventHandler(this.bleuCB_CheckedChanged);
            // 
            // detectCompoLbl
            // 
            this.detectCompoLbl.Location = new System.Drawing.Point(160, 96);
            this.detectCompoLbl.Name = "detectCompoLbl";
            this.detectCompoLbl.Size = new System.Drawing.Size(144, 16);
            this.detectCompoLbl.TabIndex = 10;
            this.detectCompoLbl.Text = "Composante de détection";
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
            this.compoCombo.Location = new System.Drawing.Point(168, 120);
            this.compoCombo.Name = "compoCombo";
            this.compoCombo.TabIndex = 11;
            this.compoCombo.Text = "Rouge";
            this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
            // 
            // forceLbl
            // 
            this.forceLbl.Location = new System.Drawing.Point(160, 160);
            this.forceLbl.Name = "forceLbl";
            this.forceLbl.Size = new System.Drawing.Size(96, 24);
            this.forceLbl.TabIndex = 12;
            this.forceLbl.Text = "Force du lissage";
            this.forceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // forceBar
            // 
            this.forceBar.Location = new System.Drawing.Point(160, 184);
            this.forceBar.Maximum = 3;
            this.forceBar.Minimum = 1;
            this.forceBar.Name = "forceBar";
            this.forceBar.Size = new System.Drawing.Size(136, 45);
            this.forceBar.TabIndex = 13;
            this.forceBar.Value = 1;
            this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
            this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
            // 
            // forceTBox
            // 
            this.forceTBox.Location = new System.Drawing.Point(264, 160);
            this.forceTBox.Name = "forceTBox";
            this.forceTBox.ReadOnly = true;
            this.forceTBox.Size = new System.Drawing.Size(24, 23);
            this.forceTBox.TabIndex = 14;
            this.forceTBox.Text = "1";
            // 
            // AdoucisseurPrevForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(466, 232);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.forceTBox,
            this.forceBar,
            this.forceLbl,
            this.compoCombo,
            this.detectCompoLbl,
            this.bleuCB,
            this.vertCB,
            this.rougeCB,
            this.label2,
            this.detectBar,
            this.label1,
            this.picBox,
            this.detectUpDown,
            this.detectLbl});
            this.Name = "AdoucisseurPrevForm";
            this.Text = "AdoucisseurPrevForm";
            ((System.ComponentModel.ISupportInitialize)(this.detectUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		
		protected void launchFilter()
		{
		}
		
		//! \brief événement : on fait glisser le slider de changement de niveau de détection
		/// Affichage de la nouvelle valeur dans la textbox
		private void detectBar_Scroll(object sender, System.EventArgs e)
		{
			detect=detectBar.Value;
			// The up-down keeps its default range of 0 to 100, the same as detectBar's range, so
			// this assignment stays in bounds. A value outside that range would make NumericUpDown
			// throw.
			detectUpDown.Value=detect;
		}
		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Indices follow the order of the item list, so choosing "Saturation" gives 3. Nothing
			// is recomputed here.
			compo=compoCombo.SelectedIndex;
		}
		//! \brief événement : on fait glisser le slider de changement de niveau du lissage
		/// Affichage de la nouvelle valeur dans la textbox
		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
			force=forceBar.Value;
			forceTBox.Text=""+force;
		}
		private void rougeCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void vertCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void bleuCB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}
	}
}
