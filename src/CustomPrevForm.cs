/*
 * Applies a user-defined kernel filter (FiltreCustom) to a chosen set of colour channels. The
 * kernel's dimension, divisor and values come from a separate KernelForm, which the star button
 * shows, hides or recreates. The combo box only records which channels to affect. The filter runs
 * only when the test button is clicked: launchFilter turns the stored choice into a 0/1 channel
 * mask and updates this preview and the parent window.
 */
namespace Gfx2
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Description résumée de CustomPrevForm.
	/// </summary>
	public class CustomPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label noyauLbl;
		private System.Windows.Forms.Button noyauBut;
		private System.Windows.Forms.Button testBut;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.ComboBox compoCombo;

		protected KernelForm kerForm;
		/// <summary>
		/// Tracks whether kerForm is currently visible so the star button can toggle it.
		/// </summary>
		protected bool kerFormShown;
		/// <summary>
		/// Public, so code outside this class can mark the kernel window as gone; the next button
		/// click then builds a new one instead of showing the old instance.
		/// </summary>
		public bool kerFormKilled;
		
		protected int compo;
		/// <summary>
		/// Per-channel 0/1 mask (red, green, blue), allocated once and refilled by every
		/// launchFilter call.
		/// </summary>
		protected int[] rgb;
		
		/// <summary>
		/// Variable nécessaire au concepteur
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public CustomPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			this.compo = 0;
			
			this.kerForm = new KernelForm(this);
			this.kerFormShown = false;
			this.kerFormKilled = false;
			this.rgb = new int[3];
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
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.noyauLbl = new System.Windows.Forms.Label();
			this.noyauBut = new System.Windows.Forms.Button();
			this.testBut = new System.Windows.Forms.Button();
			this.compoLbl = new System.Windows.Forms.Label();
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// noyauLbl
			// 
			this.noyauLbl.Location = new System.Drawing.Point(232, 16);
			this.noyauLbl.Name = "noyauLbl";
			this.noyauLbl.Size = new System.Drawing.Size(120, 36);
			this.noyauLbl.TabIndex = 2;
			this.noyauLbl.Text = "Paramètrage du noyau";
			this.noyauLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// noyauBut
			// 
			this.noyauBut.Location = new System.Drawing.Point(360, 16);
			this.noyauBut.Name = "noyauBut";
			this.noyauBut.Size = new System.Drawing.Size(24, 26);
			this.noyauBut.TabIndex = 3;
			this.noyauBut.Text = "*";
			this.noyauBut.Click += new System.EventHandler(this.noyauBut_Click);
			// 
			// testBut
			// 
			this.testBut.Location = new System.Drawing.Point(272, 144);
			this.testBut.Name = "testBut";
			this.testBut.Size = new System.Drawing.Size(75, 26);
			this.testBut.TabIndex = 4;
			this.testBut.Text = "Tester ça";
			this.testBut.Click += new System.EventHandler(this.testBut_Click);
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(248, 64);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(128, 16);
			this.compoLbl.TabIndex = 5;
			this.compoLbl.Text = "agir sur la composante";
			// 
			// compoCombo
			// 
			this.compoCombo.Items.AddRange(new object[] {
															"RVB",
															"Rouge",
															"Vert",
															"Bleu",
															"Rouge & Vert",
															"Rouge & Bleu",
															"Vert & Bleu"});
			this.compoCombo.Location = new System.Drawing.Point(248, 88);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.TabIndex = 6;
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// CustomPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 235);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.picBox,
																		  this.compoCombo,
																		  this.compoLbl,
																		  this.testBut,
																		  this.noyauBut,
																		  this.noyauLbl});
			this.Name = "CustomPrevForm";
			this.ResumeLayout(false);

		}
		#endregion
		
		public void launchFilter(){
			Cursor.Current = Cursors.WaitCursor;
			
			// Maps the combo index to the mask, e.g. index 4 ("Rouge & Vert") gives {1,1,0}. The
			// default branch handles index 6 and also any other value such as -1, yielding green
			// and blue.
			switch(this.compo){
				case 0:
					this.rgb[0] = 1;
					this.rgb[1] = 1;
					this.rgb[2] = 1;
					break;
				case 1:
					this.rgb[0] = 1;
					this.rgb[1] = 0;
					this.rgb[2] = 0;
					break;
				case 2:
					this.rgb[0] = 0;
					this.rgb[1] = 1;
					this.rgb[2] = 0;
					break;
				case 3:
					this.rgb[0] = 0;
					this.rgb[1] = 0;
					this.rgb[2] = 1;
					break;
				case 4:
					this.rgb[0] = 1;
					this.rgb[1] = 1;
					this.rgb[2] = 0;
					break;
				case 5:
					this.rgb[0] = 1;
					this.rgb[1] = 0;
					this.rgb[2] = 1;
					break;
				default:
					this.rgb[0] = 0;
					this.rgb[1] = 1;
					this.rgb[2] = 1;
					break;			
			}
			
			// Kernel settings are read from kerForm at the moment of the click, so edits there
			// take effect only on the next test.
			FiltreCustom currFil = new Gfx2.FiltreCustom( this.kerForm.kernelDim, 
														  this.kerForm.divVal,
														  this.rgb, 
														  this.kerForm.getCurKernelVal());
			this.filtre = currFil;
			this.courante = this.doFilter(currFil, this.imageColors, 
										  this.originale.Width, 
										  this.originale.Height,
										  false);
			this.showImage(this.courante);
			if(GfxMainForm.SelectionOn){
				this.parent.showImage(this.drawSelection(this.courante));
			}
			else{
				this.parent.showImage(this.courante);
			}
			Cursor.Current = Cursors.Default;
		}

		private void noyauBut_Click(object sender, System.EventArgs e){
			if(!this.kerFormKilled){
				if(this.kerFormShown){
					this.kerForm.Hide();
					this.kerFormShown = false;
				}
				else{
					this.kerForm.Show();
					this.kerFormShown = true;
				}
			}
			else{
				// The old window's instance is replaced by a freshly built KernelForm, which is
				// shown at once.
				this.kerForm = new KernelForm(this);
				this.kerForm.Show();
				this.kerFormShown = true;
				this.kerFormKilled = false;
			}
		}

		private void testBut_Click(object sender, System.EventArgs e){
			this.launchFilter();
		}

		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e){
			// Only stores the choice; the image does not change until the test button is clicked.
			this.compo = this.compoCombo.SelectedIndex;
		}
	}
}
