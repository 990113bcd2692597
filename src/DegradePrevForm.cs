/*
 * Preview window for the gradient filter. Picking either colour, switching direction, or releasing
 * the opacity slider builds a new FiltreDegrade from the dialog colours, the vertical choice and
 * alpha. It runs that filter on the inherited image data and shows the result both here and in the
 * parent window. Dragging the slider only updates alpha and the read-only text box, so the filter
 * runs once per release rather than on every scroll step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Fenêtre du filtre de dégradé : de la première couleur à la seconde, horizontal ou
	/// vertical, posé sur l'image avec l'opacité choisie.
	/// </summary>
	public class DegradePrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label couleursLbl;
		private System.Windows.Forms.PictureBox debutPicBox;
		private System.Windows.Forms.PictureBox finPicBox;
		private System.Windows.Forms.ColorDialog debutColDialog;
		private System.Windows.Forms.ColorDialog finColDialog;
		private System.Windows.Forms.RadioButton horizontalRB;
		private System.Windows.Forms.RadioButton verticalRB;
		private System.Windows.Forms.Label alphaLbl;
		private System.Windows.Forms.TrackBar alphaBar;
		private System.Windows.Forms.TextBox alphaTBox;

		private System.ComponentModel.Container components = null;

		protected int alpha;

		public DegradePrevForm()
		{
			InitializeComponent();
			// This must match the designer's alphaBar.Value and alphaTBox.Text of 128, or the
			// first run would use an opacity different from the one displayed.
			alpha = 128;
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.couleursLbl = new System.Windows.Forms.Label();
			this.debutPicBox = new System.Windows.Forms.PictureBox();
			this.finPicBox = new System.Windows.Forms.PictureBox();
			this.debutColDialog = new System.Windows.Forms.ColorDialog();
			this.finColDialog = new System.Windows.Forms.ColorDialog();
			this.horizontalRB = new System.Windows.Forms.RadioButton();
			this.verticalRB = new System.Windows.Forms.RadioButton();
			this.alphaLbl = new System.Windows.Forms.Label();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			this.alphaTBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// couleursLbl
			// 
			this.couleursLbl.Location = new System.Drawing.Point(168, 8);
			this.couleursLbl.Name = "couleursLbl";
			this.couleursLbl.Size = new System.Drawing.Size(152, 16);
			this.couleursLbl.TabIndex = 2;
			this.couleursLbl.Text = "Couleurs du dégradé";
			// 
			// debutPicBox
			// 
			this.debutPicBox.BackColor = System.Drawing.Color.Black;
			this.debutPicBox.Location = new System.Drawing.Point(176, 32);
			this.debutPicBox.Name = "debutPicBox";
			this.debutPicBox.Size = new System.Drawing.Size(24, 24);
			this.debutPicBox.TabIndex = 3;
			this.debutPicBox.TabStop = false;
			this.debutPicBox.Click += new System.EventHandler(this.debutPicBox_Click);
			// 
			// finPicBox
			// 
			this.finPicBox.BackColor = System.Drawing.Color.White;
			this.finPicBox.Location = new System.Drawing.Point(216, 32);
			this.finPicBox.Name = "finPicBox";
			this.finPicBox.Size = new System.Drawing.Size(24, 24);
			this.finPicBox.TabIndex = 4;
			this.finPicBox.TabStop = false;
			this.finPicBox.Click += new System.EventHandler(this.finPicBox_Click);
			// 
			// debutColDialog
			// 
			this.debutColDialog.Color = System.Drawing.Color.Black;
			// 
			// finColDialog
			// 
			this.finColDialog.Color = System.Drawing.Color.White;
			// 
			// horizontalRB
			// 
			this.horizontalRB.Checked = true;
			this.horizontalRB.Location = new System.Drawing.Point(280, 32);
			this.horizontalRB.Name = "horizontalRB";
			this.horizontalRB.Size = new System.Drawing.Size(88, 24);
			this.horizontalRB.TabIndex = 5;
			this.horizontalRB.Text = "Horizontal";
			this.horizontalRB.CheckedChanged += new System.EventHandler(this.directionRB_CheckedChanged);
			// 
			// verticalRB
			// 
			this.verticalRB.Location = new System.Drawing.Point(368, 32);
			this.verticalRB.Name = "verticalRB";
			this.verticalRB.Size = new System.Drawing.Size(88, 24);
			this.verticalRB.TabIndex = 6;
			this.verticalRB.Text = "Vertical";
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(168, 80);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(152, 16);
			this.alphaLbl.TabIndex = 7;
			this.alphaLbl.Text = "Opacité du dégradé";
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(168, 96);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(248, 45);
			this.alphaBar.TabIndex = 8;
			this.alphaBar.TickFrequency = 16;
			this.alphaBar.Value = 128;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.alphaBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// alphaTBox
			// 
			this.alphaTBox.Location = new System.Drawing.Point(376, 72);
			this.alphaTBox.Name = "alphaTBox";
			this.alphaTBox.ReadOnly = true;
			this.alphaTBox.Size = new System.Drawing.Size(32, 23);
			this.alphaTBox.TabIndex = 9;
			this.alphaTBox.Text = "128";
			// 
			// DegradePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.alphaTBox,
																		  this.alphaBar,
																		  this.alphaLbl,
																		  this.verticalRB,
																		  this.horizontalRB,
																		  this.finPicBox,
																		  this.debutPicBox,
																		  this.picBox,
																		  this.couleursLbl});
			this.Name = "DegradePrevForm";
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Keeps the new filter in filtre and its output in courante. When a selection is active,
		/// the parent receives the image with the selection drawn over it.
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltreDegrade filtreDegrade = new FiltreDegrade(debutColDialog.Color, finColDialog.Color, verticalRB.Checked, alpha);
			filtre = filtreDegrade;
			courante = doFilter(filtreDegrade, imageColors, originale.Width, originale.Height, false);
			showImage(courante);
			if (GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			Cursor.Current = Cursors.Default;
		}

		private void debutPicBox_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog leaves both the swatch colour and the image unchanged.
			if (debutColDialog.ShowDialog() == DialogResult.OK)
			{
				debutPicBox.BackColor = debutColDialog.Color;
				launchFilter();
			}
		}

		private void finPicBox_Click(object sender, System.EventArgs e)
		{
			if (finColDialog.ShowDialog() == DialogResult.OK)
			{
				finPicBox.BackColor = finColDialog.Color;
				launchFilter();
			}
		}

		/// <summary>
		/// Seul le bouton horizontal est suivi : il change à chaque changement de direction.
		/// </summary>
		private void directionRB_CheckedChanged(object sender, System.EventArgs e)
		{
			launchFilter();
		}

		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			alpha = alphaBar.Value;
			alphaTBox.Text = "" + alpha;
		}

		private void alphaBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}
	}
}
