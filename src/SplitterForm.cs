using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2 {
	/// <summary>
	/// Allow user to positionned RGB layers to align them
	/// </summary>
	public class SplitterForm : System.Windows.Forms.Form {
		protected RGBLayers rgbLayers;
		protected RGBSplitPrevForm parent;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="p">The preview form which receives layers locations</param>
		public SplitterForm ( RGBSplitPrevForm p ) {
			parent = p;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing ) {
			if( disposing )
				if( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Call when loaded by the form designer
		/// </summary>
		private void InitializeComponent () {
			// The layer control matches the 250 by 250 client size and fills the window.
			rgbLayers = new RGBLayers(new Point(0, 0), new Size(250, 250));
			rgbLayers.MouseUp += new MouseEventHandler(rgb_MouseUp);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(250, 250);
			this.Cursor = Cursors.NoMove2D;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SplitterForm";
			this.Controls.AddRange(new Control[] { rgbLayers });
			this.Text = "Gfx - Positionnement des couches";
			this.TopMost = true;
			this.Closing += new CancelEventHandler(SplitterForm_Closing);
		}

		/// <summary>
		/// Send RGB layers locations to MenuImage
		/// </summary>
		/// <param name="sender">Not used</param>
		/// <param name="e">Not used</param>
		protected void rgb_MouseUp(object sender, MouseEventArgs e) {
			// Locations are sent once per mouse release rather than during the drag, so the
			// preview redraws only when a move is finished.
			parent.setLocations(rgbLayers.getRGBLocation());
		}

		/// <summary>
		/// Force MenuImage to reinit
		/// </summary>
		/// <param name="sender">Not used</param>
		/// <param name="e">Not used</param>
		private void SplitterForm_Closing(object sender, CancelEventArgs e) {
			// Closing is never cancelled; when the preview is still visible it is asked to open a
			// replacement splitter, so the user always keeps a way to move the layers.
			if (parent.Visible) parent.reSpawnSplitter();
		}
	}
}
