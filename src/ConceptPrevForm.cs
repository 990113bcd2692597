/*
 * Shows a preview of one of two whole-image color effects chosen by radio button. Each choice
 * builds the matching filter, stores it in the inherited filtre field, runs it through doFilter
 * over imageColors at the size of originale, and shows the result in this form and in the parent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	public class ConceptPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.RadioButton negColRB;
		private System.Windows.Forms.RadioButton synSouRB;
		private System.Windows.Forms.Label conceptLbl;

		/// <summary>
		/// Flips on every call of someRB_CheckedChanged, so its calls alternate between running a
		/// filter and returning early.
		/// </summary>
		protected bool dontChange;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConceptPrevForm()
		{
			InitializeComponent();
			dontChange = false;
		}

		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.negColRB = new System.Windows.Forms.RadioButton();
			this.synSouRB = new System.Windows.Forms.RadioButton();
			this.conceptLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// negColRB
			// 
			this.negColRB.Location = new System.Drawing.Point(176, 48);
			this.negColRB.Name = "negColRB";
			this.negColRB.Size = new System.Drawing.Size(128, 24);
			this.negColRB.TabIndex = 3;
			this.negColRB.Text = "Négatif en couleur";
			this.negColRB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.negColRB.CheckedChanged += new System.EventHandler(this.someRB_CheckedChanged);
			// 
			// synSouRB
			// 
			this.synSouRB.Location = new System.Drawing.Point(312, 120);
			this.synSouRB.Name = "synSouRB";
			this.synSouRB.Size = new System.Drawing.Size(120, 32);
			this.synSouRB.TabIndex = 4;
			this.synSouRB.Text = "Synthèse soustractive";
			this.synSouRB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.synSouRB.CheckedChanged += new System.EventHandler(this.someRB_CheckedChanged);
			// 
			// conceptLbl
			// 
			this.conceptLbl.Location = new System.Drawing.Point(264, 8);
			this.conceptLbl.Name = "conceptLbl";
			this.conceptLbl.Size = new System.Drawing.Size(80, 16);
			this.conceptLbl.TabIndex = 5;
			this.conceptLbl.Text = "Effets du coin";
			// 
			// ConceptPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.picBox,
																																	this.conceptLbl,
																																	this.synSouRB,
																																	this.negColRB});
			this.Name = "ConceptPrevForm";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Both radio buttons share this handler; switching from one to the other raises
		/// CheckedChanged twice, and the flag keeps that pair of events to a single filter run.
		/// </summary>
		private void someRB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (dontChange)
			{
				dontChange = false;
				return;
			}

			dontChange = true;

			if (negColRB.Checked)
			{
				FiltreNegativeColors trans = new FiltreNegativeColors();
				filtre = trans;
				courante = doFilter(trans, imageColors, originale.Width, originale.Height, true);
			}
			else if (synSouRB.Checked)
			{
				FiltreSwitchMode trans = new FiltreSwitchMode();
				filtre = trans;
				courante = doFilter(trans, imageColors, originale.Width, originale.Height, true);
			}

			this.showImage(courante);
			parent.showImage(courante);
		}

		#endregion
	}
}
