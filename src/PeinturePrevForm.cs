/*
 * Preview form for an impressionist brush filter, set by stroke length, stroke thickness, allowed
 * stroke directions and a uniform or chaotic style. The result is shown here and in the parent
 * window. Dragging a trackbar only updates the fields; the filter runs on thumb release or when
 * Enter is pressed in a text box. Both paths reuse one static FiltreImpressionniste, and closing
 * the form releases its tables.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Drawing2D;

namespace Gfx2
{
	public class PeinturePrevForm : GfxPreviewForm
	{
		/// <summary>
		/// Four flags, 1 for allowed and 0 for not, in the order vertical, horizontal, right
		/// diagonal, left diagonal, as filled from the check boxes; all start at 1 to match the
		/// checked boxes.
		/// </summary>
		protected int[] directions;                        /* chaque case est associee a une direction possible */
		protected int longueur;
		/// <summary>
		/// Index selected in toucheCombo; the filter is told to use chaotic strokes only when this
		/// is 1.
		/// </summary>
		protected int choixTouche;
		protected int epaisseur;

		/// <summary>
		/// Static, so every instance of this form shares one filter object and its tables.
		/// </summary>
		protected static FiltreImpressionniste Fimp = null;
		public PeinturePrevForm()
		{
			//
			// Required for Windows Form Designer support
			//
			directions = new int[4];
			for (int i = 0; i < 4; i++)
				directions[i] = 1;
			choixTouche = 0;
			InitializeComponent();
			// Set after InitializeComponent to match the initial trackbar and text box values of 5
			// and 3.
			longueur = 5;
			epaisseur = 3;

		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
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

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas le contenu
		/// de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.longueurLbl = new System.Windows.Forms.Label();
			this.longueurTBox = new System.Windows.Forms.TextBox();
			this.epaisseurTBox = new System.Windows.Forms.TextBox();
			this.epaisseurLbl = new System.Windows.Forms.Label();
			this.verticalCB = new System.Windows.Forms.CheckBox();
			this.horizontalCB = new System.Windows.Forms.CheckBox();
			this.diagDroiteCB = new System.Windows.Forms.CheckBox();
			this.diagGaucheCB = new System.Windows.Forms.CheckBox();
			this.directionLbl = new System.Windows.Forms.Label();
			this.toucheCombo = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.longueurBar = new System.Windows.Forms.TrackBar();
			this.epaisseurBar = new System.Windows.Forms.TrackBar();
			this.sensLbl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.longueurBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.epaisseurBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible=true;
			// 
			// longueurLbl
			// 
			this.longueurLbl.Location = new System.Drawing.Point(152, 24);
			this.longueurLbl.Name = "longueurLbl";
			this.longueurLbl.Size = new System.Drawing.Size(72, 16);
			this.longueurLbl.TabIndex = 2;
			this.longueurLbl.Text = "Longueur";
			// 
			// longueurTBox
			// 
			this.longueurTBox.Location = new System.Drawing.Point(264, 40);
			this.longueurTBox.Name = "longueurTBox";
			this.longueurTBox.ReadOnly = true;
			this.longueurTBox.Size = new System.Drawing.Size(32, 23);
			this.longueurTBox.TabIndex = 3;
			this.longueurTBox.Text = "5";
			this.longueurTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(someTBox_KeyPress);
			// 
			// epaisseurTBox
			// 
			this.epaisseurTBox.Location = new System.Drawing.Point(264, 144);
			this.epaisseurTBox.Name = "epaisseurTBox";
			this.epaisseurTBox.ReadOnly = true;
			this.epaisseurTBox.Size = new System.Drawing.Size(32, 23);
			this.epaisseurTBox.TabIndex = 4;
			this.epaisseurTBox.Text = "3";
			this.epaisseurTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(someTBox_KeyPress);
			// 
			// epaisseurLbl
			// 
			this.epaisseurLbl.Location = new System.Drawing.Point(152, 128);
			this.epaisseurLbl.Name = "epaisseurLbl";
			this.epaisseurLbl.Size = new System.Drawing.Size(72, 16);
			this.epaisseurLbl.TabIndex = 5;
			this.epaisseurLbl.Text = "Epaisseur";
			// 
			// verticalCB
			// 
			this.verticalCB.Checked = true;
			this.verticalCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.verticalCB.Location = new System.Drawing.Point(360, 48);
			this.verticalCB.Name = "verticalCB";
			this.verticalCB.Size = new System.Drawing.Size(32, 24);
			this.verticalCB.TabIndex = 6;
			this.verticalCB.Text = "|";
			this.verticalCB.CheckedChanged += new System.EventHandler(directionCB_CheckedChanged);
			// 
			// horizontalCB
			// 
			this.horizontalCB.Checked = true;
			this.horizontalCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.horizontalCB.Location = new System.Drawing.Point(392, 48);
			this.horizontalCB.Name = "horizontalCB";
			this.horizontalCB.Size = new System.Drawing.Size(40, 24);
			this.horizontalCB.TabIndex = 7;
			this.horizontalCB.Text = "--";
			this.horizontalCB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.horizontalCB.CheckedChanged += new System.EventHandler(directionCB_CheckedChanged);
			// 
			// diagDroiteCB
			// 
			this.diagDroiteCB.Checked = true;
			this.diagDroiteCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.diagDroiteCB.Location = new System.Drawing.Point(392, 64);
			this.diagDroiteCB.Name = "diagDroiteCB";
			this.diagDroiteCB.Size = new System.Drawing.Size(32, 24);
			this.diagDroiteCB.TabIndex = 8;
			this.diagDroiteCB.Text = "/";
			this.diagDroiteCB.CheckedChanged += new System.EventHandler(directionCB_CheckedChanged);
			// 
			// diagGaucheCB
			// 
			this.diagGaucheCB.Checked = true;
			this.diagGaucheCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.diagGaucheCB.Location = new System.Drawing.Point(360, 64);
			this.diagGaucheCB.Name = "diagGaucheCB";
			this.diagGaucheCB.Size = new System.Drawing.Size(32, 24);
			this.diagGaucheCB.TabIndex = 9;
			this.diagGaucheCB.Text = "\\";
			this.diagGaucheCB.CheckedChanged += new System.EventHandler(directionCB_CheckedChanged);
			// 
			// directionLbl
			// 
			this.directionLbl.Location = new System.Drawing.Point(192, 176);
			this.directionLbl.Name = "directionLbl";
			this.directionLbl.Size = new System.Drawing.Size(56, 16);
			this.directionLbl.TabIndex = 10;
			this.directionLbl.Text = "Direction";
			// 
			// toucheCombo
			// 
			this.toucheCombo.Items.AddRange(new object[] {
															  "Uniforme",
															  "Chaotique"});
			this.toucheCombo.Location = new System.Drawing.Point(328, 128);
			this.toucheCombo.Name = "toucheCombo";
			this.toucheCombo.TabIndex = 11;
			this.toucheCombo.SelectedIndexChanged += new System.EventHandler(toucheCombo_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(344, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Style de touche";
			// 
			// longueurBar
			// 
			this.longueurBar.Location = new System.Drawing.Point(144, 40);
			this.longueurBar.Maximum = 15;
			this.longueurBar.Minimum = 3;
			this.longueurBar.Name = "longueurBar";
			this.longueurBar.Size = new System.Drawing.Size(120, 45);
			this.longueurBar.TabIndex = 13;
			this.longueurBar.TickFrequency = 2;
			this.longueurBar.Value = 5;
			this.longueurBar.MouseUp += new System.Windows.Forms.MouseEventHandler(someBar_MouseUp);
			this.longueurBar.Scroll += new System.EventHandler(this.longueurBar_Scroll);
			// 
			// epaisseurBar
			// 
			this.epaisseurBar.Location = new System.Drawing.Point(144, 144);
			this.epaisseurBar.Maximum = 15;
			this.epaisseurBar.Minimum = 3;
			this.epaisseurBar.Name = "epaisseurBar";
			this.epaisseurBar.Size = new System.Drawing.Size(120, 45);
			this.epaisseurBar.TabIndex = 14;
			this.epaisseurBar.TickFrequency = 2;
			this.epaisseurBar.Value = 3;
			this.epaisseurBar.MouseUp += new System.Windows.Forms.MouseEventHandler(someBar_MouseUp);
			this.epaisseurBar.Scroll += new System.EventHandler(this.epaisseurBar_Scroll);
			// 
			// sensLbl
			// 
			this.sensLbl.Location = new System.Drawing.Point(344, 24);
			this.sensLbl.Name = "sensLbl";
			this.sensLbl.Size = new System.Drawing.Size(100, 16);
			this.sensLbl.TabIndex = 15;
			this.sensLbl.Text = "Sens des touches";
			// 
			// PeinturePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.sensLbl);
			this.Controls.Add(this.epaisseurBar);
			this.Controls.Add(this.longueurBar);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.toucheCombo);
			this.Controls.Add(this.directionLbl);
			this.Controls.Add(this.diagGaucheCB);
			this.Controls.Add(this.diagDroiteCB);
			this.Controls.Add(this.horizontalCB);
			this.Controls.Add(this.verticalCB);
			this.Controls.Add(this.epaisseurLbl);
			this.Controls.Add(this.epaisseurTBox);
			this.Controls.Add(this.picBox);
			this.Controls.Add(this.longueurTBox);
			this.Controls.Add(this.longueurLbl);
			this.Name = "PeinturePrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.GfxPeinturePrev_Closing);
			((System.ComponentModel.ISupportInitialize)(this.longueurBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.epaisseurBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Label longueurLbl;
		private System.Windows.Forms.TextBox longueurTBox;
		private System.Windows.Forms.TextBox epaisseurTBox;
		private System.Windows.Forms.Label epaisseurLbl;
		private System.Windows.Forms.CheckBox verticalCB;
		private System.Windows.Forms.CheckBox horizontalCB;
		private System.Windows.Forms.CheckBox diagDroiteCB;
		private System.Windows.Forms.CheckBox diagGaucheCB;
		private System.Windows.Forms.Label directionLbl;
		private System.Windows.Forms.ComboBox toucheCombo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar longueurBar;
		private System.Windows.Forms.TrackBar epaisseurBar;
		private System.Windows.Forms.Label sensLbl;
		private System.ComponentModel.IContainer components = null;

		public override void fillFilterParams()
		{
			paramsFiltre = new ImpressionnistFilterParams("Filtre impressionniste", longueur, epaisseur);
			paramsFiltre.fillInfoValues();
		}

		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			// The filter is built on first use only; later runs push the new parameters into the
			// same object.
			if (Fimp == null)
			{
				Fimp = new FiltreImpressionniste(longueur, epaisseur, directions, choixTouche == 1);
			}
			else
			{
				Fimp.setNewParameters(longueur, epaisseur, directions, choixTouche == 1);
			}
			filtre = Fimp;
			Fimp.setProgressInterval(0.0, 100.0);

			courante = doFilter(Fimp, imageColors, originale.Width, originale.Height, true);
			showImage(courante);
			// With a selection active, the parent gets the result with the selection drawn over
			// it, while this form's preview shows the plain result.
			if (GfxMainForm.SelectionOn)
			{
				parent.showImage(drawSelection(courante));
			}
			else
			{
				parent.showImage(courante);
			}
			Cursor.Current = Cursors.Default;
		}
		protected void someTBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			string epaisseurStr = epaisseurTBox.Text;
			string longueurStr = longueurTBox.Text;
			int epaisseurVal = 0;
			int longueurVal = 0;
			int minVal = 1;
			int maxVal = 20;
			// Only Enter triggers a check of both boxes against 1 to 20; a negative result for
			// either leaves the fields unchanged. A typed 4 or 20 is accepted here, although the
			// trackbars give only odd values from 3 to 15.
			if (e.KeyChar == '\r')
			{
				epaisseurVal = checkTextIntValue(epaisseurStr, minVal, maxVal, 2);
				longueurVal = checkTextIntValue(longueurStr, minVal, maxVal, 2);
				if ((epaisseurVal >= 0) && (longueurVal >= 0))
				{
					longueur = longueurVal;
					epaisseur = epaisseurVal;

                    if (Fimp == null)
                    {
                        Fimp = new FiltreImpressionniste(longueur, epaisseur, directions, choixTouche == 1);
                    }
                    else
                    {
                        Fimp.setNewParameters(longueur, epaisseur, directions, choixTouche == 1);
                    }
                    filtre = Fimp;
                    Fimp.setProgressInterval(0.0, 100.0);
					courante = doFilter(Fimp, imageColors, originale.Width, originale.Height, true);
					showImage(courante);
					if (GfxMainForm.SelectionOn)
						parent.showImage(drawSelection(courante));
					else
						parent.showImage(courante);
				}
				else
				{
					MessageBox.Show(" Une (au moins) des valeurs saisies n'est pas terrible...");
				}
			}
		}

		private void directionCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (verticalCB.Checked == true)
				directions[0] = 1;
			else directions[0] = 0;
			if (horizontalCB.Checked == true)
				directions[1] = 1;
			else directions[1] = 0;
			if (diagDroiteCB.Checked == true)
				directions[2] = 1;
			else directions[2] = 0;
			if (diagGaucheCB.Checked == true)
				directions[3] = 1;
			else directions[3] = 0;
		}

		private void toucheCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			choixTouche = toucheCombo.SelectedIndex;
		}
		protected void GfxPeinturePrev_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Frees the shared filter's tables, while the object itself stays in the static field
			// for the next form.
			if (Fimp != null)
			{
				Fimp.cleanTabs();
			}
		}

		/// <summary>
		/// Filtering waits for the thumb release, so a drag does not refilter at every step.
		/// </summary>
		private void someBar_MouseUp(object sender, MouseEventArgs e)
		{
			launchFilter();
		}

		private void epaisseurBar_Scroll(object sender, EventArgs e)
		{
			epaisseur = epaisseurBar.Value;
			// An even value moves up to the next odd one, e.g. 8 becomes 9. Within 3 to 15 the
			// largest even value, 14, becomes 15, so the bar maximum is never exceeded.
			if (epaisseur % 2 == 0) // evitons les valeurs paires...
			{
				epaisseur += 1;
				epaisseurBar.Value = epaisseur;
			}
			epaisseurTBox.Text = "" + epaisseur;
		}

		private void longueurBar_Scroll(object sender, EventArgs e)
		{
			longueur = longueurBar.Value;
			// Same odd-only rule as the thickness bar.
			if (longueur % 2 == 0) // evitons les valeurs paires...
			{
				longueur += 1;
				longueurBar.Value = longueur;
			}
			longueurTBox.Text = "" + longueur;
		}
	}
}
