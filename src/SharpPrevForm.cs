/*
 * Previews a 5×5 sharpening filter with an adjustable strength, a brightness correction and a
 * choice of colour channels. The inverted force slider sets force, the lumi slider sets lumi, and
 * three check boxes set a 0/1 mask in rgb. launchFilter turns force and lumi into the kernel's
 * centre weight and a divisor, builds a FiltreCustom, and shows the result here and in the parent
 * form. Check boxes refilter at once, while sliders refilter on mouse release.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	public class SharpPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label forceLbl;
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.TextBox forceTBox;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.CheckBox rougeCB;
		private System.Windows.Forms.CheckBox vertCB;
		private System.Windows.Forms.CheckBox bleuCB;
		private System.Windows.Forms.TextBox lumiTBox;
		private System.Windows.Forms.TrackBar lumiBar;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected int force;
		protected int lumi;
		/// <summary>
		/// Index 12 is the centre weight and is overwritten with force on each run. The other
		/// entries sum to zero: sixteen -4 edges give -64 and eight inner 8s give 64, so the whole
		/// kernel sums to force.
		/// </summary>
		private int[] kernel;
		/// <summary>
		/// Channel mask: red at 0, green at 1, blue at 2, set to 1 when its box is checked. All
		/// three start at 1 to match the boxes, which start checked.
		/// </summary>
		private int[] rgb;
		private double division;

		public SharpPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			lumi = 0;
			// The inverted force bar starts at 0, which means force 50.
			force = 50;
			division = 1;
			rgb = new int[3]{1,1,1};
			kernel = new int[25]{-4, -4, -4, -4, -4,
								-4, 8, 8, 8, -4,
								-4, 8, 0, 8, -4,
								-4, 8, 8, 8, -4,
								-4, -4, -4, -4, -4};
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

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.forceLbl = new System.Windows.Forms.Label();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.forceTBox = new System.Windows.Forms.TextBox();
			this.compoLbl = new System.Windows.Forms.Label();
			this.rougeCB = new System.Windows.Forms.CheckBox();
			this.vertCB = new System.Windows.Forms.CheckBox();
			this.bleuCB = new System.Windows.Forms.CheckBox();
			this.lumiTBox = new System.Windows.Forms.TextBox();
			this.lumiBar = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lumiBar)).BeginInit();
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
			this.forceLbl.Text = "Force de l\'accentuation";
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(168, 24);
			this.forceBar.Maximum = 50;
			this.forceBar.Name = "forceBar";
			this.forceBar.Size = new System.Drawing.Size(248, 45);
			this.forceBar.TabIndex = 3;
			this.forceBar.TickFrequency = 5;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// forceTBox
			// 
			this.forceTBox.Location = new System.Drawing.Point(376, 0);
			this.forceTBox.Name = "forceTBox";
			this.forceTBox.Size = new System.Drawing.Size(32, 23);
			this.forceTBox.TabIndex = 4;
			this.forceTBox.Text = "0";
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
			this.rougeCB.CheckedChanged += new System.EventHandler(this.rougeCB_CheckedChanged);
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
			this.vertCB.CheckedChanged += new System.EventHandler(this.vertCB_CheckedChanged);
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
			this.bleuCB.CheckedChanged += new System.EventHandler(this.bleuCB_CheckedChanged);
			// 
			// lumiTBox
			// 
			this.lumiTBox.Location = new System.Drawing.Point(376, 72);
			this.lumiTBox.Name = "lumiTBox";
			this.lumiTBox.Size = new System.Drawing.Size(32, 23);
			this.lumiTBox.TabIndex = 11;
			this.lumiTBox.Text = "0";
			// 
			// lumiBar
			// 
			this.lumiBar.Location = new System.Drawing.Point(168, 96);
			this.lumiBar.Maximum = 5;
			this.lumiBar.Minimum = -5;
			this.lumiBar.Name = "lumiBar";
			this.lumiBar.Size = new System.Drawing.Size(248, 45);
			this.lumiBar.TabIndex = 10;
			this.lumiBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.lumiBar.Scroll += new System.EventHandler(this.lumiBar_Scroll);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(168, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Correction de luminosité";
			// 
			// SharpPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lumiTBox,
																		  this.lumiBar,
																		  this.label1,
																		  this.bleuCB,
																		  this.vertCB,
																		  this.picBox,
																		  this.rougeCB,
																		  this.compoLbl,
																		  this.forceTBox,
																		  this.forceBar,
																		  this.forceLbl});
			this.Name = "SharpPrevForm";
			this.Text = "SharpPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lumiBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods
		protected void launchFilter() 
		{
			Cursor.Current = Cursors.WaitCursor;
			// The divisor is force plus lumi, with a force of 0 counted as 1. For example, force
			// 40 and lumi 2 give 42 against a kernel sum of 40. With lumi 0, the divisor equals
			// the kernel sum.
			if (force != 0)
				division = force;
			else
				division = 1;
			division += lumi;
			// A divisor at or below zero becomes 1/|lumi| when lumi is non-zero, otherwise 1. For
			// example, force 0 with lumi -3 gives 1/3.
			if (division <= 0)	//Evite une division par 0
			{
				if (lumi != 0)	//Evite de diver par 0
					division = 1.0/Math.Abs(lumi);
				else
					division = 1;
			}
			kernel[12] = force;
			// A new filter is built and stored in filtre on every run. The result goes to this
			// preview and to the parent, with the selection drawn over the parent's copy when
			// selection mode is on.
			FiltreCustom filtreCustom = new FiltreCustom(5, division ,rgb, kernel);
			filtre = filtreCustom;
			courante = doFilter(filtreCustom, imageColors, this.originale.Width, this.originale.Height, false);
			showImage(courante);
			if (GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Privates events
		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
			// Bar 0 means force 50 and bar 50 means force 0. The text box shows the raw bar value,
			// so at bar 10 it reads 10 while force is 40.
			force = 50 - forceBar.Value;
			forceTBox.Text = "" + forceBar.Value;
		}

		private void lumiBar_Scroll(object sender, System.EventArgs e)
		{
			// Brightness correction from -5 to 5. It takes effect only through the divisor on the
			// next run.
			lumi = lumiBar.Value;
			lumiTBox.Text = "" + lumi;
		}

		private void rougeCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// A mask change refilters immediately instead of waiting for a slider release.
			if (rougeCB.Checked)
				rgb[0] = 1;
			else
				rgb[0] =0;
			launchFilter();
		}

		private void vertCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (vertCB.Checked)
				rgb[1] = 1;
			else
				rgb[1] = 0;
			launchFilter();
		}

		private void bleuCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bleuCB.Checked)
				rgb[2] = 1;
			else
				rgb[2] = 0;
			launchFilter();
		}

		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Both sliders share this handler. A drag only updates force or lumi, and the filter
			// runs once when the mouse is released.
			launchFilter();
		}
		#endregion
	}
}
