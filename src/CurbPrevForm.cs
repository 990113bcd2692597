/*
 * Lets the user cap the red, green and blue components of the preview image and optionally produce
 * a negative, through a FiltreCurb filter. Each track bar runs from 2 to 255. Dragging a bar only
 * updates the shared ratioR/ratioG/ratioB field and its read-only text box. The filter is re-run
 * when a bar is released or the invert box changes. launchFilter reads those fields and pushes the
 * result to both this preview and the parent window.
 */
namespace Gfx2
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Description résumée de CurbPrevForm.
	/// </summary>
	public class CurbPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.Label ratioLbl;
		private System.Windows.Forms.TextBox RTBox;
		private System.Windows.Forms.TextBox GTBox;
		private System.Windows.Forms.TextBox BTBox;
		private System.Windows.Forms.TrackBar redBar;
		private System.Windows.Forms.TrackBar greenBar;
		private System.Windows.Forms.TrackBar blueBar;
		private System.Windows.Forms.Label Rlbl;
		private System.Windows.Forms.Label Glbl;
		private System.Windows.Forms.Label Blbl;
		private System.Windows.Forms.CheckBox invertCB;

		/// <summary>
		/// Current limits per channel, written by the scroll handlers and the key handler and read
		/// each time a FiltreCurb is built.
		/// </summary>
		protected int ratioR;
		protected int ratioG;
		protected int ratioB;
		
		/// <summary>
		/// Variable nécessaire au concepteur
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public CurbPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// 150 matches the designer values of the bars and text boxes, so the fields and the
			// controls agree before any user input.
			ratioR = 150;
			ratioG = 150;
			ratioB = 150;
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
			this.ratioLbl = new System.Windows.Forms.Label();
			this.RTBox = new System.Windows.Forms.TextBox();
			this.GTBox = new System.Windows.Forms.TextBox();
			this.BTBox = new System.Windows.Forms.TextBox();
			this.Rlbl = new System.Windows.Forms.Label();
			this.Glbl = new System.Windows.Forms.Label();
			this.Blbl = new System.Windows.Forms.Label();
			this.invertCB = new System.Windows.Forms.CheckBox();
			this.redBar = new System.Windows.Forms.TrackBar();
			this.greenBar = new System.Windows.Forms.TrackBar();
			this.blueBar = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.redBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.greenBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blueBar)).BeginInit();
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
			this.ratioLbl.Size = new System.Drawing.Size(208, 16);
			this.ratioLbl.TabIndex = 2;
			this.ratioLbl.Text = "Nouvelles limitations des composantes";
			// 
			// RTBox
			// 
			this.RTBox.Location = new System.Drawing.Point(208, 24);
			this.RTBox.Name = "RTBox";
			this.RTBox.ReadOnly = true;
			this.RTBox.Size = new System.Drawing.Size(32, 23);
			this.RTBox.TabIndex = 3;
			this.RTBox.Text = "150";
			// 
			// GTBox
			// 
			this.GTBox.Location = new System.Drawing.Point(208, 80);
			this.GTBox.Name = "GTBox";
			this.GTBox.ReadOnly = true;
			this.GTBox.Size = new System.Drawing.Size(32, 23);
			this.GTBox.TabIndex = 4;
			this.GTBox.Text = "150";
			// 
			// BTBox
			// 
			this.BTBox.Location = new System.Drawing.Point(208, 136);
			this.BTBox.Name = "BTBox";
			this.BTBox.ReadOnly = true;
			this.BTBox.Size = new System.Drawing.Size(32, 23);
			this.BTBox.TabIndex = 5;
			this.BTBox.Text = "150";
			// 
			// Rlbl
			// 
			this.Rlbl.Location = new System.Drawing.Point(168, 24);
			this.Rlbl.Name = "Rlbl";
			this.Rlbl.Size = new System.Drawing.Size(40, 23);
			this.Rlbl.TabIndex = 6;
			this.Rlbl.Text = "Rouge";
			this.Rlbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Glbl
			// 
			this.Glbl.Location = new System.Drawing.Point(168, 80);
			this.Glbl.Name = "Glbl";
			this.Glbl.Size = new System.Drawing.Size(40, 23);
			this.Glbl.TabIndex = 7;
			this.Glbl.Text = "Verte";
			this.Glbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Blbl
			// 
			this.Blbl.Location = new System.Drawing.Point(168, 136);
			this.Blbl.Name = "Blbl";
			this.Blbl.Size = new System.Drawing.Size(40, 23);
			this.Blbl.TabIndex = 8;
			this.Blbl.Text = "Bleue";
			this.Blbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// invertCB
			// 
			this.invertCB.Location = new System.Drawing.Point(168, 192);
			this.invertCB.Name = "invertCB";
			this.invertCB.Size = new System.Drawing.Size(80, 24);
			this.invertCB.TabIndex = 9;
			this.invertCB.Text = "En négatif";
			this.invertCB.CheckedChanged += new System.EventHandler(this.invertCB_CheckedChanged);
			// 
			// redBar
			// 
			this.redBar.Location = new System.Drawing.Point(248, 24);
			this.redBar.Maximum = 255;
			this.redBar.Minimum = 2;
			this.redBar.Name = "redBar";
			this.redBar.Size = new System.Drawing.Size(144, 45);
			this.redBar.TabIndex = 10;
			this.redBar.TickFrequency = 15;
			this.redBar.Value = 150;
			this.redBar.Scroll += new System.EventHandler(this.redBar_Scroll);
			this.redBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			// 
			// greenBar
			// 
			this.greenBar.Location = new System.Drawing.Point(248, 80);
			this.greenBar.Maximum = 255;
			this.greenBar.Minimum = 2;
			this.greenBar.Name = "greenBar";
			this.greenBar.Size = new System.Drawing.Size(144, 45);
			this.greenBar.TabIndex = 11;
			this.greenBar.TickFrequency = 15;
			this.greenBar.Value = 150;
			this.greenBar.Scroll += new System.EventHandler(this.greenBar_Scroll);
			this.greenBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			// 
			// blueBar
			// 
			this.blueBar.Location = new System.Drawing.Point(248, 136);
			this.blueBar.Maximum = 255;
			this.blueBar.Minimum = 2;
			this.blueBar.Name = "blueBar";
			this.blueBar.Size = new System.Drawing.Size(144, 45);
			this.blueBar.TabIndex = 12;
			this.blueBar.TickFrequency = 15;
			this.blueBar.Value = 150;
			this.blueBar.Scroll += new System.EventHandler(this.blueBar_Scroll);
			this.blueBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			// 
			// CurbPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.blueBar,
																		  this.greenBar,
																		  this.redBar,
																		  this.invertCB,
																		  this.Blbl,
																		  this.Glbl,
																		  this.Rlbl,
																		  this.BTBox,
																		  this.GTBox,
																		  this.picBox,
																		  this.RTBox,
																		  this.ratioLbl});
			this.Name = "CurbPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.redBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.greenBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blueBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the filter from the current limits and invert flag and stores it in filtre. It
		/// runs it on imageColors at the original image's size and shows the result. When selection
		/// mode is on, the parent gets the image with the selection drawn over it.
		/// </summary>
		protected void launchFilter(){
			Cursor.Current = Cursors.WaitCursor;
			
			FiltreCurb currFil = new Gfx2.FiltreCurb(this.ratioR, this.ratioG, this.ratioB, this.invertCB.Checked);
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

		protected void RGBTBox_KeyPress(object sender, KeyPressEventArgs e){
			string newR = this.RTBox.Text;
			string newG = this.GTBox.Text;
			string newB = this.BTBox.Text;
			int newRVal = 0;
			int newGVal = 0;
			int newBVal = 0;
			int bMin = 0;
			int bMax = 255;

			char recu = e.KeyChar;
			// Only the Enter key triggers parsing; other keystrokes are ignored here.
			if (recu == '\r'){
				newRVal = this.checkTextIntValue(newR, bMin, bMax,3);
				newGVal = this.checkTextIntValue(newG, bMin, bMax,3);
				newBVal = this.checkTextIntValue(newB, bMin, bMax,3);

				// A negative result from checkTextIntValue counts as rejection, and a single
				// rejected channel discards all three, leaving the limits and image unchanged.
				if(newRVal >= 0 && newGVal >= 0 && newBVal >= 0){
					this.ratioR = newRVal;
					this.ratioG = newGVal;
					this.ratioB = newBVal;
					
					FiltreCurb currFil = new Gfx2.FiltreCurb(this.ratioR, this.ratioG, this.ratioB, this.invertCB.Checked);
					this.filtre = currFil;
					this.courante = this.doFilter(currFil, this.imageColors, 
												  this.originale.Width, 
												  this.originale.Height,
												  false);
					this.showImage(this.courante);
					// Unlike launchFilter, this path sends the parent the plain image without the
					// selection overlay.
					this.parent.showImage(this.courante);
				}
			}
		}

		private void invertCB_CheckedChanged(object sender, System.EventArgs e){
			this.launchFilter();
		}

		/// <summary>
		/// Scrolling only records the value; the costly filter run waits for someBar_MouseUp, so
		/// dragging does not refilter at every step.
		/// </summary>
		private void redBar_Scroll(object sender, System.EventArgs e){
			this.ratioR = this.redBar.Value;
			this.RTBox.Text = ""+ this.ratioR;
		}

		private void greenBar_Scroll(object sender, System.EventArgs e){
			this.ratioG = this.greenBar.Value;
			this.GTBox.Text = ""+ this.ratioG;
		}

		private void blueBar_Scroll(object sender, System.EventArgs e){
			this.ratioB = this.blueBar.Value;
			this.BTBox.Text = ""+ this.ratioB;
		}

		/// <summary>
		/// Shared by all three bars, so releasing any of them applies the current limits of every
		/// channel.
		/// </summary>
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
			this.launchFilter();
		}
	}
}
