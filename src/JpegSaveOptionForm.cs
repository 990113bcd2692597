/*
 * Lets the user pick a JPEG quality for a bitmap and then writes it to the given path. The track
 * bar (0 to 100) sets the ratio field, which is echoed in a read-only text box. The OK button
 * saves with the JPEG encoder at that quality, or with a plain save when the checkbox is checked,
 * then plays a sound and disposes the form. Cancel only disposes it.
 */
namespace Gfx2
{
	/// <summary>
	/// Force qui ouvre lorsque Gfx veut sauver une image au format Jpeg.
	/// </summary>
	public class JpegSaveOptionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Constructeur de la class, ne pas enlever les commentaires entoores des balises ci-dessous
		/// </summary>
		public JpegSaveOptionForm(System.Drawing.Bitmap bmp, string path)
		{
			//
			// Requis pour le support du Concepteur Windows Forms
			//
			InitializeComponent();
			// Starts at 100 to match the track bar's initial Value and the text box's "100", so
			// saving without touching the bar uses quality 100.
			ratio=100;
			
			bmp2save=bmp;
			bmpPath=path;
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

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.qualityLbl = new System.Windows.Forms.Label();
			this.ratioBar = new System.Windows.Forms.TrackBar();
			this.ratioTBox = new System.Windows.Forms.TextBox();
			this.faibleLbl = new System.Windows.Forms.Label();
			this.bonLbl = new System.Windows.Forms.Label();
			this.moyenLbl = new System.Windows.Forms.Label();
			this.pourcentLbl = new System.Windows.Forms.Label();
			this.OkBut = new System.Windows.Forms.Button();
			this.noCompressCB = new System.Windows.Forms.CheckBox();
			this.quitBut = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ratioBar)).BeginInit();
			this.SuspendLayout();
			// 
			// qualityLbl
			// 
			this.qualityLbl.Location = new System.Drawing.Point(8, 8);
			this.qualityLbl.Name = "qualityLbl";
			this.qualityLbl.Size = new System.Drawing.Size(144, 16);
			this.qualityLbl.TabIndex = 0;
			this.qualityLbl.Text = "Qualité de l\'image finale";
			this.qualityLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ratioBar
			// 
			this.ratioBar.Location = new System.Drawing.Point(0, 32);
			this.ratioBar.Maximum = 100;
			this.ratioBar.Name = "ratioBar";
			this.ratioBar.Size = new System.Drawing.Size(200, 45);
			this.ratioBar.TabIndex = 1;
			this.ratioBar.TickFrequency = 10;
			this.ratioBar.Value = 100;
			this.ratioBar.Scroll += new System.EventHandler(this.ratioBar_Scroll);
			// 
			// ratioTBox
			// 
			this.ratioTBox.Location = new System.Drawing.Point(152, 8);
			this.ratioTBox.Name = "ratioTBox";
			this.ratioTBox.ReadOnly = true;
			this.ratioTBox.Size = new System.Drawing.Size(32, 20);
			this.ratioTBox.TabIndex = 2;
			this.ratioTBox.Text = "100";
			// 
			// faibleLbl
			// 
			this.faibleLbl.Location = new System.Drawing.Point(0, 72);
			this.faibleLbl.Name = "faibleLbl";
			this.faibleLbl.Size = new System.Drawing.Size(48, 24);
			this.faibleLbl.TabIndex = 3;
			this.faibleLbl.Text = "La plus faible";
			this.faibleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bonLbl
			// 
			this.bonLbl.Location = new System.Drawing.Point(152, 72);
			this.bonLbl.Name = "bonLbl";
			this.bonLbl.Size = new System.Drawing.Size(40, 24);
			this.bonLbl.TabIndex = 4;
			this.bonLbl.Text = "Très bonne";
			this.bonLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// moyenLbl
			// 
			this.moyenLbl.Location = new System.Drawing.Point(72, 72);
			this.moyenLbl.Name = "moyenLbl";
			this.moyenLbl.Size = new System.Drawing.Size(56, 16);
			this.moyenLbl.TabIndex = 5;
			this.moyenLbl.Text = "Moyenne";
			// 
			// pourcentLbl
			// 
			this.pourcentLbl.Location = new System.Drawing.Point(184, 8);
			this.pourcentLbl.Name = "pourcentLbl";
			this.pourcentLbl.Size = new System.Drawing.Size(16, 24);
			this.pourcentLbl.TabIndex = 6;
			this.pourcentLbl.Text = "%";
			this.pourcentLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OkBut
			// 
			this.OkBut.Location = new System.Drawing.Point(8, 136);
			this.OkBut.Name = "OkBut";
			this.OkBut.Size = new System.Drawing.Size(88, 24);
			this.OkBut.TabIndex = 7;
			this.OkBut.Text = "C\'est parti";
			this.OkBut.Click += new System.EventHandler(this.OkBut_Click);
			// 
			// noCompressCB
			// 
			this.noCompressCB.Enabled = false;
			this.noCompressCB.Location = new System.Drawing.Point(8, 112);
			this.noCompressCB.Name = "noCompressCB";
			this.noCompressCB.Size = new System.Drawing.Size(208, 16);
			this.noCompressCB.TabIndex = 8;
			this.noCompressCB.Text = "Qualité Bitmap";
			this.noCompressCB.CheckedChanged += new System.EventHandler(this.noCompressCB_CheckedChanged);
			// 
			// quitBut
			// 
			this.quitBut.Location = new System.Drawing.Point(112, 136);
			this.quitBut.Name = "quitBut";
			this.quitBut.TabIndex = 9;
			this.quitBut.Text = "Annuler";
			this.quitBut.Click += new System.EventHandler(this.quitBut_Click);
			// 
			// JpegSaveOptionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(202, 168);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.quitBut,
																		  this.noCompressCB,
																		  this.OkBut,
																		  this.pourcentLbl,
																		  this.moyenLbl,
																		  this.bonLbl,
																		  this.faibleLbl,
																		  this.ratioTBox,
																		  this.ratioBar,
																		  this.qualityLbl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "JpegSaveOptionForm";
			this.Text = "Gfx -- Compression de l\'image";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.JpegSaveOptionForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.ratioBar)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		private System.Windows.Forms.Label qualityLbl;
		private System.Windows.Forms.TrackBar ratioBar;
		private System.Windows.Forms.TextBox ratioTBox;
		private System.Windows.Forms.Label faibleLbl;
		private System.Windows.Forms.Label bonLbl;
		private System.Windows.Forms.Label moyenLbl;
		private System.Windows.Forms.Label pourcentLbl;
		private System.Windows.Forms.Button OkBut;
		private System.Windows.Forms.CheckBox noCompressCB;
		protected int ratio;
		protected System.Drawing.Bitmap bmp2save;
		private System.Windows.Forms.Button quitBut;
		protected string bmpPath;


		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Returns the first installed encoder whose MIME type matches exactly, or null if none
		/// does.
		/// </summary>
		protected System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int i;
			System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
			for(i = 0; i < codecs.Length; i++)
			{
				if(codecs[i].MimeType == mimeType)
					return codecs[i];
			}
			return null;
		}

		protected void beginCompression()
		{
			// The one-argument Save takes no encoder parameters, so ratio plays no part in this
			// branch.
			if( noCompressCB.Checked )
			{
				bmp2save.Save( bmpPath );
			}
			else
			{
				System.Drawing.Imaging.ImageCodecInfo info=GetEncoderInfo("image/jpeg");
				System.Drawing.Imaging.Encoder myEncoder=System.Drawing.Imaging.Encoder.Quality;
				// The Quality parameter is given as a long, so a ratio of 75 becomes 75L.
				System.Drawing.Imaging.EncoderParameter myEncoderParameter=new System.Drawing.Imaging.EncoderParameter(myEncoder,(long)ratio);
				System.Drawing.Imaging.EncoderParameters myEncoderParameters=new System.Drawing.Imaging.EncoderParameters(1);
				myEncoderParameters.Param[0]=myEncoderParameter;
				bmp2save.Save( bmpPath, info, myEncoderParameters);
			}
		}

		private void OkBut_Click(object sender, System.EventArgs e)
		{
			beginCompression();
			// The sound plays only after the save call returns.
			GfxMainForm.PlayASound( GfxMainForm.GFX_SAUVER );
			Dispose();
		}

		private void quitBut_Click(object sender, System.EventArgs e)
		{
			Dispose();
		}

		private void ratioBar_Scroll(object sender, System.EventArgs e)
		{
			// ratio changes only through this Scroll event, so it always holds the bar's last
			// value.
			ratio=ratioBar.Value;
			ratioTBox.Text=""+ratio;
		}

		private void noCompressCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// The bar is disabled while the checkbox is checked, because the plain save ignores
			// the chosen quality.
			if( noCompressCB.Checked ) ratioBar.Enabled=false;
			else ratioBar.Enabled=true;
		}

		private void JpegSaveOptionForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			GfxMainForm.PlayASound( GfxMainForm.GFX_SAUVER );
		}
	}
}
