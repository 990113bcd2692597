/*
 * Previews a colour-adaptation filter built from a reference colour, a new colour, an invert flag
 * and three channel checkboxes. The radio buttons pick which of the two colours the RGB track bars
 * edit. setColor updates a colour, its swatch and the bars together. Bar Scroll events only
 * recolour, and the filter reruns on MouseUp. launchFilter builds a fresh FiltreAdaptateur from
 * this state, filters the inherited image data and shows the result here and in the parent window.
 * The public static flags ColorSelecting and Running are set by the constructor and cleared when
 * the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Permet de changer prévisualiser les effets
	/// de l'adaptateur.
	/// </summary>
	public class AdaptateurPrevForm : GfxPreviewForm
	{
		/// <summary>
		/// Describe the color to be adapted FROM
		/// </summary>
		public static int RefColor = 0;

		/// <summary>
		/// Describe the color to be adapted TO
		/// </summary>
		public static int NewColor = 1;

		/// <summary>
		/// Apply to the color currently selected by the radio buttons
		/// </summary>
		public static int AutomaticColor = 2;

		/// <summary>
		/// Apply to the color not currently selected by the radio buttons
		/// </summary>
		public static int OtherColor = 3;

		/// <summary>
		/// true when a color is being set
		/// </summary>
		public static bool ColorSelecting = false;

		/// <summary>
		/// true when this form is running
		/// </summary>
		public static bool Running = false;

		#region Private
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.PictureBox refColorPicBox;
		private System.Windows.Forms.CheckBox rougeCB;
		private System.Windows.Forms.CheckBox vertCB;
		private System.Windows.Forms.CheckBox bleuCB;
		private System.Windows.Forms.TrackBar rougeBar;
		private System.Windows.Forms.TrackBar vertBar;
		private System.Windows.Forms.TrackBar bleuBar;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.NumericUpDown rougeUpDown;
		private System.Windows.Forms.NumericUpDown vertUpDown;
		private System.Windows.Forms.NumericUpDown bleuUpDown;
		private System.Windows.Forms.ColorDialog refColorDialog;
		private System.Windows.Forms.PictureBox newColorPicBox;
		private System.Windows.Forms.RadioButton newColRB;
		private System.Windows.Forms.RadioButton refColRB;
		private System.Windows.Forms.ColorDialog newColorDialog;
		private System.Windows.Forms.PictureBox invertPicBox;
		private System.Windows.Forms.Label invertLbl;
		/// <summary>
		/// refColor and newColor are the values handed to the filter; the swatches and bars only
		/// mirror them and are written separately, so each change must update both.
		/// </summary>
		protected Color refColor;
		protected Color newColor;
		/// <summary>
		/// Holds the result of the last colour dialog shown by either swatch.
		/// </summary>
		protected DialogResult dlg;
		/// <summary>
		/// Toggled by clicking invertPicBox, whose colour shows the state: LemonChiffon when off,
		/// YellowGreen when on.
		/// </summary>
		protected bool invert;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Public

		/// <summary>
		/// Le constructeur
		/// </summary>
		public AdaptateurPrevForm()
		{
			InitializeComponent();
			// Black matches the designer's swatch colours and the bars' default value of 0, so the
			// controls agree with the state at start.
			refColor = Color.Black;
			newColor = Color.Black;
			invert = false;
			// Both flags stay true until AdaptateurPrevForm_Closing resets them.
			ColorSelecting = true;
			Running = true;
		}

		#endregion

		#region Protected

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

		/// <summary>
		/// Change une des couleurs de l'adaptateur
		/// </summary>
		/// <param name="c">
		/// La nouvelle couleur
		/// </param>
		/// <param name="launch">
		/// true: Effectuer l'adaptation
		/// false: Ne pas lancer le filtre.
		/// </param>
		/// <param name="which">
		/// 0: Couleur réference
		/// 1: Nouvelle couleur
		/// 2: Appliquer à la couleur selectionnée
		/// 3: Appliquer à l'autre couleur,
		///		le radio button doit gerer la selection de la couleur.
		/// </param>
		public void setColor(Color c, Boolean launch, int which)
		{
			// If which is not 0 to 3, no colour changes but the bars are still set to these zeros.
			int red=0, vert=0, bleu=0;
			Boolean doSetBars =true;

			switch(which)
			{
				case 0:
					refColor = c;
					refColorPicBox.BackColor = refColor;
					red = refColor.R;
					vert = refColor.G;
					bleu = refColor.B;
					break;
				case 1:
					newColor = c;
					newColorPicBox.BackColor = newColor;
					red = newColor.R;
					vert = newColor.G;
					bleu = newColor.B;
					break;
				case 2:
					// Case 2 follows the radio selection: with refColRB checked, c becomes
					// refColor.
					if(refColRB.Checked)
					{
						refColor = c;
						refColorPicBox.BackColor = refColor;
						red = refColor.R;
						vert = refColor.G;
						bleu = refColor.B;
					}
					else
					{
						newColor = c;
						newColorPicBox.BackColor = newColor;
						red = newColor.R;
						vert = newColor.G;
						bleu = newColor.B;
					}
					break;
				case 3:
					// Case 3 writes the colour that is not selected, so the bars keep showing the
					// selected colour and are left alone.
					doSetBars = false;
					if(!refColRB.Checked)
					{
						refColor = c;
						refColorPicBox.BackColor = refColor;
						red = refColor.R;
						vert = refColor.G;
						bleu = refColor.B;
					}
					else
					{
						newColor = c;
						newColorPicBox.BackColor = newColor;
						red = newColor.R;
						vert = newColor.G;
						bleu = newColor.B;
					}
					break;
			}

			if(doSetBars)
			{
				// Colour components are 0 to 255, the same range as the bars and up-downs. Setting
				// Value from code raises no Scroll event, so the colour is not rebuilt here.
				rougeBar.Value = red;
				rougeUpDown.Value = red;
				vertBar.Value = vert;
				vertUpDown.Value = vert;
				bleuBar.Value = bleu;
				bleuUpDown.Value = bleu;
			}

			// refColRB_CheckedChanged passes false to refresh the bars without rerunning the
			// filter when no colour has changed.
			if(launch)
			{
				launchFilter();
			}
		}

		/// <summary>
		/// Applique le filtre et affiche le résultat dans les composants
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			// A new filter object is built on each run so it picks up the current colours, invert
			// flag and channel checkboxes.
			FiltreAdaptateur fa = new FiltreAdaptateur(
												refColor,
												newColor,
												invert,
												rougeCB.Checked,
												vertCB.Checked,
												bleuCB.Checked);
			filtre = fa;
			// The input is imageColors with originale's width and height; the result is kept in
			// courante for display.
			courante = doFilter(fa,imageColors,originale.Width,originale.Height,false);
			showImage(courante);
			
			// Remet en place les bordures de sélection dans la fenêtre principale
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);

			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Private

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.refColorPicBox = new System.Windows.Forms.PictureBox();
            this.rougeCB = new System.Windows.Forms.CheckBox();
            this.vertCB = new System.Windows.Forms.CheckBox();
            this.bleuCB = new System.Windows.Forms.CheckBox();
            this.rougeBar = new System.Windows.Forms.TrackBar();
            this.vertBar = new System.Windows.Forms.TrackBar();
            this.bleuBar = new System.Windows.Forms.TrackBar();
            this.compoLbl = new System.Windows.Forms.Label();
            this.rougeUpDown = new System.Windows.Forms.NumericUpDown();
            this.vertUpDown = new System.Windows.Forms.NumericUpDown();
            this.bleuUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.refColorDialog = new System.Windows.Forms.ColorDialog();
            this.newColorPicBox = new System.Windows.Forms.PictureBox();
            this.newColRB = new System.Windows.Forms.RadioButton();
            this.refColRB = new System.Windows.Forms.RadioButton();
            this.newColorDialog = new System.Windows.Forms.ColorDialog();
            this.invertPicBox = new System.Windows.Forms.PictureBox();
            this.invertLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.rougeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vertBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bleuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rougeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vertUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bleuUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // picBox
            // 
            this.picBox.Visible = true;
            // 
            // refColorPicBox
            // 
            this.refColorPicBox.BackColor = System.Drawing.Color.Black;
            this.refColorPicBox.Location = new System.Drawing.Point(408, 112);
            this.refColorPicBox.Name = "refColorPicBox";
            this.refColorPicBox.Size = new System.Drawing.Size(32, 32);
            this.refColorPicBox.TabIndex = 2;
            this.refColorPicBox.TabStop = false;
            this.refColorPicBox.Click += new System.EventHandler(this.refColorPicBox_Click);
            // 
            // rougeCB
            // 
            this.rougeCB.Checked = true;
            this.rougeCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rougeCB.Location = new System.Drawing.Point(280, 32);
            this.rougeCB.Name = "rougeCB";
            this.rougeCB.Size = new System.Drawing.Size(56, 24);
            this.rougeCB.TabIndex = 3;
            this.rougeCB.Text = "Rouge";
            this.rougeCB.CheckedChanged += new System.EventHandler(this.rougeCB_CheckedChanged);
            // 
            // vertCB
            // 
            this.vertCB.Checked = true;
            this.vertCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vertCB.Location = new System.Drawing.Point(344, 32);
            this.vertCB.Name = "vertCB";
            this.vertCB.Size = new System.Drawing.Size(56, 24);
            this.vertCB.TabIndex = 4;
            this.vertCB.Text = "Verte";
            this.vertCB.CheckedChanged += new System.EventHandler(this.vertCB_CheckedChanged);
            // 
            // bleuCB
            // 
            this.bleuCB.Checked = true;
            this.bleuCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.bleuCB.Location = new System.Drawing.Point(408, 32);
            this.bleuCB.Name = "bleuCB";
            this.bleuCB.Size = new System.Drawing.Size(56, 24);
            this.bleuCB.TabIndex = 5;
            this.bleuCB.Text = "Bleue";
            this.bleuCB.CheckedChanged += new System.EventHandler(this.bleuCB_CheckedChanged);
            // 
            // rougeBar
            // 
            this.rougeBar.Location = new System.Drawing.Point(152, 8);
            this.rougeBar.Maximum = 255;
            this.rougeBar.Name = "rougeBar";
            this.rougeBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.rougeBar.Size = new System.Drawing.Size(45, 184);
            this.rougeBar.TabIndex = 6;
            this.rougeBar.TickFrequency = 15;
            this.rougeBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
            this.rougeBar.Scroll += new System.EventHandler(this.rougeBar_Scroll);
            // 
            // vertBar
            // 
            this.vertBar.Location = new System.Drawing.Point(192, 8);
            this.vertBar.Maximum = 255;
            this.vertBar.Name = "vertBar";
            this.vertBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.vertBar.Size = new System.Drawing.Size(45, 184);
            this.vertBar.TabIndex = 7;
            this.vertBar.TickFrequency = 15;
            this.vertBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
            this.vertBar.Scroll += new System.EventHandler(this.vertBar_Scroll);
            // 
            // bleuBar
            // 
            this.bleuBar.Location = new System.Drawing.Point(232, 8);
            this.bleuBar.Maximum = 255;
            this.bleuBar.Name = "bleuBar";
            this.bleuBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.bleuBar.Size = new System.Drawing.Size(45, 184);
            this.bleuBar.TabIndex = 8;
            this.bleuBar.TickFrequency = 15;
            this.bleuBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
            this.bleuBar.Scroll += new System.EventHandler(this.bleuBar_Scroll);
            // 
            // compoLbl
            // 
            this.compoLbl.Location = new System.Drawing.Point(304, 8);
            this.compoLbl.Name = "compoLbl";
            this.compoLbl.Size = new System.Drawing.Size(152, 16);
            this.compoLbl.TabIndex = 13;
            this.compoLbl.Text = "Modifier les composantes";
            // 
            // rougeUpDown
            // 
            this.rougeUpDown.Location = new System.Drawing.Point(152, 192);
            this.rougeUpDown.Maximum = new System.Decimal(new int[] {
            255,
            0,
            0,
            0});
            this.rougeUpDown.Name = "rougeUpDown";
            this.rougeUpDown.Size = new System.Drawing.Size(40, 23);
            this.rougeUpDown.TabIndex = 14;
            // 
            // vertUpDown
            // 
            this.vertUpDown.Location = new System.Drawing.Point(192, 192);
            this.vertUpDown.Maximum = new System.Decimal(new int[] {
            255,
            0,
            0,
            0});
            this.vertUpDown.Name = "vertUpDown";
            this.vertUpDown.Size = new System.Drawing.Size(40, 23);
            this.vertUpDown.TabIndex = 15;
            // 
            // bleuUpDown
            // 
            this.bleuUpDown.Location = new System.Drawing.Point(232, 192);
            this.bleuUpDown.Maximum = new System.Decimal(new int[] {
            255,
            0,
            0,
            0});
            this.bleuUpDown.Name = "bleuUpDown";
            this.bleuUpDown.Size = new System.Drawing.Size(40, 23);
            this.bleuUpDown.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(152, 216);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 17;
            this.label3.Text = "Rouge";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(192, 216);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 18;
            this.label4.Text = "Vert";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(232, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 16);
            this.label5.TabIndex = 19;
            this.label5.Text = "Bleu";
            // 
            // newColorPicBox
            // 
            this.newColorPicBox.BackColor = System.Drawing.Color.Black;
            this.newColorPicBox.Location = new System.Drawing.Point(408, 152);
            this.newColorPicBox.Name = "newColorPicBox";
            this.newColorPicBox.Size = new System.Drawing.Size(32, 32);
            this.newColorPicBox.TabIndex = 20;
            this.newColorPicBox.TabStop = false;
            this.newColorPicBox.Click += new System.EventHandler(this.newColorPicBox_Click);
            // 
            // newColRB
            // 
            this.newColRB.Location = new System.Drawing.Point(320, 152);
            this.newColRB.Name = "newColRB";
            this.newColRB.Size = new System.Drawing.Size(72, 32);
            this.newColRB.TabIndex = 21;
            this.newColRB.Text = "Nouvelle couleur";
            this.newColRB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // refColRB
            // 
            this.refColRB.Checked = true;
            this.refColRB.Location = new System.Drawing.Point(320, 112);
            this.refColRB.Name = "refColRB";
            this.refColRB.Size = new System.Drawing.Size(80, 32);
            this.refColRB.TabIndex = 22;
            this.refColRB.TabStop = true;
            this.refColRB.Text = "Couleur de référence";
            this.refColRB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.refColRB.CheckedChanged += new System.EventHandler(this.refColRB_CheckedChanged);
            // 
            // invertPicBox
            // 
            this.invertPicBox.BackColor = System.Drawing.Color.LemonChiffon;
            this.invertPicBox.Location = new System.Drawing.Point(328, 64);
            this.invertPicBox.Name = "invertPicBox";
            this.invertPicBox.Size = new System.Drawing.Size(16, 16);
            this.invertPicBox.TabIndex = 23;
            this.invertPicBox.TabStop = false;
            this.invertPicBox.Click += new System.EventHandler(this.invertPicBox_Click);
            // 
            // invertLbl
            // 
            this.invertLbl.Location = new System.Drawing.Point(352, 64);
            this.invertLbl.Name = "invertLbl";
            this.invertLbl.Size = new System.Drawing.Size(64, 16);
            this.invertLbl.TabIndex = 24;
            this.invertLbl.Text = "Inverser";
            // 
            // AdaptateurPrevForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(466, 232);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.invertLbl,
                                                                          this.invertPicBox,
                                                                          this.refColRB,
                                                                          this.newColRB,
                                                                          this.newColorPicBox,
                                                                          this.label5,
                                                                          this.label4,
                                                                          this.label3,
                                                                          this.bleuUpDown,
                                                                          this.vertUpDown,
                                                                          this.rougeUpDown,
                                                                          this.compoLbl,
                                                                          this.bleuBar,
                                                                          this.vertBar,
                                                                          this.rougeBar,
                                                                          this.bleuCB,
                                                                          this.vertCB,
                                                                          this.picBox,
                                                                          this.rougeCB,
                                                                          this.refColorPicBox});
            this.Name = "AdaptateurPrevForm";
            this.Text = "AdaptateurPrevForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AdaptateurPrevForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.rougeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vertBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bleuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rougeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vertUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bleuUpDown)).EndInit();
            this.ResumeLayout(false);

        }

		/// <summary>
		/// Rebuilds the selected colour with only the red part replaced, e.g. refColor (10,20,30)
		/// with the bar at 200 gives (200,20,30). The filter is not run here; someBar_MouseUp runs
		/// it once the bar is released.
		/// </summary>
		private void rougeBar_Scroll(object sender, System.EventArgs e)
		{
			int red = rougeBar.Value;
			if(refColRB.Checked)
			{
				refColor = Color.FromArgb(red,refColor.G,refColor.B);
				refColorPicBox.BackColor = refColor;
			}
			else
			{
				newColor = Color.FromArgb(red,newColor.G,newColor.B);
				newColorPicBox.BackColor = newColor;
			}
			rougeUpDown.Value = red;
		}

		/// <summary>
		/// Same as rougeBar_Scroll, but for the green part.
		/// </summary>
		private void vertBar_Scroll(object sender, System.EventArgs e)
		{
			int vert = vertBar.Value;
			if(refColRB.Checked)
			{
				refColor = Color.FromArgb(refColor.R,vert,refColor.B);
				refColorPicBox.BackColor = refColor;
			}
			else
			{
				newColor = Color.FromArgb(newColor.R,vert,newColor.B);
				newColorPicBox.BackColor = newColor;
			}
			vertUpDown.Value = vert;
		}

		/// <summary>
		/// Same as rougeBar_Scroll, but for the blue part.
		/// </summary>
		private void bleuBar_Scroll(object sender, System.EventArgs e)
		{
			int bleu = bleuBar.Value;
			if(refColRB.Checked)
			{
				refColor = Color.FromArgb(refColor.R,refColor.G,bleu);
				refColorPicBox.BackColor = refColor;
			}
			else
			{
				newColor = Color.FromArgb(newColor.R,newColor.G,bleu);
				newColorPicBox.BackColor = newColor;
			}
			bleuUpDown.Value = bleu;
		}

		private void refColorPicBox_Click(object sender, System.EventArgs e)
		{
			// A cancelled dialog leaves the colour, swatch and preview unchanged.
			dlg = refColorDialog.ShowDialog();
			if(dlg == DialogResult.OK)
			{
				// The bars are moved only when this colour is the one selected by the radio
				// buttons. Otherwise only the colour and swatch change; the filter is rerun either
				// way.
				if(refColRB.Checked)
					setColor(refColorDialog.Color,true,Gfx2.AdaptateurPrevForm.RefColor);
				else
				{
					refColor = refColorDialog.Color;
					refColorPicBox.BackColor = refColor;
					launchFilter();
				}
			}
		}

		/// <summary>
		/// Shared by all three bars, so a drag reruns the filter only once, when the mouse is
		/// released.
		/// </summary>
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		private void AdaptateurPrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only the flags are reset; closing is not cancelled.
			ColorSelecting = false;
			Running = false;
		}

		private void newColorPicBox_Click(object sender, System.EventArgs e)
		{
			dlg = newColorDialog.ShowDialog();
			if(dlg == DialogResult.OK)
			{
				// Mirrors refColorPicBox_Click: the bars move only when the new colour is the
				// selected one.
				if(newColRB.Checked)
					setColor(newColorDialog.Color,true,Gfx2.AdaptateurPrevForm.NewColor);
				else
				{
					newColor = newColorDialog.Color;
					newColorPicBox.BackColor = newColor;
					launchFilter();
				}
			}
		}

		/// <summary>
		/// Fires when refColRB is checked or unchecked, so this one handler covers both radio
		/// buttons. It reloads the bars from the newly selected colour without rerunning the
		/// filter.
		/// </summary>
		private void refColRB_CheckedChanged(object sender, System.EventArgs e)
		{
			if(refColRB.Checked)
				setColor(refColor,false,Gfx2.AdaptateurPrevForm.RefColor);
			else
				setColor(newColor,false,Gfx2.AdaptateurPrevForm.NewColor);
		}

		private void invertPicBox_Click(object sender, System.EventArgs e)
		{
			// Flips the flag, updates the indicator colour, then reruns the filter.
			if(invert)
			{
				invert = false;
				invertPicBox.BackColor = Color.LemonChiffon;
			}
			else
			{
				invert = true;
				invertPicBox.BackColor = Color.YellowGreen;
			}
			launchFilter();
		}

		/// <summary>
		/// Each channel checkbox reruns the filter, because launchFilter reads the Checked flags
		/// when it builds the filter.
		/// </summary>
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
		#endregion
	}
}
