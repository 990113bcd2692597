/*
 * Preview window for a relief texture. forceBar (1 to 10) sets force, and three check boxes pick
 * the red, green and blue components. Each run turns noyau(force) into a 3×3 kernel and gives it,
 * with the rgb mask, to a FiltreCustom. Dragging the bar only updates force and its read-only box;
 * the filter runs on mouse release and on every check box change. The result goes to the preview
 * and to the parent window, with the selection drawn in the parent when GfxMainForm.SelectionOn is
 * set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Fenêtre du filtre de texturation : un relief donné à l'image par un noyau d'estampage,
	/// de la force choisie, sur les composantes choisies.
	/// </summary>
	public class TexturePrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label forceLbl;
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.TextBox forceTBox;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.CheckBox rougeCB;
		private System.Windows.Forms.CheckBox vertCB;
		private System.Windows.Forms.CheckBox bleuCB;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Within this class, force is written only by the constructor and forceBar_Scroll, so it
		/// stays in the bar's range of 1 to 10.
		/// </summary>
		protected int force;
		/// <summary>
		/// One flag per component, in the order red, green, blue: 1 when checked, 0 when not. It
		/// starts at all 1 so that it matches the three boxes checked in the designer.
		/// </summary>
		private int[] rgb;

		public TexturePrevForm()
		{
			InitializeComponent();
			force = 1;
			rgb = new int[3]{1,1,1};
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

		/// <summary>
		/// Le noyau d'estampage : les voisins d'en haut à gauche retirés, ceux d'en bas à droite
		/// ajoutés, le centre gardé ; la somme vaut 1, la luminosité ne change pas.
		/// </summary>
		public static int[] noyau(int force)
		{
			// With force 3 the weights are -3,-3,0 / -3,1,3 / 0,3,3. The six ±3 cancel, so a flat
			// area keeps its value, and only differences along the diagonal produce relief.
			return new int[9]{-force, -force, 0,
							  -force, 1, force,
							  0, force, force};
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.forceLbl = new System.Windows.Forms.Label();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.forceTBox = new System.Windows.Forms.TextBox();
			this.compoLbl = new System.Windows.Forms.Label();
			this.rougeCB = new System.Windows.Forms.CheckBox();
			this.vertCB = new System.Windows.Forms.CheckBox();
			this.bleuCB = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// forceLbl
			// 
			this.forceLbl.Location = new System.Drawing.Point(168, 8);
			this.forceLbl.Name = "forceLbl";
			this.forceLbl.Size = new System.Drawing.Size(152, 16);
			this.forceLbl.TabIndex = 2;
			this.forceLbl.Text = "Force du relief";
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(168, 24);
			this.forceBar.Maximum = 10;
			this.forceBar.Minimum = 1;
			this.forceBar.Name = "forceBar";
			this.forceBar.Size = new System.Drawing.Size(248, 45);
			this.forceBar.TabIndex = 3;
			this.forceBar.Value = 1;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.forceBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// forceTBox
			// 
			this.forceTBox.Location = new System.Drawing.Point(376, 0);
			this.forceTBox.Name = "forceTBox";
			this.forceTBox.ReadOnly = true;
			this.forceTBox.Size = new System.Drawing.Size(32, 23);
			this.forceTBox.TabIndex = 4;
			this.forceTBox.Text = "1";
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(168, 152);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(112, 16);
			this.compoLbl.TabIndex = 5;
			this.compoLbl.Text = "Composantes visées:";
			// 
			// rougeCB
			// 
			this.rougeCB.Checked = true;
			this.rougeCB.CheckState = CheckState.Checked;
			this.rougeCB.Location = new System.Drawing.Point(176, 168);
			this.rougeCB.Name = "rougeCB";
			this.rougeCB.Size = new System.Drawing.Size(56, 24);
			this.rougeCB.TabIndex = 6;
			this.rougeCB.Text = "Rouge";
			this.rougeCB.CheckedChanged += new System.EventHandler(this.compoCB_CheckedChanged);
			// 
			// vertCB
			// 
			this.vertCB.Checked = true;
			this.vertCB.CheckState = CheckState.Checked;
			this.vertCB.Location = new System.Drawing.Point(248, 168);
			this.vertCB.Name = "vertCB";
			this.vertCB.Size = new System.Drawing.Size(56, 24);
			this.vertCB.TabIndex = 7;
			this.vertCB.Text = "Verte";
			this.vertCB.CheckedChanged += new System.EventHandler(this.compoCB_CheckedChanged);
			// 
			// bleuCB
			// 
			this.bleuCB.Checked = true;
			this.bleuCB.CheckState = CheckState.Checked;
			this.bleuCB.Location = new System.Drawing.Point(320, 168);
			this.bleuCB.Name = "bleuCB";
			this.bleuCB.Size = new System.Drawing.Size(56, 24);
			this.bleuCB.TabIndex = 8;
			this.bleuCB.Text = "Bleue";
			this.bleuCB.CheckedChanged += new System.EventHandler(this.compoCB_CheckedChanged);
			// 
			// TexturePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.bleuCB,
																		  this.vertCB,
																		  this.picBox,
																		  this.rougeCB,
																		  this.compoLbl,
																		  this.forceTBox,
																		  this.forceBar,
																		  this.forceLbl});
			this.Name = "TexturePrevForm";
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		protected void launchFilter()
		{
			Cursor.Current = Cursors.WaitCursor;
			// A new kernel is built from the current force on every run.
			FiltreCustom filtreCustom = new FiltreCustom(3, 1, rgb, noyau(force));
			filtre = filtreCustom;
			courante = doFilter(filtreCustom, imageColors, originale.Width, originale.Height, false);
			showImage(courante);
			if (GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			Cursor.Current = Cursors.Default;
		}

		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
			force = forceBar.Value;
			forceTBox.Text = "" + force;
		}

		private void forceBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		private void compoCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// All three boxes are read on every change, whichever one fired, so the mask always
			// matches every box.
			rgb[0] = rougeCB.Checked ? 1 : 0;
			rgb[1] = vertCB.Checked ? 1 : 0;
			rgb[2] = bleuCB.Checked ? 1 : 0;
			// Every check box change reruns the filter at once, even when all three boxes are
			// cleared.
			launchFilter();
		}
	}
}
