/*
 * Shows a preview of a per-channel RGB split filter, with a strength from -255 to 255 for each of
 * the red, green and blue layers. Each layer has a slider and an up-down that stay in step through
 * the shared boostVals array. A SplitterForm opens in the constructor and is disposed when this
 * form closes. setLocations replaces the three points. launchFilter rebuilds the filter from
 * boostVals and locations and sends the result to this preview and to the parent form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	public class RGBSplitPrevForm : GfxPreviewForm
	{
		#region Variable Définition
		/// <summary>
		/// Three points passed to FiltreRGBSplitter on each run. All three start at (0,0).
		/// </summary>
		protected Point[] locations;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label couheRLbl;
		private System.Windows.Forms.Label coucheGLbl;
		private System.Windows.Forms.Label coucheBLbl;
		private System.Windows.Forms.TrackBar rBar;
		private System.Windows.Forms.TrackBar gBar;
		private System.Windows.Forms.TrackBar bBar;
		private System.Windows.Forms.NumericUpDown bUpDown;
		private System.Windows.Forms.NumericUpDown gUpDown;
		private System.Windows.Forms.NumericUpDown rUpDown;

		protected int x;
		protected int y;

		protected SplitterForm splitter;
		/// <summary>
		/// Per-layer strengths: red at 0, green at 1, blue at 2, each within -255 to 255 as both
		/// controls allow. Every slider or up-down change writes here, but only launchFilter reads
		/// them.
		/// </summary>
		protected int[] boostVals;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;		
		#endregion

		#region Construct / Destruct
		public RGBSplitPrevForm()
		{
			InitializeComponent();
			locations = new Point[3] {new Point(0,0), new Point(0 , 0), new Point(0, 0)};

			// The splitter window opens together with this form. The closing handler disposes the
			// instance stored here.
			splitter = new SplitterForm(this);
			splitter.Show();
			boostVals = new int[3];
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
		#endregion

		#region Designer
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() 
		{
			this.label1 = new System.Windows.Forms.Label();
			this.couheRLbl = new System.Windows.Forms.Label();
			this.coucheGLbl = new System.Windows.Forms.Label();
			this.coucheBLbl = new System.Windows.Forms.Label();
			this.rBar = new System.Windows.Forms.TrackBar();
			this.gBar = new System.Windows.Forms.TrackBar();
			this.bBar = new System.Windows.Forms.TrackBar();
			this.bUpDown = new System.Windows.Forms.NumericUpDown();
			this.gUpDown = new System.Windows.Forms.NumericUpDown();
			this.rUpDown = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.rBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(168, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Force des couches";
			// 
			// couheRLbl
			// 
			this.couheRLbl.Location = new System.Drawing.Point(320, 16);
			this.couheRLbl.Name = "couheRLbl";
			this.couheRLbl.Size = new System.Drawing.Size(100, 16);
			this.couheRLbl.TabIndex = 3;
			this.couheRLbl.Text = "Couche Rouge";
			// 
			// coucheGLbl
			// 
			this.coucheGLbl.Location = new System.Drawing.Point(320, 80);
			this.coucheGLbl.Name = "coucheGLbl";
			this.coucheGLbl.Size = new System.Drawing.Size(100, 16);
			this.coucheGLbl.TabIndex = 4;
			this.coucheGLbl.Text = "Couche Verte";
			// 
			// coucheBLbl
			// 
			this.coucheBLbl.Location = new System.Drawing.Point(320, 144);
			this.coucheBLbl.Name = "coucheBLbl";
			this.coucheBLbl.Size = new System.Drawing.Size(100, 16);
			this.coucheBLbl.TabIndex = 5;
			this.coucheBLbl.Text = "Couche Bleue";
			// 
			// rBar
			// 
			this.rBar.Location = new System.Drawing.Point(312, 32);
			this.rBar.Maximum = 255;
			this.rBar.Minimum = -255;
			this.rBar.Name = "rBar";
			this.rBar.Size = new System.Drawing.Size(152, 45);
			this.rBar.TabIndex = 6;
			this.rBar.TickFrequency = 25;
			this.rBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.rBar.Scroll += new System.EventHandler(this.rBar_Scroll);
			// 
			// gBar
			// 
			this.gBar.Location = new System.Drawing.Point(312, 96);
			this.gBar.Maximum = 255;
			this.gBar.Minimum = -255;
			this.gBar.Name = "gBar";
			this.gBar.Size = new System.Drawing.Size(152, 45);
			this.gBar.TabIndex = 7;
			this.gBar.TickFrequency = 25;
			this.gBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.gBar.Scroll += new System.EventHandler(this.gBar_Scroll);
			// 
			// bBar
			// 
			this.bBar.Location = new System.Drawing.Point(312, 160);
			this.bBar.Maximum = 255;
			this.bBar.Minimum = -255;
			this.bBar.Name = "bBar";
			this.bBar.Size = new System.Drawing.Size(152, 45);
			this.bBar.TabIndex = 8;
			this.bBar.TickFrequency = 25;
			this.bBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.bBar.Scroll += new System.EventHandler(this.bBar_Scroll);
			// 
			// bUpDown
			// 
			this.bUpDown.Location = new System.Drawing.Point(416, 136);
			this.bUpDown.Maximum = new System.Decimal(new int[] {
																	255,
																	0,
																	0,
																	0});
			this.bUpDown.Minimum = new System.Decimal(new int[] {
																	255,
																	0,
																	0,
																	-2147483648});
			this.bUpDown.Name = "bUpDown";
			this.bUpDown.Size = new System.Drawing.Size(48, 23);
			this.bUpDown.TabIndex = 9;
			this.bUpDown.ValueChanged += new System.EventHandler(this.bUpDown_ValueChanged);
			this.bUpDown.Leave += new System.EventHandler(this.someUpDown_Leave);
			// 
			// gUpDown
			// 
			this.gUpDown.Location = new System.Drawing.Point(416, 72);
			this.gUpDown.Maximum = new System.Decimal(new int[] {
																	255,
																	0,
																	0,
																	0});
			this.gUpDown.Minimum = new System.Decimal(new int[] {
																	255,
																	0,
																	0,
																	-2147483648});
			this.gUpDown.Name = "gUpDown";
			this.gUpDown.Size = new System.Drawing.Size(48, 23);
			this.gUpDown.TabIndex = 10;
			this.gUpDown.ValueChanged += new System.EventHandler(this.gUpDown_ValueChanged);
			this.gUpDown.Leave += new System.EventHandler(this.someUpDown_Leave);
			// 
			// rUpDown
			// 
			this.rUpDown.Location = new System.Drawing.Point(416, 8);
			this.rUpDown.Maximum = new System.Decimal(new int[] {
																	255,
																	0,
																	0,
																	0});
			this.rUpDown.Minimum = new System.Decimal(new int[] {
																	255,
																	0,
																	0,
																	-2147483648});
			this.rUpDown.Name = "rUpDown";
			this.rUpDown.Size = new System.Drawing.Size(48, 23);
			this.rUpDown.TabIndex = 11;
			this.rUpDown.ValueChanged += new System.EventHandler(this.rUpDown_ValueChanged);
			this.rUpDown.Leave += new System.EventHandler(this.someUpDown_Leave);
			// 
			// RGBSplitPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.rUpDown,
																		  this.gUpDown,
																		  this.bUpDown,
																		  this.bBar,
																		  this.gBar,
																		  this.rBar,
																		  this.coucheBLbl,
																		  this.coucheGLbl,
																		  this.picBox,
																		  this.couheRLbl,
																		  this.label1});
			this.Name = "RGBSplitPrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RGBSplitPrevForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.rBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods
		/// <summary>
		/// Setter de Location
		/// </summary>
		public void setLocations (Point[] points)
		{
			// The caller's array is kept by reference, so changes the caller makes to it later
			// show up in the next filter run.
			locations = points;
			launchFilter();
		}

		/// <summary>
		/// Avoir le splitter au premier plan
		/// </summary>
		public void reSpawnSplitter()
		{
			// Builds and shows a new splitter tied to this form and stores it in place of the
			// current reference. The closing handler disposes whichever instance is stored.
			splitter = new SplitterForm(this);
			splitter.Show();
		}
		#endregion

		#region Other Methods
		/// <summary>
		/// Builds a new FiltreRGBSplitter from the current boostVals and locations on every run and
		/// keeps it in filtre. The result goes to this preview and to the parent, with the
		/// selection drawn over the parent's copy when selection mode is on.
		/// </summary>
		protected void launchFilter() 
		{
			Cursor.Current = Cursors.WaitCursor;
			FiltreRGBSplitter filtreRGB = new FiltreRGBSplitter(boostVals, locations);
			filtre = filtreRGB;
			courante = doFilter(filtreRGB, imageColors, this.originale.Width, this.originale.Height, false);
			showImage(courante);
			if (GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Events
		private void RGBSplitPrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			splitter.Dispose();
		}

		private void rBar_Scroll(object sender, System.EventArgs e)
		{
			// Setting the up-down raises its ValueChanged, which writes the same value back to the
			// bar. Assigning TrackBar.Value raises no Scroll, so the pair does not loop. Both
			// controls span -255 to 255, so each value fits the other.
			boostVals[0] = rBar.Value;
			rUpDown.Value = boostVals[0];
		}

		private void gBar_Scroll(object sender, System.EventArgs e)
		{
			boostVals[1] = gBar.Value;
			gUpDown.Value = boostVals[1];
		}

		private void bBar_Scroll(object sender, System.EventArgs e)
		{
			boostVals[2] = bBar.Value;
			bUpDown.Value = boostVals[2];
		}

		/// <summary>
		/// The up-down holds whole numbers only, so the cast to int loses nothing; for example, 37
		/// stays 37.
		/// </summary>
		private void rUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			boostVals[0] = (int)rUpDown.Value;
			rBar.Value = boostVals[0];
		}
		
		private void bUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			boostVals[2] = (int)bUpDown.Value;
			bBar.Value = boostVals[2];
		}

		private void gUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			boostVals[1] = (int)gUpDown.Value;
			gBar.Value = boostVals[1];
		}

		/// <summary>
		/// All three sliders share this handler. Dragging only updates boostVals, and the filter
		/// runs once when the mouse is released.
		/// </summary>
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		/// <summary>
		/// An up-down edit reruns the filter when focus leaves the control, not on each value
		/// change.
		/// </summary>
		private void someUpDown_Leave(object sender, System.EventArgs e)
		{
			launchFilter();
		}
		
		private void RGBSplitPrevForm_Closed(object sender, System.EventArgs e)
		{
			if (splitter != null)
				splitter.Dispose();
		}
		#endregion
	}
}
