/*
 * Lets the user pick a brush image and set two sliders, then previews a brush-stroke filter built
 * from them. Loading reads every JPG in the touches folder into the static ToucheTab, with
 * ToucheIndex counting the filled slots in the same order as the combo box items; the file dialog
 * can append further images. Selecting a brush, releasing a slider or adding an image calls
 * launchFilter, which builds a FiltreTouche, runs it and shows the result here and in the parent
 * window. Closing the form empties the static table and the filter's own static data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace Gfx2
{
	/// <summary>
	/// Summary description for BrushStrokePrevForm.
	/// </summary>
	public class TouchePrevForm : GfxPreviewForm
	{
		// tableau des images de touches et var associées
		protected static Bitmap[] ToucheTab=null;
		/// <summary>
		/// Number of bitmaps loaded so far and the next free slot in ToucheTab; being static, it
		/// and the table are shared by every instance until CleanAllUp resets them.
		/// </summary>
		protected static int ToucheIndex=0;
		// GUI
		private System.Windows.Forms.ComboBox toucheCombo;
		private System.Windows.Forms.PictureBox touchePicBox;
		private System.Windows.Forms.Label toucheLbl;
		private System.Windows.Forms.Label dimLbl;
		private System.Windows.Forms.TrackBar dimBar;
		private System.Windows.Forms.NumericUpDown dimUpDown;
		private System.Windows.Forms.NumericUpDown texUpDown;
		private System.Windows.Forms.TrackBar texBar;
		private System.Windows.Forms.Label texLbl;
		// Filter tools
		protected int curToucheIndex;
		/// <summary>
		/// Brush size from dimBar (1 to 50) and texturing level from texBar (1 to the TrackBar
		/// default maximum of 10), both passed to FiltreTouche.
		/// </summary>
		protected int dim;
		protected int tex;

		private System.Windows.Forms.Button touchePersoBut;
		private System.Windows.Forms.OpenFileDialog openToucheFileDialog1;
		// Conteneur à composants
		private System.ComponentModel.Container components = null;
		// Constructeur
		public TouchePrevForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Accesoirement on met à jour les variables d'environnement
			//
			dim=1;
			// Both start at 1, the initial value of their slider and up-down box.
			tex=1;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/*////////////////////////////////////////////
		 * Méthode: launchFilter				      *
		 * Objet: Appliquer le filtre de touches	  *
		 *////////////////////////////////////////////
		protected void launchFilter()
		{
			// Without a loaded brush there is nothing to print.
			if(ToucheIndex==0) return;
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
			// curToucheIndex starts at 0, so the first loaded brush is used until the combo
			// selection changes it.
			FiltreTouche filtretouche = new FiltreTouche(ToucheTab[curToucheIndex],dim,tex);
			filtre=filtretouche;
			//apply the filter for the preview form.
			courante=doFilter(filtretouche,imageColors,originale.Width,originale.Height,false);
			showImage(courante);
			// With a selection active, the parent receives the filtered image with the selection
			// drawn on it by drawSelection.
			if(GfxMainForm.SelectionOn)
				parent.showImage(drawSelection(courante));
			else
				parent.showImage(courante);

			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;

		}
		// nettoyage pour ne pas saturer la mémoire
		public static void CleanAllUp()
		{
			// Dropping the references and forcing a collection releases the brush bitmaps at once;
			// loadToucheDir must run again before launchFilter does anything.
			ToucheTab=null;
			ToucheIndex=0;
			FiltreTouche.cleanAllUp();
			System.GC.Collect();
		}
		//////////////////////////////////////////////////
		// fonction de chargement des touches
		protected bool loadToucheDir(string dir)
		{
			string[] fichiers;
			int i=0;
			try
			{
				if(System.IO.Directory.Exists(dir))
				{
					fichiers=System.IO.Directory.GetFiles(dir,"*.jpg");
					// Thirty slots beyond the file count hold images added later through the file
					// dialog, each appended at ToucheIndex.
					ToucheTab= new Bitmap[fichiers.Length+30];
					ToucheIndex=0;
					toucheCombo.Items.Clear();
					for(;i<fichiers.Length;++i)
					{
						// A file that fails to load is reported and skipped, so later images shift
						// down and combo positions still equal array positions.
						if(!loadToucheFile(fichiers[i],0))
						{
							GfxMessageForm gmf = new GfxMessageForm();
							gmf.showNow("Impossible de charger "+fichiers[i],GfxMessageForm.ErrorMessage);
						}
					}
				}
				else
				{
					GfxMessageForm gmf = new GfxMessageForm();
					gmf.showNow("Impossible de trouver le fichier des touches",GfxMessageForm.ErrorMessage);
				}
			}
			catch(System.Exception)
			{

			}

			// Success means at least one image loaded, even if others failed.
			if(ToucheIndex>0)
				return true;
			else
				return false;
		}
		protected bool loadToucheFile(string filePath,int load)
		{
			string storeDir = GfxMainForm.currentDirectory+"\\touches\\";
			string loadedBrush;
			string[] splittedString;
			Bitmap temp=null;
			try
			{
				// GDI+ sous Mono ne suit pas MONO_IOMAP : le chemin lui est donné avec des barres obliques.
				temp=new Bitmap(filePath.Replace('\\','/'));
				if(temp!=null)
				{
					if(load==0)
					{
						// Paths from GetFiles are currentDirectory + "touches\" + name, while
						// storeDir has one more leading backslash, hence the -1: with
						// currentDirectory "C:\g\" (5 chars), storeDir is 14 long and
						// Substring(13) of "C:\g\touches\rouge.jpg" gives "rouge.jpg".
						loadedBrush=filePath.Substring(storeDir.Length-1);
					}
					else
					{
						// load from a file browser
						splittedString=filePath.Split(new char[]{'/','\\'},50);
						// The last piece after splitting on either slash is the file name.
						loadedBrush=splittedString[splittedString.Length-1];
					}
					// Only the text before the first dot is kept, so "rouge.v2.jpg" is listed as
					// "rouge".
					splittedString=loadedBrush.Split(new char[]{'.'},2);
					loadedBrush=splittedString[0];
					// set brush and combobox value and increment index
					ToucheTab[ToucheIndex]=temp;
					toucheCombo.Items.Add(loadedBrush);
					ToucheIndex++;
				}
				else
				{
					return false;
				}
			}
			// Impossible de charger cette image
			catch(System.Exception)
			{
				return false;
			}
			return true;
		}
		// chargement des touches par défaut et affichage d'une image par défaut
		private void TouchePrevForm_Load(object sender, System.EventArgs e)
		{
			// The folder name is appended without a separator, so currentDirectory is expected to
			// end with one.
			if(loadToucheDir(GfxMainForm.currentDirectory+"touches\\"))
			{
				touchePicBox.Image= ToucheTab[0];
				// Changing SelectedIndex from -1 raises SelectedIndexChanged, which shows the
				// first preview through launchFilter.
				toucheCombo.SelectedIndex=0;
			}
			else
			{
				GfxMessageForm gmf = new GfxMessageForm();
				gmf.showNow("Aucune touche n'a pu être chargée...",GfxMessageForm.InfoMessage);
			}
		}
		private void TouchePrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The static bitmaps shared by all instances are released when this form closes.
			CleanAllUp();
		}

		//////////////////////////////////////////////////
		// gestion des scroll bar
		private void dimBar_Scroll(object sender, System.EventArgs e)
		{
			// Scrolling only records the value and mirrors it in the read-only up-down box; the
			// filter reruns on mouse release through someBar_MouseUp.
			dim=dimBar.Value;
			dimUpDown.Value=dim;
		}

		private void texBar_Scroll(object sender, System.EventArgs e)
		{
			tex=texBar.Value;
			// Same as dimBar_Scroll, for the texturing level.
			texUpDown.Value=tex;
		}
		//////////////////////////////////////////////////
		// gestion des liste box
		private void toucheCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int selected = toucheCombo.SelectedIndex;
			// Guards against -1 and indexes past the loaded images; launchFilter still runs with
			// the previous brush.
			if(selected>=0 && selected<ToucheIndex)
			{
				curToucheIndex=selected;
				touchePicBox.Image=ToucheTab[curToucheIndex];
			}
			launchFilter();
		}
		//////////////////////////////////////////////////
		//CUSTOM TOUCHE
		private void touchePersoBut_Click(object sender, System.EventArgs e)
		{
			// Loading happens in the FileOk handler; cancelling leaves everything unchanged.
			openToucheFileDialog1.ShowDialog();
		}

		private void openToucheFileDialog1_FileOk_1(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Mode 1 takes the name from the last path piece, since a browsed file need not lie
			// under the touches folder.
			if(!loadToucheFile(openToucheFileDialog1.FileName,1))
			{
				System.Windows.Forms.MessageBox.Show("Ce fichier n'a pas pu être chargé, toutes mes confuses...");
			}
			else
			{
				// Selecting the newly appended item makes the combo handler update curToucheIndex
				// and the thumbnail.
				toucheCombo.SelectedIndex=ToucheIndex-1;
				launchFilter();
			}
		}

		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Shared by dimBar and texBar, so the filter runs once per release instead of at each
			// scroll step.
			launchFilter();
		}

		////////////////////////////////////////////
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.touchePersoBut = new System.Windows.Forms.Button();
			this.toucheCombo = new System.Windows.Forms.ComboBox();
			this.touchePicBox = new System.Windows.Forms.PictureBox();
			this.toucheLbl = new System.Windows.Forms.Label();
			this.dimLbl = new System.Windows.Forms.Label();
			this.dimBar = new System.Windows.Forms.TrackBar();
			this.dimUpDown = new System.Windows.Forms.NumericUpDown();
			this.texUpDown = new System.Windows.Forms.NumericUpDown();
			this.texBar = new System.Windows.Forms.TrackBar();
			this.texLbl = new System.Windows.Forms.Label();
			this.openToucheFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.dimBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dimUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.texBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// touchePersoBut
			// 
			this.touchePersoBut.Location = new System.Drawing.Point(352, 168);
			this.touchePersoBut.Name = "touchePersoBut";
			this.touchePersoBut.Size = new System.Drawing.Size(88, 26);
			this.touchePersoBut.TabIndex = 16;
			this.touchePersoBut.Text = "Image perso";
			this.touchePersoBut.Click += new System.EventHandler(this.touchePersoBut_Click);
			// 
			// toucheCombo
			// 
			this.toucheCombo.Location = new System.Drawing.Point(328, 136);
			this.toucheCombo.Name = "toucheCombo";
			this.toucheCombo.Size = new System.Drawing.Size(136, 23);
			this.toucheCombo.TabIndex = 15;
			this.toucheCombo.Text = "- choix des touches -";
			this.toucheCombo.SelectedIndexChanged += new System.EventHandler(this.toucheCombo_SelectedIndexChanged);
			// 
			// touchePicBox
			// 
			this.touchePicBox.Location = new System.Drawing.Point(344, 32);
			this.touchePicBox.Name = "touchePicBox";
			this.touchePicBox.Size = new System.Drawing.Size(100, 88);
			this.touchePicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.touchePicBox.TabIndex = 14;
			this.touchePicBox.TabStop = false;
			// 
			// toucheLbl
			// 
			this.toucheLbl.Location = new System.Drawing.Point(352, 8);
			this.toucheLbl.Name = "toucheLbl";
			this.toucheLbl.Size = new System.Drawing.Size(88, 16);
			this.toucheLbl.TabIndex = 13;
			this.toucheLbl.Text = "Style de touche";
			// 
			// dimLbl
			// 
			this.dimLbl.Location = new System.Drawing.Point(152, 16);
			this.dimLbl.Name = "dimLbl";
			this.dimLbl.Size = new System.Drawing.Size(104, 16);
			this.dimLbl.TabIndex = 17;
			this.dimLbl.Text = "Taille des touches";
			// 
			// dimBar
			// 
			this.dimBar.Location = new System.Drawing.Point(152, 40);
			this.dimBar.Maximum = 50;
			this.dimBar.Minimum = 1;
			this.dimBar.Name = "dimBar";
			this.dimBar.Size = new System.Drawing.Size(168, 45);
			this.dimBar.TabIndex = 18;
			this.dimBar.TickFrequency = 3;
			this.dimBar.Value = 1;
			this.dimBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.dimBar.Scroll += new System.EventHandler(this.dimBar_Scroll);
			// 
			// dimUpDown
			// 
			this.dimUpDown.Location = new System.Drawing.Point(264, 16);
			this.dimUpDown.Maximum = new System.Decimal(new int[] {
																	  50,
																	  0,
																	  0,
																	  0});
			this.dimUpDown.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.dimUpDown.Name = "dimUpDown";
			this.dimUpDown.ReadOnly = true;
			this.dimUpDown.Size = new System.Drawing.Size(48, 23);
			this.dimUpDown.TabIndex = 19;
			this.dimUpDown.Value = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			// 
			// texUpDown
			// 
			this.texUpDown.Location = new System.Drawing.Point(264, 104);
			this.texUpDown.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.texUpDown.Minimum = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.texUpDown.Name = "texUpDown";
			this.texUpDown.ReadOnly = true;
			this.texUpDown.Size = new System.Drawing.Size(48, 23);
			this.texUpDown.TabIndex = 22;
			this.texUpDown.Value = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			// 
			// texBar
			// 
			this.texBar.Location = new System.Drawing.Point(152, 128);
			this.texBar.Minimum = 1;
			this.texBar.Name = "texBar";
			this.texBar.Size = new System.Drawing.Size(168, 45);
			this.texBar.TabIndex = 21;
			this.texBar.Value = 1;
			this.texBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.texBar.Scroll += new System.EventHandler(this.texBar_Scroll);
			// 
			// texLbl
			// 
			this.texLbl.Location = new System.Drawing.Point(152, 104);
			this.texLbl.Name = "texLbl";
			this.texLbl.Size = new System.Drawing.Size(104, 16);
			this.texLbl.TabIndex = 20;
			this.texLbl.Text = "Texturation";
			// 
			// openToucheFileDialog1
			// 
			this.openToucheFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openToucheFileDialog1_FileOk_1);
			// 
			// TouchePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.texUpDown);
			this.Controls.Add(this.texBar);
			this.Controls.Add(this.texLbl);
			this.Controls.Add(this.dimUpDown);
			this.Controls.Add(this.dimBar);
			this.Controls.Add(this.dimLbl);
			this.Controls.Add(this.touchePersoBut);
			this.Controls.Add(this.toucheCombo);
			this.Controls.Add(this.touchePicBox);
			this.Controls.Add(this.toucheLbl);
			this.Controls.Add(this.picBox);
			this.Name = "TouchePrevForm";
			this.Text = "BrushStrokePrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TouchePrevForm_Closing);
			this.Load += new System.EventHandler(this.TouchePrevForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dimBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dimUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.texBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
