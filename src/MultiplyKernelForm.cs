/*
 * Provides a small tool window for choosing an arithmetic operation, an integer coefficient and
 * the part of a kernel it applies to: the whole kernel, one row, one column, or a combination of
 * square levels 3, 5 and 7. Each choice updates a preview picture loaded from the images folder
 * under GfxMainForm.currentDirectory. The state the controls fill in is operation, coeffVal,
 * choix, index and niveaux. Pressing Enter in the coefficient box hands all of it to
 * KernelForm.doCoeffChange. The dontCheckChoice flag keeps radio button handlers from reacting
 * while another handler or the constructor is changing checked states.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	public class MultiplyKernelForm : System.Windows.Forms.Form
	{	
		private System.Windows.Forms.RadioButton toutRB;
		private System.Windows.Forms.RadioButton ligneRB;
		private System.Windows.Forms.RadioButton colonneRB;
		private System.Windows.Forms.RadioButton carreRB;
		private System.Windows.Forms.CheckBox niv3CB;
		private System.Windows.Forms.CheckBox niv5CB;
		private System.Windows.Forms.CheckBox niv7CB;
		private System.Windows.Forms.Label numLbl;
		private System.Windows.Forms.PictureBox matricePicBox;
		private System.Windows.Forms.TextBox coeffTBox;
		private System.Windows.Forms.NumericUpDown indexUpDown;
		private System.Windows.Forms.ComboBox operationCombo;
		private System.ComponentModel.Container components = null;

		protected int coeffVal;
		/// <summary>
		/// The 1-based row or column number taken from indexUpDown, limited by that control to
		/// 1..7.
		/// </summary>
		protected int index;
		/// <summary>
		/// The index of the selected operationCombo entry, in item order: 0 Multiplier, 1 Diviser,
		/// 2 Additionner, 3 Soustraire. It starts at 0 to match the combo's initial text.
		/// </summary>
		protected int operation;
		// 0 : tout, 1 : ligne, 2 : colonne, 3 : kernel
		protected int choix;
		// choix pour kernel3, kernel5, kernel7, 
		// kernel35, kernel37, kernel57 et kernel357 
		protected int[] niveaux;
		/// <summary>
		/// The bitmap currently shown in matricePicBox; changePic disposes it before loading the
		/// next one.
		/// </summary>
		protected Bitmap image;
		/// <summary>
		/// While true, the radio button CheckedChanged handlers do nothing, so their own cascaded
		/// unchecks do not re-enter them.
		/// </summary>
		protected bool dontCheckChoice;
		protected KernelForm kernelForm;

		public MultiplyKernelForm(KernelForm k)
		{
			InitializeComponent();
			kernelForm = k;
			index = 1;
			coeffVal = 1;
			choix = 0;
			niveaux = new int[3];
			operation = 0;
			// The guard is set so that checking toutRB here does not run its handler; the tout
			// preview is shown explicitly below instead. niveaux starts as all zeros.
			dontCheckChoice = true;
			toutRB.Checked = true;
			ligneRB.Checked = false;
			colonneRB.Checked = false;
			indexUpDown.Enabled = false;
			carreRB.Checked = false;
			niv3CB.Enabled = false;
			niv5CB.Enabled = false;
			niv7CB.Enabled = false;
			dontCheckChoice = false;
			changePic(21);
		}
	
		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.toutRB = new System.Windows.Forms.RadioButton();
			this.ligneRB = new System.Windows.Forms.RadioButton();
			this.colonneRB = new System.Windows.Forms.RadioButton();
			this.carreRB = new System.Windows.Forms.RadioButton();
			this.niv3CB = new System.Windows.Forms.CheckBox();
			this.niv5CB = new System.Windows.Forms.CheckBox();
			this.niv7CB = new System.Windows.Forms.CheckBox();
			this.numLbl = new System.Windows.Forms.Label();
			this.matricePicBox = new System.Windows.Forms.PictureBox();
			this.coeffTBox = new System.Windows.Forms.TextBox();
			this.indexUpDown = new System.Windows.Forms.NumericUpDown();
			this.operationCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.indexUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// toutRB
			// 
			this.toutRB.Location = new System.Drawing.Point(8, 48);
			this.toutRB.Name = "toutRB";
			this.toutRB.Size = new System.Drawing.Size(48, 16);
			this.toutRB.TabIndex = 0;
			this.toutRB.Text = "Tout";
			this.toutRB.CheckedChanged += new System.EventHandler(this.toutRB_CheckedChanged);
			// 
			// ligneRB
			// 
			this.ligneRB.Location = new System.Drawing.Point(8, 64);
			this.ligneRB.Name = "ligneRB";
			this.ligneRB.Size = new System.Drawing.Size(64, 16);
			this.ligneRB.TabIndex = 1;
			this.ligneRB.Text = "La ligne";
			this.ligneRB.CheckedChanged += new System.EventHandler(this.ligneRB_CheckedChanged);
			// 
			// colonneRB
			// 
			this.colonneRB.Location = new System.Drawing.Point(8, 80);
			this.colonneRB.Name = "colonneRB";
			this.colonneRB.Size = new System.Drawing.Size(80, 16);
			this.colonneRB.TabIndex = 2;
			this.colonneRB.Text = "La colonne";
			this.colonneRB.CheckedChanged += new System.EventHandler(this.colonneRB_CheckedChanged);
			// 
			// carreRB
			// 
			this.carreRB.Location = new System.Drawing.Point(8, 96);
			this.carreRB.Name = "carreRB";
			this.carreRB.Size = new System.Drawing.Size(64, 16);
			this.carreRB.TabIndex = 3;
			this.carreRB.Text = "Le carré";
			this.carreRB.CheckedChanged += new System.EventHandler(this.carreRB_CheckedChanged);
			// 
			// niv3CB
			// 
			this.niv3CB.Location = new System.Drawing.Point(24, 112);
			this.niv3CB.Name = "niv3CB";
			this.niv3CB.Size = new System.Drawing.Size(88, 16);
			this.niv3CB.TabIndex = 4;
			this.niv3CB.Text = "de niveau 3";
			this.niv3CB.CheckedChanged += new System.EventHandler(this.niv3CB_CheckedChanged);
			// 
			// niv5CB
			// 
			this.niv5CB.Location = new System.Drawing.Point(24, 128);
			this.niv5CB.Name = "niv5CB";
			this.niv5CB.Size = new System.Drawing.Size(88, 16);
			this.niv5CB.TabIndex = 5;
			this.niv5CB.Text = "de niveau 5";
			this.niv5CB.CheckedChanged += new System.EventHandler(this.niv5CB_CheckedChanged);
			// 
			// niv7CB
			// 
			this.niv7CB.Location = new System.Drawing.Point(24, 144);
			this.niv7CB.Name = "niv7CB";
			this.niv7CB.Size = new System.Drawing.Size(88, 16);
			this.niv7CB.TabIndex = 6;
			this.niv7CB.Text = "de niveau 7";
			this.niv7CB.CheckedChanged += new System.EventHandler(this.niv7CB_CheckedChanged);
			// 
			// numLbl
			// 
			this.numLbl.Location = new System.Drawing.Point(80, 8);
			this.numLbl.Name = "numLbl";
			this.numLbl.Size = new System.Drawing.Size(24, 24);
			this.numLbl.TabIndex = 8;
			this.numLbl.Text = "par";
			this.numLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// matricePicBox
			// 
			this.matricePicBox.Location = new System.Drawing.Point(128, 48);
			this.matricePicBox.Name = "matricePicBox";
			this.matricePicBox.Size = new System.Drawing.Size(100, 100);
			this.matricePicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.matricePicBox.TabIndex = 10;
			this.matricePicBox.TabStop = false;
			// 
			// coeffTBox
			// 
			this.coeffTBox.Location = new System.Drawing.Point(120, 8);
			this.coeffTBox.Name = "coeffTBox";
			this.coeffTBox.Size = new System.Drawing.Size(32, 20);
			this.coeffTBox.TabIndex = 11;
			this.coeffTBox.Text = "1";
			this.coeffTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.coeffTBox_KeyPress);
			// 
			// indexUpDown
			// 
			this.indexUpDown.Location = new System.Drawing.Point(88, 72);
			this.indexUpDown.Maximum = new System.Decimal(new int[] {
																		7,
																		0,
																		0,
																		0});
			this.indexUpDown.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.indexUpDown.Name = "indexUpDown";
			this.indexUpDown.ReadOnly = true;
			this.indexUpDown.Size = new System.Drawing.Size(32, 20);
			this.indexUpDown.TabIndex = 14;
			this.indexUpDown.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.indexUpDown.ValueChanged += new System.EventHandler(this.indexUpDown_ValueChanged);
			// 
			// operationCombo
			// 
			this.operationCombo.Items.AddRange(new object[] {
																"Multiplier",
																"Diviser",
																"Additionner",
																"Soustraire"});
			this.operationCombo.Location = new System.Drawing.Point(0, 8);
			this.operationCombo.Name = "operationCombo";
			this.operationCombo.Size = new System.Drawing.Size(80, 21);
			this.operationCombo.TabIndex = 15;
			this.operationCombo.Text = "Multiplier";
			this.operationCombo.SelectedIndexChanged += new System.EventHandler(this.operationCombo_SelectedIndexChanged);
			// 
			// MultiplyKernelForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 158);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.operationCombo,
																		  this.indexUpDown,
																		  this.coeffTBox,
																		  this.matricePicBox,
																		  this.numLbl,
																		  this.niv7CB,
																		  this.niv5CB,
																		  this.niv3CB,
																		  this.carreRB,
																		  this.colonneRB,
																		  this.ligneRB,
																		  this.toutRB});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "MultiplyKernelForm";
			this.Text = "Gfx - multiplication/division";
			((System.ComponentModel.ISupportInitialize)(this.indexUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Maps a preview number to a file: 0..6 are rows 1..7, 7..13 are columns 1..7, 14..20 are
		/// the square-level combinations, and 21 is the whole kernel. Any other number loads
		/// rien.jpg. A load error is reported in a message box naming the path.
		/// </summary>
		protected void changePic(int p)
		{
			string directory = GfxMainForm.currentDirectory+"images\\";
			string str = null;
			try
			{
				switch (p)
				{
					case 0	:	str = directory+"ligne1.jpg";
						break;
					case 1	:	str = directory+"ligne2.jpg";
						break;
					case 2	:	str = directory+"ligne3.jpg";
						break;
					case 3	:	str = directory+"ligne4.jpg";
						break;
					case 4	:	str = directory+"ligne5.jpg";
						break;
					case 5	:	str = directory+"ligne6.jpg";
						break;
					case 6	:	str = directory+"ligne7.jpg";
						break;
					case 7	:	str = directory+"colonne1.jpg";
						break;
					case 8	:	str = directory+"colonne2.jpg";
						break;
					case 9	:	str = directory+"colonne3.jpg";
						break;
					case 10	:	str = directory+"colonne4.jpg";
						break;
					case 11	:	str = directory+"colonne5.jpg";
						break;
					case 12	:	str = directory+"colonne6.jpg";
						break;
					case 13	:	str = directory+"colonne7.jpg";
						break;
					case 14	:	str = directory+"kernel3.jpg";
						break;
					case 15	:	str = directory+"kernel5.jpg";
						break;
					case 16	:	str = directory+"kernel7.jpg";
						break;
					case 17	:	str = directory+"kernel35.jpg";
						break;
					case 18	:	str = directory+"kernel37.jpg";
						break;
					case 19	:	str = directory+"kernel57.jpg";
						break;
					case 20	:	str = directory+"kernel357.jpg";
						break;
					case 21	:	str = directory+"tout.jpg";
						break;
					default	:	str = directory+"rien.jpg";
						break;
				}
				// GDI+ sous Mono ne suit pas MONO_IOMAP : le chemin lui est donné avec des barres obliques.
				if (image != null) image.Dispose();
				image = new Bitmap(str.Replace('\\', '/'));
				matricePicBox.Image = image;
			}
			catch (Exception e1)
			{
				MessageBox.Show("problème avec l'image "+str+"\n\n"+e1.Message);
			}
		}

		/// <summary>
		/// Encodes the three level flags as a preview number. For example, niveaux {1,0,1} gives 18
		/// (kernel37.jpg), and all zeros gives 22, which falls to the default rien.jpg.
		/// </summary>
		protected void changeCarrePic()
		{
			if (niveaux[0] == 1)
			{
				if (niveaux[1] == 1)
				{
					if (niveaux[2] == 1)
						changePic(20);
					else
						changePic(17);
				}
				else
				{
					if (niveaux[2] == 1)
						changePic(18);
					else
						changePic(14);
				}
			}
			else
			{
				if (niveaux[1] == 1)
				{
					if (niveaux[2] == 1)
						changePic(19);
					else
						changePic(15);
				}
				else
				{
					if (niveaux[2] == 1)
						changePic(16);
					else
						changePic(22);
				}
			}
		}
	
		/// <summary>
		/// Only Enter commits the value. The text is checked by the parent form's
		/// checkTextIntValue2 with bounds -1000..1000, and the returned value is stored and written
		/// back into the box before being sent with the current selection.
		/// </summary>
		private void coeffTBox_KeyPress(object o, KeyPressEventArgs e)
		{
			string str = coeffTBox.Text;
			int min = -1000, max = 1000;
			if (e.KeyChar == '\r')
			{
				coeffVal = kernelForm.parentForm.checkTextIntValue2(str, 
					min, max, 5);
				coeffTBox.Text = ""+coeffVal;
				kernelForm.doCoeffChange(coeffVal, operation, choix, index, niveaux);
			}
		}

		/// <summary>
		/// Each radio handler ignores unchecking events and guarded calls, then unchecks the other
		/// buttons. It also enables only the controls its mode uses, sets choix and refreshes the
		/// preview.
		/// </summary>
		private void toutRB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!dontCheckChoice)
			{
				if (toutRB.Checked)
				{
					dontCheckChoice = true;
					ligneRB.Checked = false;
					colonneRB.Checked = false;
					indexUpDown.Enabled = false;
					carreRB.Checked = false;
					niv3CB.Enabled = false;
					niv5CB.Enabled = false;
					niv7CB.Enabled = false;
					choix = 0;
					changePic(21);
					dontCheckChoice = false;
				}
			}
		}

		private void ligneRB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!dontCheckChoice)
			{
				if (ligneRB.Checked)
				{
					dontCheckChoice = true;
					indexUpDown.Enabled = true;
					toutRB.Checked = false;
					colonneRB.Checked = false;
					carreRB.Checked = false;
					niv3CB.Enabled = false;
					niv5CB.Enabled = false;
					niv7CB.Enabled = false;
					choix = 1;
					// Row previews occupy numbers 0..6, so row 3 shows changePic(2), ligne3.jpg.
					changePic(index-1);
					dontCheckChoice = false;
				}
			}
		}

		private void colonneRB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!dontCheckChoice)
			{
				if (colonneRB.Checked)
				{
					dontCheckChoice = true;
					indexUpDown.Enabled = true;
					ligneRB.Checked = false;
					toutRB.Checked = false;
					carreRB.Checked = false;
					niv3CB.Enabled = false;
					niv5CB.Enabled = false;
					niv7CB.Enabled = false;
					choix = 2;
					// Column previews occupy numbers 7..13, so column 3 shows changePic(9),
					// colonne3.jpg.
					changePic(index+6);
					dontCheckChoice = false;
				}
			}
		}

		private void carreRB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!dontCheckChoice)
			{
				if (carreRB.Checked)
				{
					dontCheckChoice = true;
					ligneRB.Checked = false;
					colonneRB.Checked = false;
					indexUpDown.Enabled = false;
					toutRB.Checked = false;
					niv3CB.Enabled = true;
					niv5CB.Enabled = true;
					niv7CB.Enabled = true;
					choix = 3;
					changeCarrePic();
					dontCheckChoice = false;
				}
			}
		}

		/// <summary>
		/// The spinner is enabled only in row or column mode, so any state other than row is
		/// treated as column.
		/// </summary>
		private void indexUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			index = (int)indexUpDown.Value;
			if (ligneRB.Checked)
				changePic(index-1);
			else
				changePic(index+6);
		}

		private void operationCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			operation = operationCombo.SelectedIndex;
		}

		/// <summary>
		/// Each level handler flips its flag on every change event rather than reading Checked, so
		/// niveaux mirrors the checkbox only because each change fires once.
		/// </summary>
		private void niv3CB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (niveaux[0] == 1)
				niveaux[0] = 0;
			else
				niveaux[0] = 1;
			changeCarrePic();
		}

		private void niv5CB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (niveaux[1] == 1)
				niveaux[1] = 0;
			else
				niveaux[1] = 1;
			changeCarrePic();
		}

		private void niv7CB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (niveaux[2] == 1)
				niveaux[2] = 0;
			else
				niveaux[2] = 1;
			changeCarrePic();
		}
	}
}
