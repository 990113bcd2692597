/*
 * Builds false-colour maps showing how one component of a bitmap is spread over the image. The
 * constructor copies every pixel into imageInitiale once. Each radio button's CheckedChanged
 * handler reads that copy, turns the chosen component (red, green, blue, saturation, brightness,
 * hue or weighted intensity) into a 0–255 value and sorts it into one of eight colour bands. It
 * writes the result into carte and previews it through the MDI parent's showImage. The Apply
 * button commits carte to the parent's main image, and closing the form calls the parent's
 * filterKill, so MdiParent must be a GfxMainForm before any handler runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	public class GfxAnalyseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton redRB;
		private System.Windows.Forms.RadioButton greenRB;
		private System.Windows.Forms.RadioButton blueRB;
		private System.Windows.Forms.RadioButton satRB;
		private System.Windows.Forms.RadioButton briRB;
		private System.Windows.Forms.RadioButton hueRB;
		private System.Windows.Forms.Label anaLbl;
		
		protected System.Drawing.Color[]	imageInitiale;
		protected int	 			width;
		protected int	 			height;
		/// <summary>
		/// While nonzero, every CheckedChanged handler returns without building a map; the
		/// constructor raises it so its own check changes do nothing.
		/// </summary>
		protected int				dontChange;
		/// <summary>
		/// The most recently built map; it stays null until some handler runs with dontChange at 0,
		/// and each run replaces it with a new bitmap.
		/// </summary>
		protected System.Drawing.Bitmap carte;
		
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button anaBut;
		private System.Windows.Forms.RadioButton intRB;

		public GfxAnalyseForm(Bitmap im)
		{
			int i,j;
			
			InitializeComponent();
			
			width = im.Width;
			height = im.Height;
			// Pixels are stored row by row: pixel (i, j) goes to i + j*width, so with width 4
			// pixel (1, 2) lands at index 9.
			imageInitiale = new System.Drawing.Color[width * height];
			for(i=0;i< width; i++)
			  for(j=0;j<height;j++)
			    imageInitiale[i+j*width] = im.GetPixel(i,j);
			// Setting Checked fires CheckedChanged; the guard keeps the handlers from casting
			// MdiParent, which a caller cannot have assigned yet inside the constructor.
			dontChange = 1;
			unCheckAll();
			
			redRB.Checked = true;
			dontChange = 0;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.redRB = new System.Windows.Forms.RadioButton();
			this.greenRB = new System.Windows.Forms.RadioButton();
			this.blueRB = new System.Windows.Forms.RadioButton();
			this.satRB = new System.Windows.Forms.RadioButton();
			this.briRB = new System.Windows.Forms.RadioButton();
			this.hueRB = new System.Windows.Forms.RadioButton();
			this.anaLbl = new System.Windows.Forms.Label();
			this.anaBut = new System.Windows.Forms.Button();
			this.intRB = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// redRB
			// 
			this.redRB.Location = new System.Drawing.Point(16, 40);
			this.redRB.Name = "redRB";
			this.redRB.TabIndex = 0;
			this.redRB.Text = "Rouge";
			this.redRB.CheckedChanged += new System.EventHandler(this.redRB_CheckedChanged);
			// 
			// greenRB
			// 
			this.greenRB.Location = new System.Drawing.Point(16, 56);
			this.greenRB.Name = "greenRB";
			this.greenRB.TabIndex = 1;
			this.greenRB.Text = "Verte";
			this.greenRB.CheckedChanged += new System.EventHandler(this.greenRB_CheckedChanged);
			// 
			// blueRB
			// 
			this.blueRB.Location = new System.Drawing.Point(16, 72);
			this.blueRB.Name = "blueRB";
			this.blueRB.TabIndex = 2;
			this.blueRB.Text = "Bleue";
			this.blueRB.CheckedChanged += new System.EventHandler(this.blueRB_CheckedChanged);
			// 
			// satRB
			// 
			this.satRB.Location = new System.Drawing.Point(128, 32);
			this.satRB.Name = "satRB";
			this.satRB.TabIndex = 3;
			this.satRB.Text = "Saturation";
			this.satRB.CheckedChanged += new System.EventHandler(this.satRB_CheckedChanged);
			// 
			// briRB
			// 
			this.briRB.Location = new System.Drawing.Point(128, 48);
			this.briRB.Name = "briRB";
			this.briRB.TabIndex = 4;
			this.briRB.Text = "Brillance";
			this.briRB.CheckedChanged += new System.EventHandler(this.briRB_CheckedChanged);
			// 
			// hueRB
			// 
			this.hueRB.Location = new System.Drawing.Point(128, 64);
			this.hueRB.Name = "hueRB";
			this.hueRB.TabIndex = 5;
			this.hueRB.Text = "Teinte";
			this.hueRB.CheckedChanged += new System.EventHandler(this.hueRB_CheckedChanged);
			// 
			// anaLbl
			// 
			this.anaLbl.Location = new System.Drawing.Point(16, 8);
			this.anaLbl.Name = "anaLbl";
			this.anaLbl.Size = new System.Drawing.Size(208, 16);
			this.anaLbl.TabIndex = 6;
			this.anaLbl.Text = "Montrer la répartition de la composante :";
			// 
			// anaBut
			// 
			this.anaBut.Location = new System.Drawing.Point(56, 112);
			this.anaBut.Name = "anaBut";
			this.anaBut.Size = new System.Drawing.Size(128, 23);
			this.anaBut.TabIndex = 7;
			this.anaBut.Text = "Appliquer";
			this.anaBut.Click += new System.EventHandler(this.anaBut_Click);
			// 
			// intRB
			// 
			this.intRB.Location = new System.Drawing.Point(128, 80);
			this.intRB.Name = "intRB";
			this.intRB.TabIndex = 8;
			this.intRB.Text = "Intensité";
			this.intRB.CheckedChanged += new System.EventHandler(this.intRB_CheckedChanged);
			// 
			// GfxAnalyseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(242, 136);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																  this.intRB,
																																  this.anaBut,
																																  this.anaLbl,
																																  this.hueRB,
																																  this.briRB,
																																  this.satRB,
																																  this.blueRB,
																																  this.greenRB,
																																  this.redRB});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "GfxAnalyseForm";
			this.Text = "Gfx -- Analyse spectrale de l\'image";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.GfxAnalyseForm_Closing);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Clears all seven buttons; each setter can fire its handler, so callers set dontChange
		/// first when no map should be built.
		/// </summary>
		protected void unCheckAll()
		{
		  redRB.Checked = false;
		  greenRB.Checked = false;
		  blueRB.Checked = false;
		  satRB.Checked = false;
		  briRB.Checked = false;
		  hueRB.Checked = false;
		  intRB.Checked = false;
		}

		private void redRB_CheckedChanged(object sender, System.EventArgs e)
		{
			int i;
			Color c,r;
			
			// CheckedChanged also fires when a button loses its check, so this body runs for both
			// the button being left and the one being chosen.
			if (dontChange == 0)
			{
         		carte = new Bitmap(width, height);
		        for (i=0;i<width*height;i++)
		        {
		          r = imageInitiale[i];
		          // Bands are 33 wide: 0–33 DarkBlue, 34–66 Blue, 67–99 Violet, 100–132 DarkRed,
		          // 133–165 Red, 166–198 OrangeRed, 199–231 Orange, 232–255 Yellow; R = 100 gives
		          // DarkRed.
		          if (r.R <= 33) c = Color.DarkBlue;
		  	  else if ((r.R > 33 ) && (r.R <= 66)) c = Color.Blue;
		  	  else if ((r.R > 66 ) && (r.R <= 99)) c = Color.Violet;
		  	  else if ((r.R > 99 ) && (r.R <= 132)) c = Color.DarkRed;
		  	  else if ((r.R > 132) && (r.R <= 165)) c = Color.Red;
		  	  else if ((r.R > 165) && (r.R <= 198)) c = Color.OrangeRed;
		  	  else if ((r.R > 198) && (r.R <= 231)) c = Color.Orange;
		  	  else c = Color.Yellow;
		  	  // Turns the flat index back into coordinates: with width 4, index 9 gives x = 9 % 4
		  	  // = 1 and y = 9 / 4 = 2.
		  	  carte.SetPixel(i % width, i / width, c);
		        }
			((GfxMainForm)this.MdiParent).showImage(carte);
			}
		}

		private void satRB_CheckedChanged(object sender, System.EventArgs e)
		{
			int i;
			Color c;
			int r;
			
			if (dontChange == 0)
			{
         		carte = new Bitmap(width, height);
		        for (i=0;i<width*height;i++)
		        {
		          // GetSaturation returns 0 to 1, so it is scaled to 0–255 and truncated;
		          // saturation 0.5 gives 127, which falls in DarkRed.
		          r = (int)(255f * imageInitiale[i].GetSaturation());
		          if (r <= 33) c = Color.DarkBlue;
		  	  else if ((r > 33 ) && (r <= 66)) c = Color.Blue;
		  	  else if ((r > 66 ) && (r <= 99)) c = Color.Violet;
		  	  else if ((r > 99 ) && (r <= 132)) c = Color.DarkRed;
		  	  else if ((r > 132) && (r <= 165)) c = Color.Red;
		  	  else if ((r > 165) && (r <= 198)) c = Color.OrangeRed;
		  	  else if ((r > 198) && (r <= 231)) c = Color.Orange;
		  	  else c = Color.Yellow;
		  	  carte.SetPixel(i % width, i / width, c);
		        }
			((GfxMainForm)this.MdiParent).showImage(carte);
			}
		}

		private void greenRB_CheckedChanged(object sender, System.EventArgs e)
		{
			int i;
			Color c,r;
			
			if (dontChange == 0)
			{
         		carte = new Bitmap(width, height);
		        for (i=0;i<width*height;i++)
		        {
		          r = imageInitiale[i];
		          if (r.G <= 33) c = Color.DarkBlue;
		  	  else if ((r.G > 33 ) && (r.G <= 66)) c = Color.Blue;
		  	  else if ((r.G > 66 ) && (r.G <= 99)) c = Color.Violet;
		  	  else if ((r.G > 99 ) && (r.G <= 132)) c = Color.DarkRed;
		  	  else if ((r.G > 132) && (r.G <= 165)) c = Color.Red;
		  	  else if ((r.G > 165) && (r.G <= 198)) c = Color.OrangeRed;
		  	  else if ((r.G > 198) && (r.G <= 231)) c = Color.Orange;
		  	  else c = Color.Yellow;
		  	  carte.SetPixel(i % width, i / width, c);
		        }
			((GfxMainForm)this.MdiParent).showImage(carte);
			}
		}

		private void briRB_CheckedChanged(object sender, System.EventArgs e)
		{
			int i;
			Color c;
			int r;
			
			if (dontChange == 0)
			{
         		carte = new Bitmap(width, height);
		        for (i=0;i<width*height;i++)
		        {
		          // Brightness is scaled the same way as saturation; brightness 0.8 gives 204,
		          // which falls in Orange.
		          r = (int)(255f * imageInitiale[i].GetBrightness());
		          if (r <= 33) c = Color.DarkBlue;
		  	  else if ((r > 33 ) && (r <= 66)) c = Color.Blue;
		  	  else if ((r > 66 ) && (r <= 99)) c = Color.Violet;
		  	  else if ((r > 99 ) && (r <= 132)) c = Color.DarkRed;
		  	  else if ((r > 132) && (r <= 165)) c = Color.Red;
		  	  else if ((r > 165) && (r <= 198)) c = Color.OrangeRed;
		  	  else if ((r > 198) && (r <= 231)) c = Color.Orange;
		  	  else c = Color.Yellow;
		  	  carte.SetPixel(i % width, i / width, c);
		        }
			((GfxMainForm)this.MdiParent).showImage(carte);
			}
		}

		private void blueRB_CheckedChanged(object sender, System.EventArgs e)
		{
			int i;
			Color c,r;
			
			if (dontChange == 0)
			{
         		carte = new Bitmap(width, height);
		        for (i=0;i<width*height;i++)
		        {
		          r = imageInitiale[i];
		          if (r.B <= 33) c = Color.DarkBlue;
		  	  else if ((r.B > 33 ) && (r.B <= 66)) c = Color.Blue;
		  	  else if ((r.B > 66 ) && (r.B <= 99)) c = Color.Violet;
		  	  else if ((r.B > 99 ) && (r.B <= 132)) c = Color.DarkRed;
		  	  else if ((r.B > 132) && (r.B <= 165)) c = Color.Red;
		  	  else if ((r.B > 165) && (r.B <= 198)) c = Color.OrangeRed;
		  	  else if ((r.B > 198) && (r.B <= 231)) c = Color.Orange;
		  	  else c = Color.Yellow;
		  	  carte.SetPixel(i % width, i / width, c);
		        }
			((GfxMainForm)this.MdiParent).showImage(carte);
			}
		}

		private void hueRB_CheckedChanged(object sender, System.EventArgs e)
		{
			int i;
			Color c;
			int r;
			
			if (dontChange == 0)
			{
         		carte = new Bitmap(width, height);
		        for (i=0;i<width*height;i++)
		        {
		          // GetHue returns degrees from 0 up to 360, so it is rescaled to the 0–255 bands;
		          // a hue of 180 gives 127 (DarkRed), and pure red at hue 0 gives DarkBlue.
		          r = (int)(imageInitiale[i].GetHue() * 255f / 360f);
		          if (r <= 33) c = Color.DarkBlue;
		  	  else if ((r > 33 ) && (r <= 66)) c = Color.Blue;
		  	  else if ((r > 66 ) && (r <= 99)) c = Color.Violet;
		  	  else if ((r > 99 ) && (r <= 132)) c = Color.DarkRed;
		  	  else if ((r > 132) && (r <= 165)) c = Color.Red;
		  	  else if ((r > 165) && (r <= 198)) c = Color.OrangeRed;
		  	  else if ((r > 198) && (r <= 231)) c = Color.Orange;
		  	  else c = Color.Yellow;
		  	  carte.SetPixel(i % width, i / width, c);
		        }
			((GfxMainForm)this.MdiParent).showImage(carte);
			}
		}

		/// <summary>
		/// Puts the current map into the parent's main image, makes it the current image and
		/// enables undo. The form is then hidden rather than closed, so GfxAnalyseForm_Closing and
		/// its filterKill call do not run here.
		/// </summary>
		private void anaBut_Click(object sender, System.EventArgs e)
		{
			GfxMainForm fp;

			fp = (GfxMainForm)(this.MdiParent);
			// Red is selected from the start without a map; applying it builds that map first.
			if (carte == null) redRB_CheckedChanged(redRB, EventArgs.Empty);
			fp.getMainImage().setImage(carte);
			fp.setImageCourante(carte);
			fp.allowUndo(true);
			this.Hide();
		}

		private void intRB_CheckedChanged(object sender, System.EventArgs e)
		{
			int i;
			Color c;
			int r;
			
			if (dontChange == 0)
			{
         		carte = new Bitmap(width, height);
		        for (i=0;i<width*height;i++)
		        {
		          // The weights add up to 1, so the result stays within 0–255; for (200, 100, 50),
		          // 60 + 59 + 5.5 = 124.5 truncates to 124, which falls in DarkRed.
		          r = (int)(0.3 * imageInitiale[i].R + 0.59 * imageInitiale[i].G + 0.11 * imageInitiale[i].B);
		          if (r <= 33) c = Color.DarkBlue;
		  	  else if ((r > 33 ) && (r <= 66)) c = Color.Blue;
		  	  else if ((r > 66 ) && (r <= 99)) c = Color.Violet;
		  	  else if ((r > 99 ) && (r <= 132)) c = Color.DarkRed;
		  	  else if ((r > 132) && (r <= 165)) c = Color.Red;
		  	  else if ((r > 165) && (r <= 198)) c = Color.OrangeRed;
		  	  else if ((r > 198) && (r <= 231)) c = Color.Orange;
		  	  else c = Color.Yellow;
		  	  carte.SetPixel(i % width, i / width, c);
		        }
			((GfxMainForm)this.MdiParent).showImage(carte);
			}
		}

		/// <summary>
		/// Lets the MDI parent clean up after the filter whenever this window is closed.
		/// </summary>
		private void GfxAnalyseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			((GfxMainForm)this.MdiParent).filterKill();
		}
	}
}
