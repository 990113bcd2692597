/*
 * Shows per-channel colour histograms for one image and a preview of the selected channel.
 * setImage splits the bitmap's pixels into red, green and blue layers and counts how often each
 * intensity 0 to 255 occurs. The tab picked decides which layer showPreview renders into the side
 * picture box, and which histogram box the zoom buttons redraw. Each histogram box paints through
 * drawHistogramme, scaled by the shared zoom factor. The combos swap the drawn histogram between
 * the counted one and a flat one, and the "Tous" combo drives the three channel combos at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2 {
	public class HistogrammeForm : System.Windows.Forms.Form {
		private System.ComponentModel.Container components = null;
		protected GfxMainForm parent;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage rougePage;
		private System.Windows.Forms.TabPage vertPage;
		private System.Windows.Forms.TabPage bleuPage;
		private System.Windows.Forms.TabPage tousPage;
		private System.Windows.Forms.PictureBox vertPicBox;
		private System.Windows.Forms.PictureBox bleuPicBox;
		private System.Windows.Forms.PictureBox tousPicBox;
		private System.Windows.Forms.PictureBox globalPicBox;
		private System.Windows.Forms.Button okBut;
		private System.Windows.Forms.Label vertHistoLbl;
		private System.Windows.Forms.Label bleuHistoLbl;
		private System.Windows.Forms.Label tousHistoLbl;
		private System.Windows.Forms.Label rougeHistoLbl;
		private System.Windows.Forms.Label rougeRegLbl;
		private System.Windows.Forms.Label vertRegLbl;
		private System.Windows.Forms.Label bleuRegLbl;
		private System.Windows.Forms.Label tousRegLbl;
		private System.Windows.Forms.PictureBox rougePicBox;
		private System.Windows.Forms.Button zoomPlusBut;
		private System.Windows.Forms.Button zoomMoinsBut;
		private System.Windows.Forms.Label zoomLbl;
		private System.Windows.Forms.ComboBox rougeCombo;
		private System.Windows.Forms.ComboBox vertCombo;
		private System.Windows.Forms.ComboBox bleuCombo;
		private System.Windows.Forms.ComboBox tousCombo;
		
		/// <summary>
		/// Counts per intensity level, filled by setImage; the histoR/G/B arrays below are the ones
		/// drawn, and they either point at these same arrays or at a flat one.
		/// </summary>
		protected int[] histoIniR;
		protected int[] histoIniG;
		protected int[] histoIniB;
		protected int[] histoR;
		protected int[] histoG;
		protected int[] histoB;
		
		/// <summary>
		/// Pixels in row-major order, so pixel (x, y) sits at index y*width + x; the channel layers
		/// below use the same indexing.
		/// </summary>
		protected Color[] colTab;
		
		protected int width;
		protected int height;
		
		protected int[] coucheR;
		protected int[] coucheG;
		protected int[] coucheB;
		
		/// <summary>
		/// Selected tab index: 0 red, 1 green, 2 blue, anything else all channels.
		/// </summary>
		protected int curPage;
		/// <summary>
		/// Combo choice per channel: 0 keeps the counted histogram, 1 uses the flat one.
		/// </summary>
		protected int rougeOperation;
		protected int vertOperation;
		protected int bleuOperation;
		
		/// <summary>
		/// Multiplier on bar height; starts at 10 and moves by factors of 5.
		/// </summary>
		protected int zoom;
		/// <summary>
		/// Set while the "Tous" combo writes the channel combos, so their own handlers skip their
		/// work.
		/// </summary>
		protected bool stayCool;

		/// <summary>
		/// L'image à analyser : ses couleurs, ses couches et ses histogrammes, puis l'aperçu de
		/// l'onglet courant.
		/// </summary>
		public void setImage(Bitmap b) {
			width = b.Width;
			height = b.Height;
			colTab = GfxMainForm.bitmapToColTab(b);
			coucheR = new int[width*height];
			coucheG = new int[width*height];
			coucheB = new int[width*height];
			for(int i=0;i<width*height;i++) {
				coucheR[i] = colTab[i].R;
				coucheG[i] = colTab[i].G;
				coucheB[i] = colTab[i].B;
				histoIniR[coucheR[i]]++;
				histoIniG[coucheG[i]]++;
				histoIniB[coucheB[i]]++;
			}
			// These assignments share the arrays rather than copy them, so a later combo choice of
			// 0 returns to exactly these counts.
			histoR = histoIniR;
			histoG = histoIniG;
			histoB = histoIniB;
			showPreview(curPage);
		}
		
		public HistogrammeForm(GfxMainForm p) {
			InitializeComponent();
			
			parent = p;
			histoIniR = new int[256];
			histoIniG = new int[256];
			histoIniB = new int[256];
			histoR = new int[256];
			histoG = new int[256];
			histoB = new int[256];
			
			width = 0;
			height = 0;
			zoom = 10;
			curPage = 0;
			
			stayCool = false;
		}
		
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.tabControl = new System.Windows.Forms.TabControl();
			this.rougePage = new System.Windows.Forms.TabPage();
			this.rougeCombo = new System.Windows.Forms.ComboBox();
			this.rougeRegLbl = new System.Windows.Forms.Label();
			this.rougeHistoLbl = new System.Windows.Forms.Label();
			this.rougePicBox = new System.Windows.Forms.PictureBox();
			this.vertPage = new System.Windows.Forms.TabPage();
			this.vertCombo = new System.Windows.Forms.ComboBox();
			this.vertRegLbl = new System.Windows.Forms.Label();
			this.vertHistoLbl = new System.Windows.Forms.Label();
			this.vertPicBox = new System.Windows.Forms.PictureBox();
			this.bleuPage = new System.Windows.Forms.TabPage();
			this.bleuCombo = new System.Windows.Forms.ComboBox();
			this.bleuRegLbl = new System.Windows.Forms.Label();
			this.bleuHistoLbl = new System.Windows.Forms.Label();
			this.bleuPicBox = new System.Windows.Forms.PictureBox();
			this.tousPage = new System.Windows.Forms.TabPage();
			this.tousCombo = new System.Windows.Forms.ComboBox();
			this.tousRegLbl = new System.Windows.Forms.Label();
			this.tousHistoLbl = new System.Windows.Forms.Label();
			this.tousPicBox = new System.Windows.Forms.PictureBox();
			this.globalPicBox = new System.Windows.Forms.PictureBox();
			this.okBut = new System.Windows.Forms.Button();
			this.zoomPlusBut = new System.Windows.Forms.Button();
			this.zoomMoinsBut = new System.Windows.Forms.Button();
			this.zoomLbl = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.rougePage.SuspendLayout();
			this.vertPage.SuspendLayout();
			this.bleuPage.SuspendLayout();
			this.tousPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.rougePage,
																					 this.vertPage,
																					 this.bleuPage,
																					 this.tousPage});
			this.tabControl.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tabControl.Location = new System.Drawing.Point(176, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(304, 344);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// rougePage
			// 
			this.rougePage.BackColor = System.Drawing.Color.White;
			this.rougePage.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rougeCombo,
																					this.rougeRegLbl,
																					this.rougeHistoLbl,
																					this.rougePicBox});
			this.rougePage.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rougePage.Location = new System.Drawing.Point(4, 24);
			this.rougePage.Name = "rougePage";
			this.rougePage.Size = new System.Drawing.Size(296, 316);
			this.rougePage.TabIndex = 0;
			this.rougePage.Text = "Rouge";
			// 
			// rougeCombo
			// 
			this.rougeCombo.Items.AddRange(new object[] {
															 "Initiaux",
															 "Uniformisation"});
			this.rougeCombo.Location = new System.Drawing.Point(72, 16);
			this.rougeCombo.Name = "rougeCombo";
			this.rougeCombo.Size = new System.Drawing.Size(88, 23);
			this.rougeCombo.TabIndex = 4;
			this.rougeCombo.Text = "initiaux";
			this.rougeCombo.SelectedIndexChanged += new System.EventHandler(this.rougeCombo_SelectedIndexChanged);
			// 
			// rougeRegLbl
			// 
			this.rougeRegLbl.Location = new System.Drawing.Point(8, 16);
			this.rougeRegLbl.Name = "rougeRegLbl";
			this.rougeRegLbl.Size = new System.Drawing.Size(56, 16);
			this.rougeRegLbl.TabIndex = 3;
			this.rougeRegLbl.Text = "Règlages";
			// 
			// rougeHistoLbl
			// 
			this.rougeHistoLbl.Location = new System.Drawing.Point(8, 150);
			this.rougeHistoLbl.Name = "rougeHistoLbl";
			this.rougeHistoLbl.Size = new System.Drawing.Size(100, 16);
			this.rougeHistoLbl.TabIndex = 2;
			this.rougeHistoLbl.Text = "Histogramme";
			// 
			// rougePicBox
			// 
			this.rougePicBox.Location = new System.Drawing.Point(16, 176);
			this.rougePicBox.Name = "rougePicBox";
			this.rougePicBox.Size = new System.Drawing.Size(272, 136);
			this.rougePicBox.TabIndex = 0;
			this.rougePicBox.TabStop = false;
			this.rougePicBox.Paint += new System.Windows.Forms.PaintEventHandler(this.rougePicBox_Paint);
			// 
			// vertPage
			// 
			this.vertPage.BackColor = System.Drawing.Color.White;
			this.vertPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.vertCombo,
																				   this.vertRegLbl,
																				   this.vertHistoLbl,
																				   this.vertPicBox});
			this.vertPage.Location = new System.Drawing.Point(4, 24);
			this.vertPage.Name = "vertPage";
			this.vertPage.Size = new System.Drawing.Size(296, 316);
			this.vertPage.TabIndex = 1;
			this.vertPage.Text = "Vert";
			// 
			// vertCombo
			// 
			this.vertCombo.Items.AddRange(new object[] {
														   "Initiaux",
														   "Uniformisation"});
			this.vertCombo.Location = new System.Drawing.Point(72, 16);
			this.vertCombo.Name = "vertCombo";
			this.vertCombo.Size = new System.Drawing.Size(88, 23);
			this.vertCombo.TabIndex = 5;
			this.vertCombo.Text = "initiaux";
			this.vertCombo.SelectedIndexChanged += new System.EventHandler(this.vertCombo_SelectedIndexChanged);
			// 
			// vertRegLbl
			// 
			this.vertRegLbl.Location = new System.Drawing.Point(8, 16);
			this.vertRegLbl.Name = "vertRegLbl";
			this.vertRegLbl.Size = new System.Drawing.Size(56, 16);
			this.vertRegLbl.TabIndex = 4;
			this.vertRegLbl.Text = "Règlages";
			// 
			// vertHistoLbl
			// 
			this.vertHistoLbl.Location = new System.Drawing.Point(8, 150);
			this.vertHistoLbl.Name = "vertHistoLbl";
			this.vertHistoLbl.Size = new System.Drawing.Size(100, 16);
			this.vertHistoLbl.TabIndex = 2;
			this.vertHistoLbl.Text = "Histogramme";
			// 
			// vertPicBox
			// 
			this.vertPicBox.Location = new System.Drawing.Point(12, 176);
			this.vertPicBox.Name = "vertPicBox";
			this.vertPicBox.Size = new System.Drawing.Size(272, 136);
			this.vertPicBox.TabIndex = 1;
			this.vertPicBox.TabStop = false;
			this.vertPicBox.Paint += new System.Windows.Forms.PaintEventHandler(this.vertPicBox_Paint);
			// 
			// bleuPage
			// 
			this.bleuPage.BackColor = System.Drawing.Color.White;
			this.bleuPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.bleuCombo,
																				   this.bleuRegLbl,
																				   this.bleuHistoLbl,
																				   this.bleuPicBox});
			this.bleuPage.Location = new System.Drawing.Point(4, 24);
			this.bleuPage.Name = "bleuPage";
			this.bleuPage.Size = new System.Drawing.Size(296, 316);
			this.bleuPage.TabIndex = 2;
			this.bleuPage.Text = "Bleu";
			// 
			// bleuCombo
			// 
			this.bleuCombo.Items.AddRange(new object[] {
														   "Initiaux",
														   "Uniformisation"});
			this.bleuCombo.Location = new System.Drawing.Point(72, 16);
			this.bleuCombo.Name = "bleuCombo";
			this.bleuCombo.Size = new System.Drawing.Size(88, 23);
			this.bleuCombo.TabIndex = 5;
			this.bleuCombo.Text = "initiaux";
			this.bleuCombo.SelectedIndexChanged += new System.EventHandler(this.bleuCombo_SelectedIndexChanged);
			// 
			// bleuRegLbl
			// 
			this.bleuRegLbl.Location = new System.Drawing.Point(8, 16);
			this.bleuRegLbl.Name = "bleuRegLbl";
			this.bleuRegLbl.Size = new System.Drawing.Size(56, 16);
			this.bleuRegLbl.TabIndex = 4;
			this.bleuRegLbl.Text = "Règlages";
			// 
			// bleuHistoLbl
			// 
			this.bleuHistoLbl.Location = new System.Drawing.Point(8, 150);
			this.bleuHistoLbl.Name = "bleuHistoLbl";
			this.bleuHistoLbl.Size = new System.Drawing.Size(100, 16);
			this.bleuHistoLbl.TabIndex = 2;
			this.bleuHistoLbl.Text = "Histogramme";
			// 
			// bleuPicBox
			// 
			this.bleuPicBox.Location = new System.Drawing.Point(12, 176);
			this.bleuPicBox.Name = "bleuPicBox";
			this.bleuPicBox.Size = new System.Drawing.Size(272, 136);
			this.bleuPicBox.TabIndex = 1;
			this.bleuPicBox.TabStop = false;
			this.bleuPicBox.Paint += new System.Windows.Forms.PaintEventHandler(this.bleuPicBox_Paint);
			// 
			// tousPage
			// 
			this.tousPage.BackColor = System.Drawing.Color.White;
			this.tousPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.tousCombo,
																				   this.tousRegLbl,
																				   this.tousHistoLbl,
																				   this.tousPicBox});
			this.tousPage.Location = new System.Drawing.Point(4, 24);
			this.tousPage.Name = "tousPage";
			this.tousPage.Size = new System.Drawing.Size(296, 316);
			this.tousPage.TabIndex = 3;
			this.tousPage.Text = "Tous";
			// 
			// tousCombo
			// 
			this.tousCombo.Items.AddRange(new object[] {
														   "Initiaux",
														   "Uniformisation"});
			this.tousCombo.Location = new System.Drawing.Point(72, 16);
			this.tousCombo.Name = "tousCombo";
			this.tousCombo.Size = new System.Drawing.Size(88, 23);
			this.tousCombo.TabIndex = 5;
			this.tousCombo.Text = "initiaux";
			this.tousCombo.SelectedIndexChanged += new System.EventHandler(this.tousCombo_SelectedIndexChanged);
			// 
			// tousRegLbl
			// 
			this.tousRegLbl.Location = new System.Drawing.Point(8, 16);
			this.tousRegLbl.Name = "tousRegLbl";
			this.tousRegLbl.Size = new System.Drawing.Size(56, 16);
			this.tousRegLbl.TabIndex = 4;
			this.tousRegLbl.Text = "Règlages";
			// 
			// tousHistoLbl
			// 
			this.tousHistoLbl.Location = new System.Drawing.Point(8, 150);
			this.tousHistoLbl.Name = "tousHistoLbl";
			this.tousHistoLbl.Size = new System.Drawing.Size(100, 16);
			this.tousHistoLbl.TabIndex = 2;
			this.tousHistoLbl.Text = "Histogramme";
			// 
			// tousPicBox
			// 
			this.tousPicBox.Location = new System.Drawing.Point(12, 176);
			this.tousPicBox.Name = "tousPicBox";
			this.tousPicBox.Size = new System.Drawing.Size(272, 136);
			this.tousPicBox.TabIndex = 1;
			this.tousPicBox.TabStop = false;
			this.tousPicBox.Paint += new System.Windows.Forms.PaintEventHandler(this.tousPicBox_Paint);
			// 
			// globalPicBox
			// 
			this.globalPicBox.Location = new System.Drawing.Point(8, 32);
			this.globalPicBox.Name = "globalPicBox";
			this.globalPicBox.Size = new System.Drawing.Size(160, 168);
			this.globalPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.globalPicBox.TabIndex = 1;
			this.globalPicBox.TabStop = false;
			// 
			// okBut
			// 
			this.okBut.BackColor = System.Drawing.Color.White;
			this.okBut.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okBut.ForeColor = System.Drawing.Color.DarkGreen;
			this.okBut.Location = new System.Drawing.Point(32, 320);
			this.okBut.Name = "okBut";
			this.okBut.Size = new System.Drawing.Size(104, 23);
			this.okBut.TabIndex = 2;
			this.okBut.Text = "C\'est bon ça";
			this.okBut.Click += new System.EventHandler(this.okBut_Click);
			// 
			// zoomPlusBut
			// 
			this.zoomPlusBut.Location = new System.Drawing.Point(0, 248);
			this.zoomPlusBut.Name = "zoomPlusBut";
			this.zoomPlusBut.Size = new System.Drawing.Size(24, 23);
			this.zoomPlusBut.TabIndex = 3;
			this.zoomPlusBut.Text = "+";
			this.zoomPlusBut.Click += new System.EventHandler(this.zoomPlusBut_Click);
			// 
			// zoomMoinsBut
			// 
			this.zoomMoinsBut.Location = new System.Drawing.Point(24, 248);
			this.zoomMoinsBut.Name = "zoomMoinsBut";
			this.zoomMoinsBut.Size = new System.Drawing.Size(24, 23);
			this.zoomMoinsBut.TabIndex = 4;
			this.zoomMoinsBut.Text = "-";
			this.zoomMoinsBut.Click += new System.EventHandler(this.zoomMoinsBut_Click);
			// 
			// zoomLbl
			// 
			this.zoomLbl.Location = new System.Drawing.Point(8, 232);
			this.zoomLbl.Name = "zoomLbl";
			this.zoomLbl.Size = new System.Drawing.Size(40, 16);
			this.zoomLbl.TabIndex = 5;
			this.zoomLbl.Text = "Zoom";
			// 
			// HistogrammeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(480, 358);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.zoomLbl,
																		  this.zoomMoinsBut,
																		  this.zoomPlusBut,
																		  this.okBut,
																		  this.globalPicBox,
																		  this.tabControl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "HistogrammeForm";
			this.Text = "Gfx - Histogramme";
			this.tabControl.ResumeLayout(false);
			this.rougePage.ResumeLayout(false);
			this.vertPage.ResumeLayout(false);
			this.bleuPage.ResumeLayout(false);
			this.tousPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected void launchFilter() {
		}
		
		/// <summary>
		/// Spreads the pixel count evenly over the 256 levels with integer division, e.g. 1000
		/// pixels gives 3 per level and the remaining 232 pixels are dropped; needs colTab from
		/// setImage.
		/// </summary>
		protected int[] uniformiseHistogramme() {
			int[] res = new int[256];
			int i=0;
			int moy=0;
			
			moy = colTab.Length/256;
			for(;i<256;i++) {
				res[i] = moy;
			}
			
			return res;
		}
		
		/// <summary>
		/// Builds a fresh bitmap from the layers; index i maps to x = i % width and y = i / width,
		/// so with width 4, i = 9 lands at (1, 2).
		/// </summary>
		protected void showPreview(int p) {
			int i=0;
			Bitmap bmp = new Bitmap(width,height);
			switch(p) {
				case 0:
					for(;i<width*height;i++) {
						bmp.SetPixel(i%width,i/width,Color.FromArgb(coucheR[i],0,0));
					}
					break;
				case 1:
					for(;i<width*height;i++) {
						bmp.SetPixel(i%width,i/width,Color.FromArgb(0,coucheG[i],0));
					}
					break;
				case 2:
					for(;i<width*height;i++) {
						bmp.SetPixel(i%width,i/width,Color.FromArgb(0,0,coucheB[i]));
					}
					break;
				default :
					for(;i<width*height;i++) {
						bmp.SetPixel(i%width,i/width,Color.FromArgb(coucheR[i],coucheG[i],coucheB[i]));
					}
					break;
			}
			
			// The previous preview is released before being replaced, since each call allocates a
			// new bitmap.
			if (this.globalPicBox.Image != null) this.globalPicBox.Image.Dispose();
			this.globalPicBox.Image = bmp;
		}
		
		/// <summary>
		/// Index 0 to 2 draws one channel as solid bars, any other value overlays all three as thin
		/// marks in one box.
		/// </summary>
		protected void drawHistogramme(int h, Graphics g) {
			switch(h) {
				case 0:
					drawFilledHisto(Color.FromArgb(100,Color.Red),histoR,this.rougePicBox, g);
					break;
				case 1:
					drawFilledHisto(Color.FromArgb(100,Color.Green),histoG,this.vertPicBox, g);
					break;
				case 2:
					drawFilledHisto(Color.FromArgb(100,Color.Blue),histoB,this.bleuPicBox, g);
					break;
				default:
					drawLinedHisto(Color.FromArgb(100,Color.Red),histoR,this.rougePicBox, g);
					drawLinedHisto(Color.FromArgb(100,Color.Green),histoG,this.vertPicBox, g);
					drawLinedHisto(Color.FromArgb(100,Color.Blue),histoB,this.bleuPicBox, g);
					break;
			}
		}
		
		/// <summary>
		/// Bar height is count * zoom * (box height - 20) / pixel total, e.g. count 5, zoom 10, box
		/// height 136 and 100 pixels give 58; the long cast keeps the product from overflowing int
		/// on large images. Bars span x 10 to 265, above a baseline 10 pixels from the bottom.
		/// </summary>
		protected void drawFilledHisto(Color c, int[] vals, PictureBox pbox, Graphics g) {
			Pen bPen = new Pen(c);
			Pen bmPen = new Pen(Color.Black);
			
			for(int i=0; i<256; i++) {
				g.DrawLine(bPen, 10+i,pbox.Height-10,10+i,pbox.Height-10-(int)((long)vals[i]*zoom*(pbox.Height-20)/(width*height)));
			}
			
			bPen.Dispose();
			
			g.DrawLine(bmPen, 10,10,10,pbox.Height-10);
			g.DrawLine(bmPen, 10,pbox.Height-10,pbox.Width-10,pbox.Height-10);
			
			bmPen.Dispose();
		}
		
		/// <summary>
		/// Uses the same height formula as drawFilledHisto but draws only a 2-pixel mark at the top
		/// of each bar, so three channels can share one box and stay readable.
		/// </summary>
		protected void drawLinedHisto(Color c, int[] vals, PictureBox pbox, Graphics g) {
			Pen bPen = new Pen(c);
			Pen bmPen = new Pen(Color.Black);
			
			for(int i=0; i<256; i++) {
				g.DrawLine(bPen, 10+i,pbox.Height-10-(int)((long)vals[i]*zoom*(pbox.Height-20)/(width*height))+2,10+i,pbox.Height-10-(int)((long)vals[i]*zoom*(pbox.Height-20)/(width*height)));
			}
			
			bPen.Dispose();
			
			g.DrawLine(bmPen, 10,10,10,pbox.Height-10);
			g.DrawLine(bmPen, 10,pbox.Height-10,pbox.Width-10,pbox.Height-10);
			
			bmPen.Dispose();
		}


		private void okBut_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void rougePicBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			drawHistogramme(0, e.Graphics);
		}

		private void vertPicBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			drawHistogramme(1, e.Graphics);
		}

		private void bleuPicBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			drawHistogramme(2, e.Graphics);
		}

		private void tousPicBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			drawHistogramme(3, e.Graphics);
		}

		/// <summary>
		/// Raises zoom by 5 only while it is below 100: 10 becomes 50, then 250, and stops there.
		/// Only the box of the current tab is redrawn.
		/// </summary>
		private void zoomPlusBut_Click(object sender, System.EventArgs e) {
			if ( zoom < 100 ) {
				zoom *= 5;
			}
			switch(curPage) {
				case 0:
					this.rougePicBox.Invalidate();
					break;
				case 1:
					this.vertPicBox.Invalidate();
					break;
				case 2:
					this.bleuPicBox.Invalidate();
					break;
				default:
					this.tousPicBox.Invalidate();
					break;
			}
		}

		/// <summary>
		/// Divides by 5 with a floor of 1: 250, 50, 10, 2, then 2/5 = 0 is clamped to 1.
		/// </summary>
		private void zoomMoinsBut_Click(object sender, System.EventArgs e) {
			if ( zoom > 1 ) {
				zoom /= 5;
				if ( zoom < 1 ) {
					zoom = 1;
				}
			}
			switch(curPage) {
				case 0:
					this.rougePicBox.Invalidate();
					break;
				case 1:
					this.vertPicBox.Invalidate();
					break;
				case 2:
					this.bleuPicBox.Invalidate();
					break;
				default:
					this.tousPicBox.Invalidate();
					break;
			}
		}

		/// <summary>
		/// Each tab change regenerates the side preview for the newly chosen channel.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e) {
			curPage = this.tabControl.SelectedIndex;
			showPreview(curPage);
		}

		/// <summary>
		/// A choice other than 0 or 1, such as -1, leaves histoR as it was but still redraws.
		/// </summary>
		private void rougeCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			if ( !stayCool ) {
				rougeOperation = this.rougeCombo.SelectedIndex;
				switch(rougeOperation) {
					case 0:
						histoR = histoIniR;
						break;
					case 1:
						histoR = uniformiseHistogramme();
						break;
				}
				this.rougePicBox.Invalidate();
				launchFilter();
			}
		}

		private void vertCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			if ( !stayCool ) {
				vertOperation = this.vertCombo.SelectedIndex;
				switch(vertOperation) {
					case 0:
						histoG = histoIniG;
						break;
					case 1:
						histoG = uniformiseHistogramme();
						break;
				}
				this.vertPicBox.Invalidate();
				launchFilter();
			}
		}

		private void bleuCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			if ( !stayCool ) {
				bleuOperation = this.bleuCombo.SelectedIndex;
				switch(bleuOperation) {
					case 0:
						histoB = histoIniB;
						break;
					case 1:
						histoB = uniformiseHistogramme();
						break;
				}
				this.bleuPicBox.Invalidate();
				launchFilter();
			}
		}

		/// <summary>
		/// Setting SelectedIndex on the channel combos raises their SelectedIndexChanged handlers,
		/// which stayCool turns into no-ops; this handler then sets all three histograms itself and
		/// redraws the combined box.
		/// </summary>
		private void tousCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			rougeOperation = this.tousCombo.SelectedIndex;
			vertOperation = this.tousCombo.SelectedIndex;
			bleuOperation = this.tousCombo.SelectedIndex;
			
			stayCool = true;
			
			this.rougeCombo.SelectedIndex = rougeOperation;
			this.vertCombo.SelectedIndex = vertOperation;
			this.bleuCombo.SelectedIndex = bleuOperation;
			
			stayCool = false;
						
			switch(this.tousCombo.SelectedIndex) {
				case 0:
					histoR = histoIniR;
					histoG = histoIniG;
					histoB = histoIniB;
					break;
				case 1:
					histoR = uniformiseHistogramme();
					histoG = uniformiseHistogramme();
					histoB = uniformiseHistogramme();
					break;
			}
			this.tousPicBox.Invalidate();
			launchFilter();
		}

	}
}
