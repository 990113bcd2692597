// project created on 28/12/2003 at 16:41
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Lets the user set up to three stacked filter layers, each with a length, a thickness, an
	/// alpha and four stroke directions, and shows the filtered image in this form and in its
	/// parent. The layers are nested: layer 2 can only be switched on while layer 1 is checked, and
	/// layer 3 only while layers 1 and 2 are. The check-box handlers keep nbLayer and the three
	/// direction arrays up to date but do not re-filter. Pressing Enter in any text box checks all
	/// nine values, stores them, builds a FiltreMultiLayer from this shared state and runs it.
	/// Closing the form releases the static buffers.
	/// </summary>
	public class MultiLayerPrevForm : GfxPreviewForm
	{

		// numéros des couches
		protected const int LAYER_1 = 1;
		protected const int LAYER_2 = 2;
		protected const int LAYER_3 = 3;

		// contrôles UI
		private System.Windows.Forms.CheckBox c1CB;
		private System.Windows.Forms.CheckBox c2CB;
		private System.Windows.Forms.CheckBox c3CB;
		private System.Windows.Forms.TextBox lo1TBox;
		private System.Windows.Forms.TextBox ep1TBox;
		private System.Windows.Forms.TextBox lo2TBox;
		private System.Windows.Forms.TextBox ep2TBox;
		private System.Windows.Forms.TextBox lo3TBox;
		private System.Windows.Forms.TextBox ep3TBox;
		private System.Windows.Forms.TextBox a1TBox;
		private System.Windows.Forms.TextBox a2TBox;
		private System.Windows.Forms.TextBox a3TBox;
		private System.Windows.Forms.CheckBox c1diagGaucheCB;
		private System.Windows.Forms.CheckBox c1diagDroiteCB;
		private System.Windows.Forms.CheckBox c1horizontalCB;
		private System.Windows.Forms.CheckBox c1verticalCB;
		private System.Windows.Forms.CheckBox c2diagGaucheCB;
		private System.Windows.Forms.CheckBox c2diagDroiteCB;
		private System.Windows.Forms.CheckBox c2horizontalCB;
		private System.Windows.Forms.CheckBox c2verticalCB;
		private System.Windows.Forms.CheckBox c3diagGaucheCB;
		private System.Windows.Forms.CheckBox c3diagDroiteCB;
		private System.Windows.Forms.CheckBox c3horizontalCB;
		private System.Windows.Forms.CheckBox c3verticalCB;
		private System.Windows.Forms.Label a1Lbl;
		private System.Windows.Forms.Label a2Lbl;
		private System.Windows.Forms.Label a3Lbl;
		private System.ComponentModel.IContainer components = null;

		// attributs utilisés par le traitement
		static protected FiltreImpressionniste Fimp = null;	// unique, on en a besoin nous aussi
		/// <summary>
		/// Number of active layers, from 0 to 3, kept in step by the three layer check-box handlers
		/// and passed to FiltreMultiLayer.
		/// </summary>
		protected int nbLayer;
		/// <summary>
		/// Index 0..2 holds layers 1..3. These three arrays are overwritten only when an Enter
		/// press validates every value.
		/// </summary>
		protected int[] epaisseurs;
		protected int[] longueurs;
		protected int[] alphas;
		/// <summary>
		/// Flags are 1 for on and 0 for off. Index 0 is vertical "|", 1 is horizontal "--", 2 is
		/// the "/" diagonal and 3 is the "\" diagonal.
		/// </summary>
		protected int[] c1Directions;
		protected int[] c2Directions;
		protected int[] c3Directions;





		// Interface Utilisateur
		// =====================

		public MultiLayerPrevForm() {

			InitializeComponent();

			// on s'occupe du cas multilayer
			nbLayer = 3;
			// These defaults match the initial text-box texts, and the all-1 direction arrays
			// match the direction boxes, which all start checked.
			longueurs = new int[3] {15, 7, 5};
			epaisseurs = new int[3] {15, 5, 3};
			alphas = new int[3] {255, 200, 150};
			c1Directions = new int[4] {1, 1, 1, 1};
			c2Directions = new int[4] {1, 1, 1, 1};
			c3Directions = new int[4] {1, 1, 1, 1};
			// The order matters because each Checked assignment fires its handler. c1 gives
			// nbLayer 1 and enables c2CB, c2 gives 2, and c3 gives 3. If c2 were checked first,
			// its handler would see c1 still unchecked and do nothing, and nbLayer would then stop
			// at 1.
			c1CB.Enabled = true;
			c2CB.Enabled = true;
			c3CB.Enabled = true;
			c1CB.Checked = true;
			c2CB.Checked = true;
			c3CB.Checked = true;
		}

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Control code
		private void InitializeComponent() {

			this.c1CB = new System.Windows.Forms.CheckBox();
			this.c2CB = new System.Windows.Forms.CheckBox();
			this.c3CB = new System.Windows.Forms.CheckBox();
			this.lo1TBox = new System.Windows.Forms.TextBox();
			this.ep1TBox = new System.Windows.Forms.TextBox();
			this.lo2TBox = new System.Windows.Forms.TextBox();
			this.ep2TBox = new System.Windows.Forms.TextBox();
			this.lo3TBox = new System.Windows.Forms.TextBox();
			this.ep3TBox = new System.Windows.Forms.TextBox();
			this.a1TBox = new System.Windows.Forms.TextBox();
			this.a2TBox = new System.Windows.Forms.TextBox();
			this.a3TBox = new System.Windows.Forms.TextBox();
			this.c1diagGaucheCB = new System.Windows.Forms.CheckBox();
			this.c1diagDroiteCB = new System.Windows.Forms.CheckBox();
			this.c1horizontalCB = new System.Windows.Forms.CheckBox();
			this.c1verticalCB = new System.Windows.Forms.CheckBox();
			this.c2diagGaucheCB = new System.Windows.Forms.CheckBox();
			this.c2diagDroiteCB = new System.Windows.Forms.CheckBox();
			this.c2horizontalCB = new System.Windows.Forms.CheckBox();
			this.c2verticalCB = new System.Windows.Forms.CheckBox();
			this.c3diagGaucheCB = new System.Windows.Forms.CheckBox();
			this.c3diagDroiteCB = new System.Windows.Forms.CheckBox();
			this.c3horizontalCB = new System.Windows.Forms.CheckBox();
			this.c3verticalCB = new System.Windows.Forms.CheckBox();
			this.a1Lbl = new System.Windows.Forms.Label();
			this.a2Lbl = new System.Windows.Forms.Label();
			this.a3Lbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// c1CB
			// 
			this.c1CB.Location = new System.Drawing.Point(152, 8);
			this.c1CB.Name = "c1CB";
			this.c1CB.Size = new System.Drawing.Size(72, 16);
			this.c1CB.TabIndex = 5;
			this.c1CB.Text = "Couche 1";
			this.c1CB.CheckedChanged += new System.EventHandler(this.c1CB_CheckedChanged);
			// 
			// c2CB
			// 
			this.c2CB.Location = new System.Drawing.Point(152, 72);
			this.c2CB.Name = "c2CB";
			this.c2CB.Size = new System.Drawing.Size(72, 16);
			this.c2CB.TabIndex = 6;
			this.c2CB.Text = "Couche 2";
			this.c2CB.CheckedChanged += new System.EventHandler(this.c2CB_CheckedChanged);
			// 
			// c3CB
			// 
			this.c3CB.Location = new System.Drawing.Point(152, 136);
			this.c3CB.Name = "c3CB";
			this.c3CB.Size = new System.Drawing.Size(72, 16);
			this.c3CB.TabIndex = 7;
			this.c3CB.Text = "Couche 3";
			this.c3CB.CheckedChanged += new System.EventHandler(this.c3CB_CheckedChanged);
			// 
			// lo1TBox
			// 
			this.lo1TBox.Location = new System.Drawing.Point(152, 32);
			this.lo1TBox.Name = "lo1TBox";
			this.lo1TBox.Size = new System.Drawing.Size(32, 23);
			this.lo1TBox.TabIndex = 8;
			this.lo1TBox.Text = "15";
			this.lo1TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// ep1TBox
			// 
			this.ep1TBox.Location = new System.Drawing.Point(184, 32);
			this.ep1TBox.Name = "ep1TBox";
			this.ep1TBox.Size = new System.Drawing.Size(32, 23);
			this.ep1TBox.TabIndex = 9;
			this.ep1TBox.Text = "15";
			this.ep1TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// lo2TBox
			// 
			this.lo2TBox.Location = new System.Drawing.Point(152, 96);
			this.lo2TBox.Name = "lo2TBox";
			this.lo2TBox.Size = new System.Drawing.Size(32, 23);
			this.lo2TBox.TabIndex = 10;
			this.lo2TBox.Text = "7";
			this.lo2TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// ep2TBox
			// 
			this.ep2TBox.Location = new System.Drawing.Point(184, 96);
			this.ep2TBox.Name = "ep2TBox";
			this.ep2TBox.Size = new System.Drawing.Size(32, 23);
			this.ep2TBox.TabIndex = 11;
			this.ep2TBox.Text = "5";
			this.ep2TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// lo3TBox
			// 
			this.lo3TBox.Location = new System.Drawing.Point(152, 160);
			this.lo3TBox.Name = "lo3TBox";
			this.lo3TBox.Size = new System.Drawing.Size(32, 23);
			this.lo3TBox.TabIndex = 12;
			this.lo3TBox.Text = "5";
			this.lo3TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// ep3TBox
			// 
			this.ep3TBox.Location = new System.Drawing.Point(184, 160);
			this.ep3TBox.Name = "ep3TBox";
			this.ep3TBox.Size = new System.Drawing.Size(32, 23);
			this.ep3TBox.TabIndex = 13;
			this.ep3TBox.Text = "3";
			this.ep3TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// a1TBox
			// 
			this.a1TBox.Location = new System.Drawing.Point(248, 8);
			this.a1TBox.Name = "a1TBox";
			this.a1TBox.Size = new System.Drawing.Size(32, 23);
			this.a1TBox.TabIndex = 14;
			this.a1TBox.Text = "255";
			this.a1TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// a2TBox
			// 
			this.a2TBox.Location = new System.Drawing.Point(248, 72);
			this.a2TBox.Name = "a2TBox";
			this.a2TBox.Size = new System.Drawing.Size(32, 23);
			this.a2TBox.TabIndex = 15;
			this.a2TBox.Text = "200";
			this.a2TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// a3TBox
			// 
			this.a3TBox.Location = new System.Drawing.Point(248, 136);
			this.a3TBox.Name = "a3TBox";
			this.a3TBox.Size = new System.Drawing.Size(32, 23);
			this.a3TBox.TabIndex = 16;
			this.a3TBox.Text = "150";
			this.a3TBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.someTBox_KeyPress);
			// 
			// c1diagGaucheCB
			// 
			this.c1diagGaucheCB.Checked = true;
			this.c1diagGaucheCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c1diagGaucheCB.Location = new System.Drawing.Point(256, 48);
			this.c1diagGaucheCB.Name = "c1diagGaucheCB";
			this.c1diagGaucheCB.Size = new System.Drawing.Size(24, 16);
			this.c1diagGaucheCB.TabIndex = 20;
			this.c1diagGaucheCB.Text = "\\";
			this.c1diagGaucheCB.CheckedChanged += new System.EventHandler(this.c1Directions_CheckedChanged);
			// 
			// c1diagDroiteCB
			// 
			this.c1diagDroiteCB.Checked = true;
			this.c1diagDroiteCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c1diagDroiteCB.Location = new System.Drawing.Point(256, 32);
			this.c1diagDroiteCB.Name = "c1diagDroiteCB";
			this.c1diagDroiteCB.Size = new System.Drawing.Size(24, 16);
			this.c1diagDroiteCB.TabIndex = 19;
			this.c1diagDroiteCB.Text = "/";
			this.c1diagDroiteCB.CheckedChanged += new System.EventHandler(this.c1Directions_CheckedChanged);
			// 
			// c1horizontalCB
			// 
			this.c1horizontalCB.Checked = true;
			this.c1horizontalCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c1horizontalCB.Location = new System.Drawing.Point(224, 48);
			this.c1horizontalCB.Name = "c1horizontalCB";
			this.c1horizontalCB.Size = new System.Drawing.Size(32, 16);
			this.c1horizontalCB.TabIndex = 18;
			this.c1horizontalCB.Text = "--";
			this.c1horizontalCB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.c1horizontalCB.CheckedChanged += new System.EventHandler(this.c1Directions_CheckedChanged);
			// 
			// c1verticalCB
			// 
			this.c1verticalCB.Checked = true;
			this.c1verticalCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c1verticalCB.Location = new System.Drawing.Point(224, 32);
			this.c1verticalCB.Name = "c1verticalCB";
			this.c1verticalCB.Size = new System.Drawing.Size(32, 16);
			this.c1verticalCB.TabIndex = 17;
			this.c1verticalCB.Text = "|";
			this.c1verticalCB.CheckedChanged += new System.EventHandler(this.c1Directions_CheckedChanged);
			// 
			// c2diagGaucheCB
			// 
			this.c2diagGaucheCB.Checked = true;
			this.c2diagGaucheCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c2diagGaucheCB.Location = new System.Drawing.Point(256, 112);
			this.c2diagGaucheCB.Name = "c2diagGaucheCB";
			this.c2diagGaucheCB.Size = new System.Drawing.Size(24, 16);
			this.c2diagGaucheCB.TabIndex = 24;
			this.c2diagGaucheCB.Text = "\\";
			this.c2diagGaucheCB.CheckedChanged += new System.EventHandler(this.c2Directions_CheckedChanged);
			// 
			// c2diagDroiteCB
			// 
			this.c2diagDroiteCB.Checked = true;
			this.c2diagDroiteCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c2diagDroiteCB.Location = new System.Drawing.Point(256, 96);
			this.c2diagDroiteCB.Name = "c2diagDroiteCB";
			this.c2diagDroiteCB.Size = new System.Drawing.Size(24, 16);
			this.c2diagDroiteCB.TabIndex = 23;
			this.c2diagDroiteCB.Text = "/";
			this.c2diagDroiteCB.CheckedChanged += new System.EventHandler(this.c2Directions_CheckedChanged);
			// 
			// c2horizontalCB
			// 
			this.c2horizontalCB.Checked = true;
			this.c2horizontalCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c2horizontalCB.Location = new System.Drawing.Point(224, 112);
			this.c2horizontalCB.Name = "c2horizontalCB";
			this.c2horizontalCB.Size = new System.Drawing.Size(32, 16);
			this.c2horizontalCB.TabIndex = 22;
			this.c2horizontalCB.Text = "--";
			this.c2horizontalCB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.c2horizontalCB.CheckedChanged += new System.EventHandler(this.c2Directions_CheckedChanged);
			// 
			// c2verticalCB
			// 
			this.c2verticalCB.Checked = true;
			this.c2verticalCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c2verticalCB.Location = new System.Drawing.Point(224, 96);
			this.c2verticalCB.Name = "c2verticalCB";
			this.c2verticalCB.Size = new System.Drawing.Size(32, 16);
			this.c2verticalCB.TabIndex = 21;
			this.c2verticalCB.Text = "|";
			this.c2verticalCB.CheckedChanged += new System.EventHandler(this.c2Directions_CheckedChanged);
			// 
			// c3diagGaucheCB
			// 
			this.c3diagGaucheCB.Checked = true;
			this.c3diagGaucheCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c3diagGaucheCB.Location = new System.Drawing.Point(256, 176);
			this.c3diagGaucheCB.Name = "c3diagGaucheCB";
			this.c3diagGaucheCB.Size = new System.Drawing.Size(24, 16);
			this.c3diagGaucheCB.TabIndex = 28;
			this.c3diagGaucheCB.Text = "\\";
			this.c3diagGaucheCB.CheckedChanged += new System.EventHandler(this.c3Directions_CheckedChanged);
			// 
			// c3diagDroiteCB
			// 
			this.c3diagDroiteCB.Checked = true;
			this.c3diagDroiteCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c3diagDroiteCB.Location = new System.Drawing.Point(256, 160);
			this.c3diagDroiteCB.Name = "c3diagDroiteCB";
			this.c3diagDroiteCB.Size = new System.Drawing.Size(24, 16);
			this.c3diagDroiteCB.TabIndex = 27;
			this.c3diagDroiteCB.Text = "/";
			this.c3diagDroiteCB.CheckedChanged += new System.EventHandler(this.c3Directions_CheckedChanged);
			// 
			// c3horizontalCB
			// 
			this.c3horizontalCB.Checked = true;
			this.c3horizontalCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c3horizontalCB.Location = new System.Drawing.Point(224, 176);
			this.c3horizontalCB.Name = "c3horizontalCB";
			this.c3horizontalCB.Size = new System.Drawing.Size(32, 16);
			this.c3horizontalCB.TabIndex = 26;
			this.c3horizontalCB.Text = "--";
			this.c3horizontalCB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.c3horizontalCB.CheckedChanged += new System.EventHandler(this.c3Directions_CheckedChanged);
			// 
			// c3verticalCB
			// 
			this.c3verticalCB.Checked = true;
			this.c3verticalCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.c3verticalCB.Location = new System.Drawing.Point(224, 160);
			this.c3verticalCB.Name = "c3verticalCB";
			this.c3verticalCB.Size = new System.Drawing.Size(32, 16);
			this.c3verticalCB.TabIndex = 25;
			this.c3verticalCB.Text = "|";
			this.c3verticalCB.CheckedChanged += new System.EventHandler(this.c3Directions_CheckedChanged);
			// 
			// a1Lbl
			// 
			this.a1Lbl.Location = new System.Drawing.Point(224, 8);
			this.a1Lbl.Name = "a1Lbl";
			this.a1Lbl.Size = new System.Drawing.Size(24, 24);
			this.a1Lbl.TabIndex = 29;
			this.a1Lbl.Text = "A";
			this.a1Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// a2Lbl
			// 
			this.a2Lbl.Location = new System.Drawing.Point(224, 72);
			this.a2Lbl.Name = "a2Lbl";
			this.a2Lbl.Size = new System.Drawing.Size(24, 24);
			this.a2Lbl.TabIndex = 30;
			this.a2Lbl.Text = "A";
			this.a2Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// a3Lbl
			// 
			this.a3Lbl.Location = new System.Drawing.Point(224, 136);
			this.a3Lbl.Name = "a3Lbl";
			this.a3Lbl.Size = new System.Drawing.Size(24, 24);
			this.a3Lbl.TabIndex = 31;
			this.a3Lbl.Text = "A";
			this.a3Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MultiLayerPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(294, 240);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
											   this.a3Lbl,
											   this.a2Lbl,
											   this.a1Lbl,
											   this.c3diagGaucheCB,
											   this.c3diagDroiteCB,
											   this.c3horizontalCB,
											   this.c3verticalCB,
											   this.c2diagGaucheCB,
											   this.c2diagDroiteCB,
											   this.c2horizontalCB,
											   this.c2verticalCB,
											   this.c1diagGaucheCB,
											   this.c1diagDroiteCB,
											   this.c1horizontalCB,
											   this.c1verticalCB,
											   this.a3TBox,
											   this.a2TBox,
											   this.a1TBox,
											   this.ep3TBox,
											   this.lo3TBox,
											   this.ep2TBox,
											   this.lo2TBox,
											   this.ep1TBox,
											   this.lo1TBox,
											   this.c3CB,
											   this.c2CB,
											   this.c1CB,
											   this.picBox});
			this.Name = "MultiLayerPrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.GfxMultilayerPrev_Closing);
			this.ResumeLayout(false);
		}
		#endregion


		// activer/désactiver les contrôles d'une couche (LAYER_1, LAYER_2, LAYER_3)
		protected void enableLayer(int what, bool e) {
			// Layer 1 leaves c1CB enabled so the user can always switch it back on. Layers 2 and 3
			// also toggle their own layer check box. Any other value changes nothing.
			switch(what) {
				case LAYER_1:
					lo1TBox.Enabled = e;
					ep1TBox.Enabled = e;
					a1TBox.Enabled = e;
					c1diagGaucheCB.Enabled = e;
					c1diagDroiteCB.Enabled = e;
					c1horizontalCB.Enabled = e;
					c1verticalCB.Enabled = e;
					break;
				case LAYER_2:
					c2CB.Enabled = e;
					lo2TBox.Enabled = e;
					ep2TBox.Enabled = e;
					a2TBox.Enabled = e;
					c2diagGaucheCB.Enabled = e;
					c2diagDroiteCB.Enabled = e;
					c2horizontalCB.Enabled = e;
					c2verticalCB.Enabled = e;
					break;
				case LAYER_3:
					c3CB.Enabled = e;
					lo3TBox.Enabled = e;
					ep3TBox.Enabled = e;
					a3TBox.Enabled = e;
					c3diagGaucheCB.Enabled = e;
					c3diagDroiteCB.Enabled = e;
					c3horizontalCB.Enabled = e;
					c3verticalCB.Enabled = e;
					break;
			}
		}

		// handler TextBox aux formats des couches
		protected void someTBox_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e ) {
			// This runs on every key press in any of the nine boxes, but only Enter ('\r') does
			// anything; other keys are typed as usual.
			int i=0;
			bool error = false;
			int min_longueur=1, max_longueur=100, min_alpha=0, max_alpha=255;
			if(e.KeyChar == '\r') { // on valide la valeur (utilisateur a cliqué entrée)
				// récupérer les valeurs saisies
				string lo1Str = lo1TBox.Text, lo2Str = lo2TBox.Text, lo3Str = lo3TBox.Text;
				string ep1Str = ep1TBox.Text, ep2Str = ep2TBox.Text, ep3Str = ep3TBox.Text;
				string a1Str = a1TBox.Text,   a2Str = a2TBox.Text,   a3Str = a3TBox.Text;
				// vérifier le "format" des valeurs saisies
				int[] lo = new int[3], ep = new int[3], al = new int[3];
				// A negative result from checkTextIntValue counts as invalid. Thickness reuses the
				// 1..100 length bounds and alpha uses 0..255. Boxes of disabled layers are checked
				// too, so a bad value in a disabled layer still blocks the update.
				lo[0] = checkTextIntValue(lo1Str, min_longueur, max_longueur, 3);
				lo[1] = checkTextIntValue(lo2Str, min_longueur, max_longueur, 3);
				lo[2] = checkTextIntValue(lo3Str, min_longueur, max_longueur, 3);
				ep[0] = checkTextIntValue(ep1Str, min_longueur, max_longueur, 3);
				ep[1] = checkTextIntValue(ep2Str, min_longueur, max_longueur, 3);
				ep[2] = checkTextIntValue(ep3Str, min_longueur, max_longueur, 3);
				al[0] = checkTextIntValue(a1Str, min_alpha, max_alpha, 3);
				al[1] = checkTextIntValue(a2Str, min_alpha, max_alpha, 3);
				al[2] = checkTextIntValue(a3Str, min_alpha, max_alpha, 3);
				// bien formatées ?
				for(i=0; i<3; i++) {
					if(ep[i]<0 || al[i]<0 || lo[i]<0) {
						error = true;
						break;
					}
				}
				// The update is all or nothing: a single bad value leaves all three arrays
				// untouched.
				if(!error) { // tout va bien, on maj l'affichage et les attributs
					for(i=0; i<3; i++) {
						longueurs[i] = lo[i];
						epaisseurs[i] = ep[i];
						alphas[i] = al[i];
					}
					// filtre multiLayer
					FiltreMultiLayer f = new FiltreMultiLayer(nbLayer, longueurs, epaisseurs, alphas,
						                  c1Directions, c2Directions, c3Directions);
					// The filter is rebuilt from the current nbLayer and direction arrays, so
					// direction changes made since the last Enter take effect here. The result is
					// stored as courante and shown both in this form and in parent.
					this.filtre = f;
					this.courante = doFilter(f, imageColors, originale.Width, originale.Height, true);
					// on recopie dans l'autre preview form qui dépend de nous
					this.showImage(this.courante);
					this.parent.showImage(this.courante);
				}else // format pas bon : MessageBox
					System.Windows.Forms.MessageBox.Show(" Une (au moins) des valeurs saisies n'est pas terrible...");
			}
		}



		// directions multilayer
		// ---------------------

		protected void c1Directions_CheckedChanged(object sender, System.EventArgs e) {
			// All four flags are rebuilt from the boxes whatever the sender is. For example,
			// unchecking only "--" gives {1, 0, 1, 1}.
			if(c1verticalCB.Checked == true)
				c1Directions[0] = 1;
			else
				c1Directions[0] = 0;
			if(c1horizontalCB.Checked == true)
				c1Directions[1] = 1;
			else
				c1Directions[1] = 0;
			if(c1diagDroiteCB.Checked == true)
				c1Directions[2] = 1;
			else
				c1Directions[2] = 0;
			if(c1diagGaucheCB.Checked == true)
				c1Directions[3] = 1;
			else
				c1Directions[3] = 0;
		}


		/// <summary>
		/// Same mapping as layer 1, for layer 2's boxes.
		/// </summary>
		protected void c2Directions_CheckedChanged(object sender, System.EventArgs e) {
			if(c2verticalCB.Checked == true)
				c2Directions[0] = 1;
			else
				c2Directions[0] = 0;
			if(c2horizontalCB.Checked == true)
				c2Directions[1] = 1;
			else
				c2Directions[1] = 0;
			if(c2diagDroiteCB.Checked == true)
				c2Directions[2] = 1;
			else
				c2Directions[2] = 0;
			if(c2diagGaucheCB.Checked == true)
				c2Directions[3] = 1;
			else
				c2Directions[3] = 0;
		}

		/// <summary>
		/// Same mapping as layer 1, for layer 3's boxes.
		/// </summary>
		protected void c3Directions_CheckedChanged(object sender, System.EventArgs e) {
			if(c3verticalCB.Checked == true)
				c3Directions[0] = 1;
			else
				c3Directions[0] = 0;
			if(c3horizontalCB.Checked == true)
				c3Directions[1] = 1;
			else
				c3Directions[1] = 0;
			if(c3diagDroiteCB.Checked == true)
				c3Directions[2] = 1;
			else
				c3Directions[2] = 0;
			if(c3diagGaucheCB.Checked == true)
				c3Directions[3] = 1;
			else
				c3Directions[3] = 0;
		}




		// handlers multilayer "activation/désactivation"
		// ----------------------------------------------

		private void c1CB_CheckedChanged(object sender, System.EventArgs e) {
			// Unchecking c2CB and c3CB fires their handlers, but they do nothing because c1CB is
			// already unchecked. Checking c1CB again gives nbLayer 1 and leaves c2CB unchecked,
			// only re-enabled.
			if(c1CB.Checked == false) {
				enableLayer(LAYER_1, false);
				enableLayer(LAYER_2, false);
				enableLayer(LAYER_3, false);
				c2CB.Checked = false;
				c3CB.Checked = false;
				nbLayer = 0;
			}else {
				enableLayer(LAYER_1, true);
				c2CB.Enabled = true;
				nbLayer = 1;
			}
		}


		/// <summary>
		/// Changes are ignored while layer 1 is off, which is the case during the cascade from
		/// c1CB.
		/// </summary>
		private void c2CB_CheckedChanged(object sender, System.EventArgs e) {
			if(c1CB.Checked == true) {
				if(c2CB.Checked == false) { // on décoche 2
					enableLayer(LAYER_2, false);
					enableLayer(LAYER_3, false);
					c3CB.Checked = false;
					// enableLayer(LAYER_2, false) has just disabled c2CB; re-enabling it lets the
					// user tick layer 2 again.
					c2CB.Enabled = true;
					nbLayer = 1;
				}else { // on coche
					enableLayer(LAYER_2, true);
					// When layer 2 is switched on, layer 3's settings stay disabled and only its
					// check box becomes clickable.
					enableLayer(LAYER_3, false);
					c3CB.Enabled = true;
					nbLayer = 2;
				}
			}
		}


		private void c3CB_CheckedChanged(object sender, System.EventArgs e) {
			if(c1CB.Checked == true && c2CB.Checked == true) {
				if(c3CB.Checked == false) { // on décoche 3
					enableLayer(LAYER_3, false);
					// c3CB is re-enabled after enableLayer disables it, so layer 3 can be ticked
					// again.
					c3CB.Enabled = true;
					nbLayer = 2;
				}else { // on coche
					enableLayer(LAYER_3, true);
					nbLayer = 3;
				}
			}
		}



		// la fenêtre préview se ferme, gestion des variables statiques
		// ------------------------------------------------------------
		protected void GfxMultilayerPrev_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This clears the static data shared by the filters and then forces a garbage
			// collection.
			if(Fimp != null)
				Fimp.cleanTabs();
			FiltreMultiLayer.forgetAll();
			GC.Collect();
		}

	}
}
