using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Base de toutes les fenêtres de prévisualisation des filtres : la vignette à gauche, les
	/// boutons Appliquer et Annuler dessous, l'image et ses couleurs, le filtre courant et son
	/// résultat. Chaque fenêtre dérivée pose ses propres réglages à droite de la vignette.
	/// </summary>
	public class GfxPreviewForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.PictureBox picBox;
		private System.Windows.Forms.Button appliquerBut;
		private System.Windows.Forms.Button annulerBut;
		protected Filtre filtre;
		protected Bitmap courante;
		protected Bitmap originale;
		protected Color[] imageColors;
		protected GfxMainForm parent;
		protected FilterParams paramsFiltre;
		protected GfxProgressDBoxForm progressDialog;

		public GfxPreviewForm()
		{
			// La vignette existe avant l'InitializeComponent de la fenêtre dérivée, qui l'ajoute à
			// ses contrôles.
			InitializeComponent();
		}

		/// <summary>
		/// GfxMainForm.initPreview donne ici la fenêtre principale : une fenêtre de premier niveau
		/// ne peut pas être posée dans une autre, elle en devient la propriétaire et reste au-dessus.
		/// </summary>
		public new GfxMainForm Parent
		{
			get { return parent; }
			set
			{
				parent = value;
				Owner = value;
			}
		}

		/// <summary>
		/// Prend l'image à filtrer (l'image affichée ou la sélection) et ses couleurs. Un outil
		/// choisi sans rectangle montré ne donne pas de sélection : toute l'image est prise.
		/// </summary>
		public void setImage(Bitmap b)
		{
			if (b == null) b = parent.getCouranteCopy();
			originale = b;
			courante = b;
			imageColors = GfxMainForm.bitmapToColTab(b);
			showImage(b);
		}

		/// <summary>
		/// Lance le filtre sur les couleurs. Un long traitement montre la boîte de progression, que
		/// le filtre met à jour et dont le bouton Stop l'arrête.
		/// </summary>
		protected Bitmap doFilter(Filtre f, Color[] colTab, int w, int h, bool longTraitement)
		{
			Bitmap resultat;
			filtre = f;
			if (longTraitement)
			{
				progressDialog = new GfxProgressDBoxForm();
				progressDialog.MdiParent = parent;
				progressDialog.showAll();
				f.setProgressDialog(progressDialog);
			}
			try
			{
				resultat = f.filter(colTab, w, h);
			}
			finally
			{
				if (longTraitement)
				{
					progressDialog.Hide();
				}
			}
			return resultat;
		}

		/// <summary>
		/// Le bouton Stop de la boîte de progression arrête le filtre en cours.
		/// </summary>
		public void signal_StopEvent(object sender, StopEventArgs e)
		{
			if (filtre != null)
			{
				filtre.signal_StopEvent(sender, e);
			}
		}

		/// <summary>
		/// Met à jour la vignette de cette fenêtre.
		/// </summary>
		protected void showImage(Bitmap b)
		{
			picBox.Image = b;
		}

		/// <summary>
		/// Colle le résultat filtré de la sélection à sa place dans une copie de l'image affichée.
		/// </summary>
		protected Bitmap drawSelection(Bitmap b)
		{
			Bitmap image = parent.getCouranteCopy();
			Graphics g = Graphics.FromImage(image);
			g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
			// Sous Mono, la copie sans mélange efface aussi hors de l'image posée : on s'en tient
			// à la place de la sélection.
			g.SetClip(new Rectangle(GfxMainForm.SelectionLocation, b.Size));
			g.DrawImageUnscaled(b, GfxMainForm.SelectionLocation);
			g.Dispose();
			return image;
		}

		/// <summary>
		/// Les infos du filtre pour l'historique. Par défaut, le nom de la fenêtre.
		/// </summary>
		public virtual void fillFilterParams()
		{
			paramsFiltre = new ModelFP(Text);
			paramsFiltre.fillInfoValues();
		}

		/// <summary>
		/// Lit un entier saisi : -1 si le texte est vide, trop long ou n'est pas un nombre, sinon la
		/// valeur ramenée entre min et max.
		/// </summary>
		protected int checkTextIntValue(string text, int min, int max, int maxLen)
		{
			int n;
			if (text == null || text.Length == 0 || text.Length > maxLen || !Int32.TryParse(text, out n))
			{
				return -1;
			}
			return Math.Max(min, Math.Min(max, n));
		}

		/// <summary>
		/// Comme checkTextIntValue, mais les valeurs négatives sont permises : un texte refusé vaut
		/// 0, ramené entre min et max.
		/// </summary>
		public int checkTextIntValue2(string text, int min, int max, int maxLen)
		{
			int n;
			if (text == null || text.Length > maxLen || !Int32.TryParse(text, out n))
			{
				n = 0;
			}
			return Math.Max(min, Math.Min(max, n));
		}

		/// <summary>
		/// Valide le résultat : il devient l'image courante (collé dans l'image si une sélection est
		/// faite), l'action entre dans l'historique.
		/// </summary>
		private void appliquerBut_Click(object sender, System.EventArgs e)
		{
			Bitmap resultat = courante;
			if (GfxMainForm.SelectionOn)
			{
				resultat = drawSelection(courante);
			}
			fillFilterParams();
			if (paramsFiltre == null)
			{
				paramsFiltre = new ModelFP(Text);
				paramsFiltre.fillInfoValues();
			}
			parent.setImageCourante(resultat);
			parent.showImage(resultat);
			parent.updateHistorique(paramsFiltre);
			GfxMainForm.PlayASound(GfxMainForm.GFX_APPLIQUER);
			Close();
		}

		private void annulerBut_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// En refermant, la fenêtre principale remet l'image courante (celle qui vient d'être
		/// validée, ou l'ancienne si rien ne l'a été).
		/// </summary>
		private void GfxPreviewForm_Closed(object sender, System.EventArgs e)
		{
			if (parent != null)
			{
				parent.filterKill();
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.picBox = new System.Windows.Forms.PictureBox();
			this.appliquerBut = new System.Windows.Forms.Button();
			this.annulerBut = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBox.Location = new System.Drawing.Point(4, 4);
			this.picBox.Name = "picBox";
			this.picBox.Size = new System.Drawing.Size(136, 136);
			this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBox.TabIndex = 0;
			this.picBox.TabStop = false;
			this.picBox.Visible = false;
			// 
			// appliquerBut
			// 
			this.appliquerBut.Location = new System.Drawing.Point(8, 148);
			this.appliquerBut.Name = "appliquerBut";
			this.appliquerBut.Size = new System.Drawing.Size(128, 28);
			this.appliquerBut.TabIndex = 90;
			this.appliquerBut.Text = "Appliquer";
			this.appliquerBut.Click += new System.EventHandler(this.appliquerBut_Click);
			// 
			// annulerBut
			// 
			this.annulerBut.Location = new System.Drawing.Point(8, 182);
			this.annulerBut.Name = "annulerBut";
			this.annulerBut.Size = new System.Drawing.Size(128, 28);
			this.annulerBut.TabIndex = 91;
			this.annulerBut.Text = "Annuler";
			this.annulerBut.Click += new System.EventHandler(this.annulerBut_Click);
			// 
			// GfxPreviewForm
			// 
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.annulerBut);
			this.Controls.Add(this.appliquerBut);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "GfxPreviewForm";
			this.Closed += new System.EventHandler(this.GfxPreviewForm_Closed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
