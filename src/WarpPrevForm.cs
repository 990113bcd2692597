/*
 * Preview form for a warp filter that draws on a shared set of textures. On load it reads every
 * .jpg in the textures folder into a static bitmap array and lists each file's base name in a
 * combo box, whose positions match the array slots. Dragging a bar copies its value into a field
 * and the matching number box. Releasing the mouse on either bar runs launchFilter, which applies
 * the warp and shows the result here and in the parent. Closing the form empties the static
 * texture table.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using System.Windows.Forms;

namespace Gfx2
{
	public class WarpPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.NumericUpDown iterationUpDown;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar iterationBar;
		private System.Windows.Forms.NumericUpDown forceUpDown;
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.PictureBox texPicBox;
		private System.Windows.Forms.ComboBox texCombo;
		
		protected int iteration;
		protected int force;
		protected int curTexIndex;
		
		/// <summary>
		/// Static, so every instance shares them; TextureIndex counts filled slots and is also the
		/// next free one.
		/// </summary>
		protected static Bitmap[] TextureTab=null;
		protected static int TextureIndex = 0;
		
		private System.ComponentModel.Container components = null;

		public WarpPrevForm()
		{
			InitializeComponent();
			
			// Start at 1 to match the bars' initial values.
			force = 1;
      		iteration = 1;
			curTexIndex = 0;
		}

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
		
		/// <summary>
		/// After this, launchFilter returns at once because TextureIndex is 0.
		/// </summary>
		public static void CleanAllUp()
		{
			
			TextureTab = null;
			TextureIndex = 0;
			
			GC.Collect();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.iterationBar = new System.Windows.Forms.TrackBar();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.iterationUpDown = new System.Windows.Forms.NumericUpDown();
			this.forceUpDown = new System.Windows.Forms.NumericUpDown();
			this.texPicBox = new System.Windows.Forms.PictureBox();
			this.texCombo = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.iterationBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iterationUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(176, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 24);
			this.label1.TabIndex = 2;
			this.label1.Text = "Complexité";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(176, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "Force";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// iterationBar
			// 
			this.iterationBar.Location = new System.Drawing.Point(152, 32);
			this.iterationBar.Maximum = 100;
			this.iterationBar.Minimum = 1;
			this.iterationBar.Name = "iterationBar";
			this.iterationBar.Size = new System.Drawing.Size(192, 45);
			this.iterationBar.TabIndex = 4;
			this.iterationBar.TickFrequency = 5;
			this.iterationBar.Value = 1;
			this.iterationBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.iterationBar.Scroll += new System.EventHandler(this.iterationBar_Scroll);
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(152, 120);
			this.forceBar.Maximum = 300;
			this.forceBar.Minimum = 1;
			this.forceBar.Name = "forceBar";
			this.forceBar.Size = new System.Drawing.Size(192, 45);
			this.forceBar.TabIndex = 5;
			this.forceBar.TickFrequency = 10;
			this.forceBar.Value = 1;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// iterationUpDown
			// 
			this.iterationUpDown.Location = new System.Drawing.Point(272, 8);
			this.iterationUpDown.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.iterationUpDown.Name = "iterationUpDown";
			this.iterationUpDown.Size = new System.Drawing.Size(40, 23);
			this.iterationUpDown.TabIndex = 6;
			this.iterationUpDown.Value = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			// 
			// forceUpDown
			// 
			this.forceUpDown.Location = new System.Drawing.Point(272, 96);
			this.forceUpDown.Maximum = new System.Decimal(new int[] {
																		300,
																		0,
																		0,
																		0});
			this.forceUpDown.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.forceUpDown.Name = "forceUpDown";
			this.forceUpDown.Size = new System.Drawing.Size(40, 23);
			this.forceUpDown.TabIndex = 7;
			this.forceUpDown.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			// 
			// texPicBox
			// 
			this.texPicBox.Location = new System.Drawing.Point(360, 24);
			this.texPicBox.Name = "texPicBox";
			this.texPicBox.Size = new System.Drawing.Size(100, 96);
			this.texPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.texPicBox.TabIndex = 8;
			this.texPicBox.TabStop = false;
			// 
			// texCombo
			// 
			this.texCombo.Location = new System.Drawing.Point(352, 128);
			this.texCombo.Name = "texCombo";
			this.texCombo.Size = new System.Drawing.Size(112, 23);
			this.texCombo.TabIndex = 9;
			this.texCombo.SelectedIndexChanged += new System.EventHandler(this.texCombo_SelectedIndexChanged);
			// 
			// WarpPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.texCombo,
																		  this.texPicBox,
																		  this.forceUpDown,
																		  this.iterationUpDown,
																		  this.forceBar,
																		  this.picBox,
																		  this.iterationBar,
																		  this.label2,
																		  this.label1});
			this.Name = "WarpPrevForm";
			this.Text = "WarpPrevForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.WarpPrevForm_Closing);
			this.Load += new System.EventHandler(this.WarpPrevForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.iterationBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iterationUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		
		#region Applying the filter
		
		protected void launchFilter()
		{
			
			// Without a loaded texture there is nothing to follow.
			if ( TextureIndex == 0 ) return;
            Cursor.Current = Cursors.WaitCursor;
			
			// curTexIndex is only ever set below TextureIndex, so this slot holds a loaded bitmap.
			FiltreWarp filtreWarp = new FiltreWarp ( force , iteration , TextureTab[curTexIndex] );
			
			filtre = filtreWarp;
			
			courante = doFilter ( filtreWarp , imageColors , originale.Width , originale.Height , true );
			showImage ( courante );
			
            // With selection mode on, the parent gets the result with the selection drawn over it.
            if ( GfxMainForm.SelectionOn  )
				parent.showImage ( drawSelection ( courante ) );
             else 
				parent.showImage ( courante );
			
			Cursor.Current = Cursors.Default;
		}
		#endregion
		#region UI Stuff
		private void texCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int sel = texCombo.SelectedIndex;
			
			
			// Indices at or beyond TextureIndex, and -1 when nothing is selected, are ignored.
			if ( sel >= 0 && sel < TextureIndex )
			{
				curTexIndex = sel;
				texPicBox.Image = TextureTab[curTexIndex];
			}
		}
		
		private void iterationBar_Scroll(object sender, System.EventArgs e)
		{
				
				iteration = iterationBar.Value;
				iterationUpDown.Value = iteration;
		
		}

		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
				
				force = forceBar.Value;
				forceUpDown.Value = force;
	
		}
		
		/// <summary>
		/// Scroll only records values, so the filter runs once per mouse release rather than at
		/// every step of a drag.
		/// </summary>
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}
		#endregion UI Stuff
		#region Loading and sending down the textures
		
		private void WarpPrevForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CleanAllUp();
		}
		
		private void WarpPrevForm_Load(object sender, System.EventArgs e)
		{
			// With currentDirectory "C:\app\", this reads "C:\app\textures\"; loadTexFile builds
			// its own path with an extra backslash and cuts one character less to match.
			if ( loadTextureDir ( GfxMainForm.currentDirectory + @"textures\" ) )
			{
				texPicBox.Image = TextureTab[0];
				texCombo.SelectedIndex = 0;
			}
			else
				MessageBox.Show ( "Aucune texture n\'a été chargée" );
		}
		
		protected bool loadTextureDir ( string dir )
		{

			string[] dirContents;
			
			int i=0;
			
			
			try 
			{
				if ( System.IO.Directory.Exists ( dir ) )
				{
					dirContents = System.IO.Directory.GetFiles ( dir , "*.jpg" );
					// Resetting the count and clearing the combo together keeps combo positions
					// equal to array indices.
					TextureTab = new Bitmap[ dirContents.Length + 30 ];
					TextureIndex = 0;
					texCombo.Items.Clear();
					
					// A file that fails to load takes no slot, so the loaded textures stay packed
					// from index 0.
					for ( ; i < dirContents.Length ; i ++ )
						if (!loadTexFile ( dirContents[i] , 0 ) )
							MessageBox.Show ( "Impossible de charger "+dirContents[i] );
				
				}
				else 

					MessageBox.Show ( "Impossible de trouver le fichier des textures" );
			}catch (Exception)
			{
			}
			// Exceptions are swallowed above, so success depends only on whether at least one
			// texture was stored.
			if ( TextureIndex > 0 )
				return true;
				
			return false;
		}
		
		protected bool loadTexFile ( string filePath , int load)
		{
			
			string storeDir = GfxMainForm.currentDirectory + @"\textures\" , name;
			string[] nom;
			Bitmap tmp=null;
			
			try {
				
				// GDI+ sous Mono ne suit pas MONO_IOMAP : le chemin lui est donné avec des barres obliques.
				tmp = new Bitmap ( filePath.Replace ( '\\' , '/' ) );
				
				if ( tmp != null )
				{
					// For load 0 the path is under the textures folder: "C:\app\textures\rock.jpg"
					// with storeDir length 17 gives Substring(16), which is "rock.jpg".
					if ( load == 0 )
						name = filePath.Substring( storeDir.Length-1 ) ;
					else 
					{
						// For any other load value, the name is taken from the last segment after
						// a slash or backslash.
						nom = filePath.Split( new char[] { '/' , '\\' } , 50);
						name = nom[nom.Length -1 ];
					}
					
					// Only the part before the first dot is kept, so "rock.old.jpg" becomes
					// "rock".
					nom = name.Split ( new char[] {'.' } , 2);
					name = nom[0];
					
					TextureTab[ TextureIndex ] =  tmp;
					texCombo.Items.Add ( name );
					TextureIndex ++;
				}
				else
					return false;
			}catch ( Exception )
			{
				return false;
			}
			
			return true;	
			
		}
		
		#endregion Loading and sending down the textures
	}

}
