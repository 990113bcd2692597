/*
 * Runs a dialog that picks new image dimensions, either in pixels or as percentages of the
 * starting size, with an optional lock on the width/height proportion, stored as width*100/height.
 * Each counter's ValueChanged handler stores its value and calls upDateAll with a code naming the
 * counter that changed. upDateAll recomputes the dependent values, clamps them, and writes all
 * four counters back while dontChange is set, so those writes do not re-enter the handlers. Apply
 * clamps the pixel counters, passes them to gfxMain.reDimImage and disposes the form; Cancel only
 * disposes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	public class ReDimForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button okBut;
		private System.Windows.Forms.Button cancelBut;
		private System.Windows.Forms.Label dimLbl;
		private System.Windows.Forms.Label lPixLbl;
		private System.Windows.Forms.Label hPixLbl;
		private System.Windows.Forms.RadioButton pixelRB;
		private System.Windows.Forms.RadioButton pourcentRB;
		private System.Windows.Forms.Label pix1Lbl;
		private System.Windows.Forms.Label pix2Lbl;
		private System.Windows.Forms.Label prc2Lbl;
		private System.Windows.Forms.Label prc1Lbl;
		private System.Windows.Forms.Label hPrcLbl;
		private System.Windows.Forms.Label lPrcLbl;
		private System.Windows.Forms.CheckBox ratioCB;
		private System.Windows.Forms.NumericUpDown ratioUpDown;
		private System.Windows.Forms.Button resetRatioBut;
		private System.Windows.Forms.NumericUpDown lPixUpDown;
		private System.Windows.Forms.NumericUpDown hPixUpDown;
		private System.Windows.Forms.NumericUpDown lPrcUpDown;
		private System.Windows.Forms.NumericUpDown hPrcUpDown;
		private System.Windows.Forms.Label label1;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Upper bounds copied from the counters' Maximum in the constructor; computed values are
		/// clamped to the range 1 to these bounds before they are written to a counter.
		/// </summary>
		protected int MAXPRCSIZE;
		protected int MAXPIXSIZE;

		protected GfxMainForm gfxMain;

		/// <summary>
		/// initialeSize is the base that percentages are taken from; for example, 400 pixels of an
		/// 800-pixel width is 50%.
		/// </summary>
		Size initialeSize;
		Size finaleSize;

		int hPix;
		int lPix;
		int hPrc;
		int lPrc;

		/// <summary>
		/// Proportions are width*100/height: an 800x600 image gives ratioIni 133.33. ratioCourant
		/// is the proportion currently enforced and starts equal to ratioIni.
		/// </summary>
		double ratioIni;
		double ratioCourant;

		/// <summary>
		/// True while code writes counter values, so that the ValueChanged handlers ignore those
		/// writes.
		/// </summary>
		bool dontChange = false;

		public ReDimForm(GfxMainForm g, Size s)
		{
			InitializeComponent();
			gfxMain = g;
			// Les limites sont celles des compteurs : en pixels, en pourcentage.
			MAXPIXSIZE = (int)lPixUpDown.Maximum;
			MAXPRCSIZE = (int)lPrcUpDown.Maximum;
			initialeSize = s;
			finaleSize = s;
			// Clamped because a NumericUpDown rejects a Value above its Maximum.
			lPix = Math.Min(s.Width, MAXPIXSIZE);
			hPix = Math.Min(s.Height, MAXPIXSIZE);
			lPrc = 100;
			hPrc = 100;
			ratioIni = s.Width*100.0/s.Height;
			ratioCourant = ratioIni;
			// Guards the counter writes below; the percentage counters keep their designer value
			// of 100.
			dontChange = true;
			lPixUpDown.Value = lPix;
			hPixUpDown.Value = hPix;
			// Kept inside the ratio counter's 1..10000 range; an 800x2 image would otherwise give
			// 40000.
			ratioUpDown.Value = (decimal)Math.Min(Math.Max(ratioCourant, 1), 10000);
			dontChange = false;
			enablePixOptions(pixelRB.Checked);
		}

		protected override void Dispose (bool disposing )
		{
			if (disposing)
			{
				if(components!=null)
					{
					components.Dispose();
					}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
	this.okBut = new System.Windows.Forms.Button();
	this.cancelBut = new System.Windows.Forms.Button();
	this.dimLbl = new System.Windows.Forms.Label();
	this.lPixLbl = new System.Windows.Forms.Label();
	this.hPixLbl = new System.Windows.Forms.Label();
	this.pixelRB = new System.Windows.Forms.RadioButton();
	this.pourcentRB = new System.Windows.Forms.RadioButton();
	this.pix1Lbl = new System.Windows.Forms.Label();
	this.pix2Lbl = new System.Windows.Forms.Label();
	this.prc2Lbl = new System.Windows.Forms.Label();
	this.prc1Lbl = new System.Windows.Forms.Label();
	this.hPrcLbl = new System.Windows.Forms.Label();
	this.lPrcLbl = new System.Windows.Forms.Label();
	this.ratioCB = new System.Windows.Forms.CheckBox();
	this.ratioUpDown = new System.Windows.Forms.NumericUpDown();
	this.resetRatioBut = new System.Windows.Forms.Button();
	this.lPixUpDown = new System.Windows.Forms.NumericUpDown();
	this.hPixUpDown = new System.Windows.Forms.NumericUpDown();
	this.lPrcUpDown = new System.Windows.Forms.NumericUpDown();
	this.hPrcUpDown = new System.Windows.Forms.NumericUpDown();
	this.label1 = new System.Windows.Forms.Label();
	((System.ComponentModel.ISupportInitialize)(this.ratioUpDown)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.lPixUpDown)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.hPixUpDown)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.lPrcUpDown)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.hPrcUpDown)).BeginInit();
	this.SuspendLayout();
			// 
			// okBut
			// 
	this.okBut.Location = new System.Drawing.Point(40, 208);
	this.okBut.Name = "okBut";
	this.okBut.Size = new System.Drawing.Size(80, 24);
	this.okBut.TabIndex = 0;
	this.okBut.Text = "Appliquer";
	this.okBut.Click += new System.EventHandler(this.okBut_Click);
			// 
			// cancelBut
			// 
	this.cancelBut.Location = new System.Drawing.Point(152, 208);
	this.cancelBut.Name = "cancelBut";
	this.cancelBut.Size = new System.Drawing.Size(80, 24);
	this.cancelBut.TabIndex = 1;
	this.cancelBut.Text = "Annuler";
	this.cancelBut.Click += new System.EventHandler(this.cancelBut_Click);
			// 
			// dimLbl
			// 
	this.dimLbl.Location = new System.Drawing.Point(48, 8);
	this.dimLbl.Name = "dimLbl";
	this.dimLbl.Size = new System.Drawing.Size(176, 16);
	this.dimLbl.TabIndex = 2;
	this.dimLbl.Text = "Nouvelles dimensions de l\'image";
			// 
			// lPixLbl
			// 
	this.lPixLbl.Location = new System.Drawing.Point(120, 32);
	this.lPixLbl.Name = "lPixLbl";
	this.lPixLbl.Size = new System.Drawing.Size(64, 16);
	this.lPixLbl.TabIndex = 5;
	this.lPixLbl.Text = "Largeur";
			// 
			// hPixLbl
			// 
	this.hPixLbl.Location = new System.Drawing.Point(120, 64);
	this.hPixLbl.Name = "hPixLbl";
	this.hPixLbl.Size = new System.Drawing.Size(48, 16);
	this.hPixLbl.TabIndex = 6;
	this.hPixLbl.Text = "Hauteur";
			// 
			// pixelRB
			// 
	this.pixelRB.Checked = true;
	this.pixelRB.Location = new System.Drawing.Point(8, 40);
	this.pixelRB.Name = "pixelRB";
	this.pixelRB.Size = new System.Drawing.Size(88, 24);
	this.pixelRB.TabIndex = 7;
	this.pixelRB.TabStop = true;
	this.pixelRB.Text = "En pixel";
	this.pixelRB.CheckedChanged += new System.EventHandler(this.pixelRB_CheckedChanged);
			// 
			// pourcentRB
			// 
	this.pourcentRB.Location = new System.Drawing.Point(8, 104);
	this.pourcentRB.Name = "pourcentRB";
	this.pourcentRB.TabIndex = 8;
	this.pourcentRB.Text = "En pourcentage";
	this.pourcentRB.CheckedChanged += new System.EventHandler(this.pourcentRB_CheckedChanged);
			// 
			// pix1Lbl
			// 
	this.pix1Lbl.Location = new System.Drawing.Point(240, 32);
	this.pix1Lbl.Name = "pix1Lbl";
	this.pix1Lbl.Size = new System.Drawing.Size(40, 24);
	this.pix1Lbl.TabIndex = 9;
	this.pix1Lbl.Text = "pixels";
	this.pix1Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pix2Lbl
			// 
	this.pix2Lbl.Location = new System.Drawing.Point(240, 64);
	this.pix2Lbl.Name = "pix2Lbl";
	this.pix2Lbl.Size = new System.Drawing.Size(40, 24);
	this.pix2Lbl.TabIndex = 10;
	this.pix2Lbl.Text = "pixels";
	this.pix2Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// prc2Lbl
			// 
	this.prc2Lbl.Location = new System.Drawing.Point(240, 128);
	this.prc2Lbl.Name = "prc2Lbl";
	this.prc2Lbl.Size = new System.Drawing.Size(24, 16);
	this.prc2Lbl.TabIndex = 16;
	this.prc2Lbl.Text = "%";
	this.prc2Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// prc1Lbl
			// 
	this.prc1Lbl.Location = new System.Drawing.Point(240, 96);
	this.prc1Lbl.Name = "prc1Lbl";
	this.prc1Lbl.Size = new System.Drawing.Size(24, 16);
	this.prc1Lbl.TabIndex = 15;
	this.prc1Lbl.Text = "%";
	this.prc1Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hPrcLbl
			// 
	this.hPrcLbl.Location = new System.Drawing.Point(120, 128);
	this.hPrcLbl.Name = "hPrcLbl";
	this.hPrcLbl.Size = new System.Drawing.Size(48, 16);
	this.hPrcLbl.TabIndex = 14;
	this.hPrcLbl.Text = "Hauteur";
			// 
			// lPrcLbl
			// 
	this.lPrcLbl.Location = new System.Drawing.Point(120, 96);
	this.lPrcLbl.Name = "lPrcLbl";
	this.lPrcLbl.Size = new System.Drawing.Size(64, 16);
	this.lPrcLbl.TabIndex = 13;
	this.lPrcLbl.Text = "Largeur";
			// 
			// ratioCB
			// 
	this.ratioCB.Checked = true;
	this.ratioCB.CheckState = System.Windows.Forms.CheckState.Checked;
	this.ratioCB.Location = new System.Drawing.Point(8, 168);
	this.ratioCB.Name = "ratioCB";
	this.ratioCB.Size = new System.Drawing.Size(168, 24);
	this.ratioCB.TabIndex = 17;
	this.ratioCB.Text = "Maintenir une proportion de";
	this.ratioCB.CheckedChanged += new System.EventHandler(this.ratioCB_CheckedChanged);
			// 
			// ratioUpDown
			// 
	this.ratioUpDown.Location = new System.Drawing.Point(176, 168);
	this.ratioUpDown.Maximum = new System.Decimal(new int[] {
				 10000,
				 0,
				 0,
				 0});
	this.ratioUpDown.Minimum = new System.Decimal(new int[] {
				 1,
				 0,
				 0,
				 0});
	this.ratioUpDown.Name = "ratioUpDown";
	this.ratioUpDown.Size = new System.Drawing.Size(56, 20);
	this.ratioUpDown.TabIndex = 18;
	this.ratioUpDown.Value = new System.Decimal(new int[] {
				 1,
				 0,
				 0,
				 0});
	this.ratioUpDown.ValueChanged += new System.EventHandler(this.ratioUpDown_ValueChanged);
			// 
			// resetRatioBut
			// 
	this.resetRatioBut.Location = new System.Drawing.Point(248, 168);
	this.resetRatioBut.Name = "resetRatioBut";
	this.resetRatioBut.Size = new System.Drawing.Size(24, 16);
	this.resetRatioBut.TabIndex = 19;
	this.resetRatioBut.Text = "i";
	this.resetRatioBut.Click += new System.EventHandler(this.resetRatioBut_Click);
			// 
			// lPixUpDown
			// 
	this.lPixUpDown.Location = new System.Drawing.Point(184, 32);
	this.lPixUpDown.Maximum = new System.Decimal(new int[] {
				 1700,
				 0,
				 0,
				 0});
	this.lPixUpDown.Minimum = new System.Decimal(new int[] {
				 1,
				 0,
				 0,
				 0});
	this.lPixUpDown.Name = "lPixUpDown";
	this.lPixUpDown.Size = new System.Drawing.Size(56, 20);
	this.lPixUpDown.TabIndex = 20;
	this.lPixUpDown.Value = new System.Decimal(new int[] {
				 1,
				 0,
				 0,
				 0});
	this.lPixUpDown.ValueChanged += new System.EventHandler(this.lPixUpDown_ValueChanged);
			// 
			// hPixUpDown
			// 
	this.hPixUpDown.Location = new System.Drawing.Point(184, 64);
	this.hPixUpDown.Maximum = new System.Decimal(new int[] {
				 1700,
				 0,
				 0,
				 0});
	this.hPixUpDown.Minimum = new System.Decimal(new int[] {
				 1,
				 0,
				 0,
				 0});
	this.hPixUpDown.Name = "hPixUpDown";
	this.hPixUpDown.Size = new System.Drawing.Size(56, 20);
	this.hPixUpDown.TabIndex = 21;
	this.hPixUpDown.Value = new System.Decimal(new int[] {
				 1,
				 0,
				 0,
				 0});
	this.hPixUpDown.ValueChanged += new System.EventHandler(this.hPixUpDown_ValueChanged);
			// 
			// lPrcUpDown
			// 
	this.lPrcUpDown.Location = new System.Drawing.Point(184, 96);
	this.lPrcUpDown.Maximum = new System.Decimal(new int[] {
				 1000,
				 0,
				 0,
				 0});
	this.lPrcUpDown.Minimum = new System.Decimal(new int[] {
				 1,
				 0,
				 0,
				 0});
	this.lPrcUpDown.Name = "lPrcUpDown";
	this.lPrcUpDown.Size = new System.Drawing.Size(56, 20);
	this.lPrcUpDown.TabIndex = 22;
	this.lPrcUpDown.Value = new System.Decimal(new int[] {
				 100,
				 0,
				 0,
				 0});
	this.lPrcUpDown.ValueChanged += new System.EventHandler(this.lPrcUpDown_ValueChanged);
			// 
			// hPrcUpDown
			// 
	this.hPrcUpDown.Location = new System.Drawing.Point(184, 128);
	this.hPrcUpDown.Maximum = new System.Decimal(new int[] {
				 1000,
				 0,
				 0,
				 0});
	this.hPrcUpDown.Minimum = new System.Decimal(new int[] {
				 1,
				 0,
				 0,
				 0});
	this.hPrcUpDown.Name = "hPrcUpDown";
	this.hPrcUpDown.Size = new System.Drawing.Size(56, 20);
	this.hPrcUpDown.TabIndex = 23;
	this.hPrcUpDown.Value = new System.Decimal(new int[] {
				 100,
				 0,
				 0,
				 0});
	this.hPrcUpDown.ValueChanged += new System.EventHandler(this.hPrcUpDown_ValueChanged);
			// 
			// label1
			// 
	this.label1.Location = new System.Drawing.Point(232, 168);
	this.label1.Name = "label1";
	this.label1.Size = new System.Drawing.Size(11, 16);
	this.label1.TabIndex = 24;
	this.label1.Text = "%";
	this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ReDimForm
			// 
	this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
	this.BackColor = System.Drawing.Color.White;
	this.ClientSize = new System.Drawing.Size(274, 240);
	this.Controls.Add(this.label1);
	this.Controls.Add(this.hPrcUpDown);
	this.Controls.Add(this.lPrcUpDown);
	this.Controls.Add(this.hPixUpDown);
	this.Controls.Add(this.lPixUpDown);
	this.Controls.Add(this.resetRatioBut);
	this.Controls.Add(this.ratioUpDown);
	this.Controls.Add(this.ratioCB);
	this.Controls.Add(this.prc2Lbl);
	this.Controls.Add(this.prc1Lbl);
	this.Controls.Add(this.hPrcLbl);
	this.Controls.Add(this.lPrcLbl);
	this.Controls.Add(this.pix2Lbl);
	this.Controls.Add(this.pix1Lbl);
	this.Controls.Add(this.pourcentRB);
	this.Controls.Add(this.pixelRB);
	this.Controls.Add(this.hPixLbl);
	this.Controls.Add(this.lPixLbl);
	this.Controls.Add(this.dimLbl);
	this.Controls.Add(this.cancelBut);
	this.Controls.Add(this.okBut);
	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
	this.Name = "ReDimForm";
	this.Text = "Gfx -- Redimension de l\'image";
	this.TopMost = true;
	((System.ComponentModel.ISupportInitialize)(this.ratioUpDown)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.lPixUpDown)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.hPixUpDown)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.lPrcUpDown)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.hPrcUpDown)).EndInit();
	this.ResumeLayout(false);

		}

		protected void enablePixOptions(bool enable)
			{
			lPixUpDown.Enabled = enable;
			hPixUpDown.Enabled = enable;
			lPrcUpDown.Enabled = !enable;
			hPrcUpDown.Enabled = !enable;
			}

		/// <summary>
		/// compo says what changed: 0 is width in pixels, 1 is height in pixels, 2 is width in
		/// percent, 3 is height in percent, and 4 is the proportion. The other values are derived
		/// from it.
		/// </summary>
		protected void upDateAll(int compo)
			{
			int res;
			switch (compo)
				{
				case 0:
					if (ratioCB.Checked)
						{
						// Height follows width: lPix 400 with ratio 133.33 gives 300.
						res = (int)(lPix*100/ratioCourant);
						if (res > MAXPIXSIZE)
							{
							hPix = MAXPIXSIZE;
							}
						else if (res < 1)
							{
							hPix = 1;
							}
						else
							{
							hPix = res;
							}
				
						}
					// Integer division truncates, so 799 pixels of an 800-pixel width gives 99%,
					// not 99.875%.
					lPrc = lPix*100/initialeSize.Width;
					hPrc = hPix*100/initialeSize.Height;
					if (lPrc < 1)
						{
						lPrc = 1;
						}
					else if (lPrc > MAXPRCSIZE)
						{
						lPrc = MAXPRCSIZE;
						}
					if (hPrc < 1)
						{
						hPrc = 1;
						}
					else if (hPrc > MAXPRCSIZE)
						{
						hPrc = MAXPRCSIZE;
						}
					break;
		
				case 1:
					if (ratioCB.Checked)
						{
						// Width follows height with truncation: 300*133.33/100 = 399.99 gives 399,
						// not 400.
						res = (int)(hPix*ratioCourant/100.0);
						if (res > MAXPIXSIZE)
							{
							lPix = MAXPIXSIZE;
							}
						else if (res < 1)
							{
							lPix = 1;
							}
						else
							{
							lPix = res;
							}
				
						}
					lPrc = lPix*100/initialeSize.Width;
	 				hPrc = hPix*100/initialeSize.Height;
					if (lPrc < 1)
						{
						lPrc = 1;
						}
					else if (lPrc > MAXPRCSIZE)
						{
						lPrc = MAXPRCSIZE;
						}
					if (hPrc < 1)
						{
						hPrc = 1;
						}
					else if (hPrc > MAXPRCSIZE)
						{
						hPrc = MAXPRCSIZE;
						}

					break;

				case 2:

					// Percent to pixels: 50% of an 800-pixel width gives 400.
					res = lPrc*initialeSize.Width/100;
					if (res > MAXPIXSIZE)
						{
						res = MAXPIXSIZE;
						}		 			
					else if (res < 1)
						{
						res = 1;
						}
					lPix = res;
					if (ratioCB.Checked)
						{
						// When ratioCourant equals ratioIni, this gives hPrc equal to lPrc, so
						// both sides are scaled alike; a larger proportion gives a smaller hPrc.
						res = (int)(lPrc*(ratioIni/ratioCourant));
						if (res > MAXPRCSIZE)
							{
							res = MAXPRCSIZE;
							}		 			
						else if (res < 1)
							{
							res = 1;
							}
						hPrc = res;
						res = hPrc*initialeSize.Height/100;
						if (res > MAXPIXSIZE)
							{
							res = MAXPIXSIZE;
							}		 			
						else if (res < 1)
							{
							res = 1;
							}
						hPix = res;
						}			
					break;

				case 3:
					res = hPrc*initialeSize.Height/100;
					if (res > MAXPIXSIZE)
						{
						res = MAXPIXSIZE;
						}		 			
					else if (res < 1)
						{
						res = 1;
						}
					hPix = res;
					if (ratioCB.Checked)
						{
						// The inverse of case 2: a proportion above ratioIni makes lPrc larger
						// than hPrc.
						res = (int)(hPrc*(ratioCourant/ratioIni));
						if (res > MAXPRCSIZE)
							{
							res = MAXPRCSIZE;
							}		 			
						else if (res < 1)
							{
							res = 1;
							}
						lPrc = res;
						res = lPrc*initialeSize.Width/100;
						if (res > MAXPIXSIZE)
							{
							res = MAXPIXSIZE;
							}		 			
						else if (res < 1)
							{
							res = 1;
							}
						lPix = res;
						}

					break;

				case 4:
					// Keeps width fixed and derives only hPrc and hPix from the proportion.
					// ratioCB is not tested here; callers reach this case only when the lock is
					// on.
					res = (int)(lPrc*(ratioIni/ratioCourant));
					if (res > MAXPRCSIZE)
						{
						res = MAXPRCSIZE;
						}		 			
					else if (res < 1)
						{
						res = 1;
						}
					hPrc = res;
					res = hPrc*initialeSize.Height/100;
					if (res > MAXPIXSIZE)
						{
						res = MAXPIXSIZE;
						}		 			
					else if (res < 1)
						{
						res = 1;
						}
					hPix = res;

					break;
				}
			// All four counters are rewritten, even unchanged ones, under dontChange so none of
			// their handlers fire.
			dontChange = true;
			lPixUpDown.Value = lPix;
			hPixUpDown.Value = hPix;
			lPrcUpDown.Value = lPrc;
			hPrcUpDown.Value = hPrc;
			dontChange = false;
			}

		private void lPixUpDown_ValueChanged(object sender, System.EventArgs e)
			{
			if (!dontChange)
				{
				lPix = (int)lPixUpDown.Value;
				// Redundant with the counters' Minimum of 1, but it keeps the divisions in
				// upDateAll on positive values.
				if (lPix < 1)
					{
					lPix = 1;
					}
				upDateAll(0);
				}
			}

		private void hPixUpDown_ValueChanged(object sender, System.EventArgs e)
			{
			if (!dontChange)
				{
				hPix = (int)hPixUpDown.Value;
				if (hPix < 1)
					{
					hPix = 1;
					}
				upDateAll(1);
				}
			}

		private void lPrcUpDown_ValueChanged(object sender, System.EventArgs e)
			{
			if (!dontChange)
				{
				lPrc = (int)lPrcUpDown.Value;
				if (lPrc < 1)
					{
					lPrc = 1;
					}
				upDateAll(2);
				}
			}

		private void hPrcUpDown_ValueChanged(object sender, System.EventArgs e)
			{
			if (!dontChange)
				{
				hPrc = (int)hPrcUpDown.Value;
				if (hPrc < 1)
					{
					hPrc = 1;
					}
				upDateAll(3);
				}
			}
		private void ratioUpDown_ValueChanged(object sender, System.EventArgs e)
			{
			if (!dontChange)
				{
				// A new proportion keeps the width and recomputes the height through case 4.
				ratioCourant = (double)ratioUpDown.Value;
				upDateAll(4);
				}
			}

		private void resetRatioBut_Click(object sender, System.EventArgs e)
			{
			ratioCourant = ratioIni;
			// Setting the Value fires ratioUpDown_ValueChanged when it differs, and that handler
			// applies the proportion.
			ratioUpDown.Value = (decimal)ratioCourant;
			}

		private void ratioCB_CheckedChanged(object sender, System.EventArgs e)
			{
			if (ratioCB.Checked)
				{
				ratioUpDown.Enabled = true;
				resetRatioBut.Enabled = true;
				// Re-locking applies the current proportion at once, since the height may have
				// drifted while the lock was off.
				upDateAll(4);
				}
			else
				{
				ratioUpDown.Enabled = false;
				resetRatioBut.Enabled = false;
				}
			}

		private void pixelRB_CheckedChanged(object sender, System.EventArgs e)
			{
			// CheckedChanged fires on both radio buttons; only the one that became checked acts.
			if (pixelRB.Checked)
				{
				enablePixOptions(true);
				}
			}

		private void pourcentRB_CheckedChanged(object sender, System.EventArgs e)
			{
			if (pourcentRB.Checked)
				{
				enablePixOptions(false);
				}
			}

		private void okBut_Click(object sender, System.EventArgs e)
			{
			// Reads the counters instead of the fields and clamps them again before resizing.
			int val = (int)lPixUpDown.Value;
			if (val > MAXPIXSIZE)
				{
				val = MAXPIXSIZE;
				}
			else if (val < 1)
				{
				val = 1;
				}
			lPix = val;
			val = (int)hPixUpDown.Value;
			if (val > MAXPIXSIZE)
				{
				val = MAXPIXSIZE;
				}
			else if (val < 1)
				{
				val = 1;
				}
			hPix = val;			
			gfxMain.reDimImage(new Size(lPix, hPix));
			// Disposing closes the dialog after the resize request.
			Dispose();
			}
		private void cancelBut_Click(object sender, System.EventArgs e)
			{
			// Closes without calling reDimImage, so the image keeps its size.
			Dispose();
			}

		}
	}
