/*
 * Provides the colorizer filter's preview panel. A vertical force bar from -100 to 100 and a boost
 * bar from 0 to 100 feed launchFilter. launchFilter builds a FiltreColorizer, applies it to the
 * stored image colours, and shows the result in the preview and in the parent window. Scrolling
 * only updates the fields and the read-only text boxes, and the filter runs when the mouse is
 * released over a bar. Two helpers load bitmap skins from an images folder and build skinned
 * sliders wired to the same handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLibrary.WinControls;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de CouleuriZeurPrevForm.
	/// </summary>
	public class CouleuriZeurPrevForm : Gfx2.GfxPreviewForm
	{
		private System.Windows.Forms.TextBox forceTBox;
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.Label forceLbl;
		/// <summary>
		/// InitializeImageLists fills these skin bitmaps and cursor lists, and InitializeSliders
		/// turns them into the skinned sliders.
		/// </summary>
		protected System.Drawing.Bitmap boostCursor;
		protected System.Drawing.Bitmap boostBack;
		protected System.Windows.Forms.ImageList boostCursorList;
		protected UtilityLibrary.WinControls.HSkinnedSlider boostSlider;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TrackBar boostBar;
		private System.Windows.Forms.TextBox boostTBox;
		private System.Windows.Forms.Label boostLbl;
		private System.Windows.Forms.Label pastelLbl;
		protected System.Drawing.Bitmap forceCursor;
		protected System.Drawing.Bitmap forceBack;
		protected System.Windows.Forms.ImageList forceCursorList;
		protected UtilityLibrary.WinControls.HSkinnedSlider forceSlider;
		protected int force;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		protected int boost;



		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;



		public CouleuriZeurPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			force = 1;
			boost = 0;

			forceTBox.ReadOnly = true;
			boostTBox.ReadOnly = true;

			// After InitializeComponent, the range is widened from the TrackBar default of 0..10
			// to -100..100. Value is then reset from the designer's 5 to 1 so that it matches
			// force.
			forceBar.Maximum = 100;
			forceBar.Minimum = -100;
			forceBar.Value = 1;
			forceBar.TickFrequency = 20;

			// boostBar keeps its designer range of 0..100, and its value of 0 matches boost.
			boostBar.Value = 0;
		}



		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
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

		
		#region Composants Windows Form Designer
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.forceTBox = new System.Windows.Forms.TextBox();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.forceLbl = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.boostBar = new System.Windows.Forms.TrackBar();
			this.boostTBox = new System.Windows.Forms.TextBox();
			this.boostLbl = new System.Windows.Forms.Label();
			this.pastelLbl = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.boostBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// forceTBox
			// 
			this.forceTBox.Location = new System.Drawing.Point(240, 8);
			this.forceTBox.Name = "forceTBox";
			this.forceTBox.ReadOnly = true;
			this.forceTBox.Size = new System.Drawing.Size(40, 23);
			this.forceTBox.TabIndex = 7;
			this.forceTBox.Text = "1";
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(184, 32);
			this.forceBar.Name = "forceBar";
			this.forceBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.forceBar.Size = new System.Drawing.Size(45, 200);
			this.forceBar.TabIndex = 6;
			this.forceBar.Value = 5;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// forceLbl
			// 
			this.forceLbl.Location = new System.Drawing.Point(200, 8);
			this.forceLbl.Name = "forceLbl";
			this.forceLbl.Size = new System.Drawing.Size(40, 24);
			this.forceLbl.TabIndex = 5;
			this.forceLbl.Text = "Force";
			this.forceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(240, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Vif";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(240, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Noir et blanc";
			// 
			// boostBar
			// 
			this.boostBar.Location = new System.Drawing.Point(344, 104);
			this.boostBar.Maximum = 100;
			this.boostBar.Name = "boostBar";
			this.boostBar.Size = new System.Drawing.Size(96, 45);
			this.boostBar.TabIndex = 11;
			this.boostBar.TickFrequency = 10;
			this.boostBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.boostBar.Scroll += new System.EventHandler(this.boostBar_Scroll);
			// 
			// boostTBox
			// 
			this.boostTBox.Location = new System.Drawing.Point(392, 80);
			this.boostTBox.Name = "boostTBox";
			this.boostTBox.ReadOnly = true;
			this.boostTBox.Size = new System.Drawing.Size(40, 23);
			this.boostTBox.TabIndex = 12;
			this.boostTBox.Text = "0";
			// 
			// boostLbl
			// 
			this.boostLbl.Location = new System.Drawing.Point(344, 80);
			this.boostLbl.Name = "boostLbl";
			this.boostLbl.Size = new System.Drawing.Size(40, 23);
			this.boostLbl.TabIndex = 13;
			this.boostLbl.Text = "Boost";
			this.boostLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pastelLbl
			// 
			this.pastelLbl.Location = new System.Drawing.Point(240, 72);
			this.pastelLbl.Name = "pastelLbl";
			this.pastelLbl.Size = new System.Drawing.Size(40, 16);
			this.pastelLbl.TabIndex = 14;
			this.pastelLbl.Text = "Pastel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(240, 208);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 15;
			this.label1.Text = "Grave vif";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(240, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 16;
			this.label4.Text = "Initial";
			// 
			// CouleuriZeurPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label4,
																		  this.label1,
																		  this.pastelLbl,
																		  this.boostLbl,
																		  this.boostTBox,
																		  this.boostBar,
																		  this.label3,
																		  this.label2,
																		  this.forceTBox,
																		  this.forceBar,
																		  this.forceLbl,
																		  this.picBox});
			this.Name = "CouleuriZeurPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.boostBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		private void InitializeImageLists()
		{
			// The skin files are read from an images subfolder of GfxMainForm.currentDirectory,
			// and each named file must exist there.
			string imagesDir = GfxMainForm.currentDirectory + @"\images\";

			boostBack = new Bitmap(imagesDir + @"barre2.bmp");
			boostCursorList = new ImageList();
			// AddStrip cuts each bitmap into 12×20 frames, so each strip must be 20 pixels high
			// and a multiple of 12 wide. Frames are appended in normal, moved, pressed order, and
			// white pixels render as transparent.
			boostCursorList.ImageSize = new Size(12,20);
			boostCursorList.ColorDepth = ColorDepth.Depth24Bit;
			boostCursorList.TransparentColor = Color.White;
			boostCursorList.Images.AddStrip(new Bitmap(imagesDir + @"curseurNormal2.bmp"));
			boostCursorList.Images.AddStrip(new Bitmap(imagesDir + @"curseurMoved2.bmp"));
			boostCursorList.Images.AddStrip(new Bitmap(imagesDir + @"curseurPressed2.bmp"));

			forceBack = new Bitmap(imagesDir + @"trackEsquisse2.jpg");
			// The same cursor files go into a second ImageList, so each slider owns its own list.
			forceCursorList = new ImageList();
			forceCursorList.ImageSize = new Size(12,20);
			forceCursorList.ColorDepth = ColorDepth.Depth24Bit;
			forceCursorList.TransparentColor = Color.White;
			forceCursorList.Images.AddStrip(new Bitmap(imagesDir + @"curseurNormal2.bmp"));
			forceCursorList.Images.AddStrip(new Bitmap(imagesDir + @"curseurMoved2.bmp"));
			forceCursorList.Images.AddStrip(new Bitmap(imagesDir + @"curseurPressed2.bmp"));
		}

		private void InitializeSliders()
		{
			boostSlider = new HSkinnedSlider(boostBack, boostCursorList);
			boostSlider.Location = new System.Drawing.Point(200, 128);
			boostSlider.Size = new System.Drawing.Size(200,50);
			boostSlider.TabStop = false;
			// The slider events reuse the track bar handlers. A slider change runs
			// boostBar_Scroll, which reads boostBar.Value, and a release triggers launchFilter.
			boostSlider.ValueChanged += new EventHandler(boostBar_Scroll);
			boostSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			boostSlider.Value = 50;
			boostSlider.Maximum = 100;
			boostSlider.Minimum = 0;
			boostSlider.BackgroundImage = boostBack;
			boostSlider.TrackerImageList = boostCursorList;

			forceSlider = new HSkinnedSlider(forceBack, forceCursorList);
			forceSlider.Location = new System.Drawing.Point(152, 0);
			forceSlider.Size = new System.Drawing.Size(200,50);
			forceSlider.TabStop = false;
			forceSlider.ValueChanged += new EventHandler(forceBar_Scroll);
			forceSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			forceSlider.Value = 50;
			forceSlider.Maximum = 100;
			forceSlider.Minimum = 0;
			forceSlider.BackgroundImage = forceBack;
			forceSlider.TrackerImageList = forceCursorList;
		}

		/// <summary>
		/// appelé par les fonctions qui déterminent l'implantation pour signaler le changement d'un paramètre
		/// </summary>
		protected void launchFilter()
		{
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// Only force and boost parameterize the filter, and the result is computed over
			// originale's width and height.
			FiltreColorizer col = new FiltreColorizer(force, boost);
			filtre = col;
			courante = doFilter(col, imageColors, originale.Width, originale.Height, false);

			showImage(courante);

			if (GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);

			Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		protected void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
			force = forceBar.Value;
			// Zero is skipped: reaching 0 snaps both the field and the bar to 1, while -1 and
			// below pass through. For example, dragging from 3 down to 0 shows 1, so the filter
			// never receives a force of 0.
			if (force == 0)
			{
				force = 1;
				forceBar.Value = 1;
			}
 			forceTBox.Text = "" + force;
		}

		private void boostBar_Scroll(object sender, System.EventArgs e)
		{
			boost = boostBar.Value;
			boostTBox.Text = "" + boost;
		}
	}
}
