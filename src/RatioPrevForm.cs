/*
 * A preview dialog that scales the red, green and blue channels by separate factors using
 * FiltreRatio. Each vertical slider position is turned into a factor and shown in its read-only
 * text box. The filter runs only when the mouse is released on a slider. The result goes to this
 * preview and to the parent window, with the selection drawn over it when selection mode is on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de RatioPrevForm.
	/// </summary>
	public class RatioPrevForm : Gfx2.GfxPreviewForm
	{
		private System.Windows.Forms.Label ratioLbl;
		private System.Windows.Forms.TextBox RTBox;
		private System.Windows.Forms.TextBox GTBox;
		private System.Windows.Forms.TextBox BTBox;
		private System.Windows.Forms.Label Rlbl;
		private System.Windows.Forms.Label Glbl;
		private System.Windows.Forms.Label Blbl;
		private System.Windows.Forms.TrackBar bBar;
		private System.Windows.Forms.TrackBar gBar;
		private System.Windows.Forms.TrackBar rBar;
		/// <summary>
		/// Each channel factor is 1 when unchanged. Its range runs from 0 at slider position -60 up
		/// to 5 at position 80.
		/// </summary>
		protected float ratioR;
		protected float ratioG;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		protected float ratioB;

		private System.ComponentModel.IContainer components = null;

		public RatioPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			this.ratioR = 1;
			this.ratioG = 1;
			this.ratioB = 1;
			// These limits replace the designer's default 0 to 10 range. The uneven split gives
			// the attenuating side 60 steps and the boosting side 80 steps.
			this.rBar.Maximum = 80;
			this.rBar.Minimum = -60;
			this.gBar.Maximum = 80;
			this.gBar.Minimum = -60;
			this.bBar.Maximum = 80;
			this.bBar.Minimum = -60;
			this.RTBox.ReadOnly = true;
			this.GTBox.ReadOnly = true;
			this.BTBox.ReadOnly = true;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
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
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.ratioLbl = new System.Windows.Forms.Label();
			this.RTBox = new System.Windows.Forms.TextBox();
			this.GTBox = new System.Windows.Forms.TextBox();
			this.BTBox = new System.Windows.Forms.TextBox();
			this.Rlbl = new System.Windows.Forms.Label();
			this.Glbl = new System.Windows.Forms.Label();
			this.Blbl = new System.Windows.Forms.Label();
			this.bBar = new System.Windows.Forms.TrackBar();
			this.gBar = new System.Windows.Forms.TrackBar();
			this.rBar = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.bBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// ratioLbl
			// 
			this.ratioLbl.Location = new System.Drawing.Point(184, 0);
			this.ratioLbl.Name = "ratioLbl";
			this.ratioLbl.Size = new System.Drawing.Size(240, 16);
			this.ratioLbl.TabIndex = 2;
			this.ratioLbl.Text = "Accentuation - Atténuation des composantes";
			// 
			// RTBox
			// 
			this.RTBox.Location = new System.Drawing.Point(248, 32);
			this.RTBox.Name = "RTBox";
			this.RTBox.ReadOnly = true;
			this.RTBox.Size = new System.Drawing.Size(40, 23);
			this.RTBox.TabIndex = 3;
			this.RTBox.Text = "1";
			// 
			// GTBox
			// 
			this.GTBox.Location = new System.Drawing.Point(336, 32);
			this.GTBox.Name = "GTBox";
			this.GTBox.ReadOnly = true;
			this.GTBox.Size = new System.Drawing.Size(40, 23);
			this.GTBox.TabIndex = 4;
			this.GTBox.Text = "1";
			// 
			// BTBox
			// 
			this.BTBox.Location = new System.Drawing.Point(424, 32);
			this.BTBox.Name = "BTBox";
			this.BTBox.ReadOnly = true;
			this.BTBox.Size = new System.Drawing.Size(40, 23);
			this.BTBox.TabIndex = 5;
			this.BTBox.Text = "1";
			// 
			// Rlbl
			// 
			this.Rlbl.Location = new System.Drawing.Point(208, 32);
			this.Rlbl.Name = "Rlbl";
			this.Rlbl.Size = new System.Drawing.Size(40, 23);
			this.Rlbl.TabIndex = 6;
			this.Rlbl.Text = "Rouge";
			this.Rlbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Glbl
			// 
			this.Glbl.Location = new System.Drawing.Point(304, 32);
			this.Glbl.Name = "Glbl";
			this.Glbl.Size = new System.Drawing.Size(32, 23);
			this.Glbl.TabIndex = 7;
			this.Glbl.Text = "Vert";
			this.Glbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Blbl
			// 
			this.Blbl.Location = new System.Drawing.Point(392, 32);
			this.Blbl.Name = "Blbl";
			this.Blbl.Size = new System.Drawing.Size(32, 23);
			this.Blbl.TabIndex = 8;
			this.Blbl.Text = "Bleu";
			this.Blbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bBar
			// 
			this.bBar.Location = new System.Drawing.Point(408, 56);
			this.bBar.Name = "bBar";
			this.bBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.bBar.Size = new System.Drawing.Size(45, 144);
			this.bBar.TabIndex = 9;
			this.bBar.TickFrequency = 20;
			this.bBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.bBar.Scroll += new System.EventHandler(this.bBar_Scroll);
			// 
			// gBar
			// 
			this.gBar.Location = new System.Drawing.Point(320, 56);
			this.gBar.Name = "gBar";
			this.gBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.gBar.Size = new System.Drawing.Size(45, 144);
			this.gBar.TabIndex = 10;
			this.gBar.TickFrequency = 20;
			this.gBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.gBar.Scroll += new System.EventHandler(this.gBar_Scroll);
			// 
			// rBar
			// 
			this.rBar.Location = new System.Drawing.Point(232, 56);
			this.rBar.Name = "rBar";
			this.rBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.rBar.Size = new System.Drawing.Size(45, 144);
			this.rBar.TabIndex = 11;
			this.rBar.TickFrequency = 20;
			this.rBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.rBar.Scroll += new System.EventHandler(this.rBar_Scroll);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(160, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Maximum";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(160, 120);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 24);
			this.label2.TabIndex = 13;
			this.label2.Text = "Initial";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(160, 176);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "Minimum";
			// 
			// RatioPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label3,
																		  this.label2,
																		  this.label1,
																		  this.rBar,
																		  this.gBar,
																		  this.bBar,
																		  this.Blbl,
																		  this.Glbl,
																		  this.Rlbl,
																		  this.BTBox,
																		  this.GTBox,
																		  this.picBox,
																		  this.RTBox,
																		  this.ratioLbl});
			this.Name = "RatioPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.bBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds a FiltreRatio from the three current factors, keeps it as filtre, and filters the
		/// original image. The result appears in this preview and in the parent, drawn through
		/// drawSelection when selection mode is on.
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltreRatio f = new FiltreRatio(this.ratioR, this.ratioG, this.ratioB);
			this.filtre = f;
			this.courante = this.doFilter(f, this.imageColors, this.originale.Width, originale.Height, false);
			this.showImage(courante);
			if (Gfx2.GfxMainForm.SelectionOn)
			{
				this.parent.showImage(drawSelection(courante));
			}
			else
			{
				this.parent.showImage(courante);
			}			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Negative positions divide by 60 and positive ones by 20. So -30 gives 1 - 0.5 = 0.5, 0
		/// gives 1, and 40 gives 1 + 2 = 3.
		/// </summary>
		private void bBar_Scroll(object sender, System.EventArgs e)
		{
			float posit = this.bBar.Value;
			if (posit < 0)
				this.ratioB = 1 + posit/60;
			else
				this.ratioB = 1 + posit/20;
			this.BTBox.Text = "" + ratioB;				
		}

		/// <summary>
		/// Uses the same mapping as the blue slider. For example, -60 gives 0 and 80 gives 5.
		/// </summary>
		private void gBar_Scroll(object sender, System.EventArgs e)
		{
			float posit = this.gBar.Value;
			if (posit < 0)
				this.ratioG = 1 + posit/60;
			else
				this.ratioG = 1 + posit/20;
			this.GTBox.Text = "" + ratioG;				
		}

		/// <summary>
		/// Uses the same mapping as the other sliders. For example, 20 gives 2.
		/// </summary>
		private void rBar_Scroll(object sender, System.EventArgs e)
		{
			float posit = this.rBar.Value;
			if (posit < 0)
				this.ratioR = 1 + posit/60;
			else
				this.ratioR = 1 + posit/20;
			this.RTBox.Text = "" + ratioR;				
		}

		/// <summary>
		/// The three sliders share this handler, so filtering happens once per release instead of
		/// on every scroll step.
		/// </summary>
		protected void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

	}
}
