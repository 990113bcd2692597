using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Description résumée de Gfx2_Forms_Specific.
	/// </summary>
	public class KernelParam
	{
		/// <summary>
		/// Kernel settings kept together: coeffs holds the coefficients, kerDim the dimension, and
		/// div with divVal the division setting. The constructor stores the array it is given.
		/// </summary>
		public int[] coeffs;
		public int kerDim;
		public bool div;
		public int divVal;

		public KernelParam(int[] c, int k, bool d, int dv)
		{
			coeffs=c;	kerDim=k;	div=d; divVal=dv;
		}

	}
	/// <summary>
	/// Fenêtre de prévisualisation spécifique à l'effet de tracés
	/// </summary>
	public class LinerPrevForm : GfxPreviewForm
	{
		/// <summary>
		/// Champs associé à la barre et la zone de texte d'indication de la force de tracés
		/// </summary>
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.Label forceLbl;
		private System.Windows.Forms.TextBox forceTBox;

		/// <summary>
		/// Champs associé à la combobox de choix du mode de placement des tracés
		/// </summary>
		private System.Windows.Forms.ComboBox methodCombo;

		/// <summary>
		/// Champs associé à la barre et la zone de texte d'indication de la limite de la taille
		/// de la plus grande diagonale d'un tracé
		/// </summary>
		private System.Windows.Forms.TrackBar limBar;
		private System.Windows.Forms.TextBox limTBox;
	
		/// <summary>
		/// Champs associé à la CheckBox et la PictureBox du fond pour l'état de la case à cocher
		/// </summary>
		private System.Windows.Forms.CheckBox fondCB;
		private System.Windows.Forms.PictureBox fondPicBox;
		private System.Windows.Forms.Label fondLbl;
		private System.Windows.Forms.Label limLbl;
		private System.Windows.Forms.Label dispoLbl;
		private System.Windows.Forms.RadioButton redimRB;
		private System.Windows.Forms.RadioButton supprRB;
		private System.Windows.Forms.Label limOptLbl;
		/// <summary>
		/// Nouveau champs associé à la box de dialogue associée à la PictureBox de sélection de couleur
		/// </summary>
		private System.Windows.Forms.ColorDialog fondColorDialog;
		private Label alphaLbl;
		private TextBox alphaTBox;
		private TrackBar alphaBar;
		protected int alpha;
		/// <summary>
		/// Champs associé à la valeur de la couleur du fond calculée pour remplir les coordonnées non
		/// définies de l'image traitée
		/// </summary>
		protected System.Drawing.Color fondColor;
	
		/// <summary>
		/// Champs associé au résultat de la ColorDialog
		/// </summary>
		protected System.Windows.Forms.DialogResult dlg;

		/// <summary>
		/// Champs associé au mode de placement du tracé et à la force associée à celui-ci
		/// </summary>
		protected int method;
		protected int force;

		/// <summary>
		/// Champs associés à la limitation de la taille des tracés, l'option de limitation
		/// ainsi que la valeur-limite calculée
		/// </summary>
		protected int limitOption;
		protected int limit;


		/// <summary>
		/// Variable de conception obligatoire
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LinerPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// These values must agree with the designer's initial control states. method 1 matches
			// the combo text "Aléatoire", limitOption 1 matches supprRB being checked, and alpha
			// 150 matches alphaBar.
			this.method=1;
			this.limitOption=1;
			this.alpha=150;
			this.fondPicBox.BackColor=System.Drawing.Color.Black;
			this.fondColor=System.Drawing.Color.Black;
			this.force=10;
			this.forceTBox.Text=""+10;
			// limit is set to 50 and the box is rewritten, because the designer leaves limTBox
			// showing "10" while limBar starts at 50.
			this.limit=50;
			this.limTBox.Text=""+50;
		}


		/// <summary>
		/// Nettoyer les ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.forceLbl = new System.Windows.Forms.Label();
			this.forceTBox = new System.Windows.Forms.TextBox();
			this.methodCombo = new System.Windows.Forms.ComboBox();
			this.limBar = new System.Windows.Forms.TrackBar();
			this.limTBox = new System.Windows.Forms.TextBox();
			this.fondCB = new System.Windows.Forms.CheckBox();
			this.fondPicBox = new System.Windows.Forms.PictureBox();
			this.fondLbl = new System.Windows.Forms.Label();
			this.limLbl = new System.Windows.Forms.Label();
			this.dispoLbl = new System.Windows.Forms.Label();
			this.redimRB = new System.Windows.Forms.RadioButton();
			this.supprRB = new System.Windows.Forms.RadioButton();
			this.limOptLbl = new System.Windows.Forms.Label();
			this.fondColorDialog = new System.Windows.Forms.ColorDialog();
			this.alphaLbl = new System.Windows.Forms.Label();
			this.alphaTBox = new System.Windows.Forms.TextBox();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.limBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(160, 40);
			this.forceBar.Maximum = 100;
			this.forceBar.Name = "forceBar";
			this.forceBar.Size = new System.Drawing.Size(136, 45);
			this.forceBar.TabIndex = 2;
			this.forceBar.TickFrequency = 10;
			this.forceBar.Value = 10;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// forceLbl
			// 
			this.forceLbl.Location = new System.Drawing.Point(168, 16);
			this.forceLbl.Name = "forceLbl";
			this.forceLbl.Size = new System.Drawing.Size(104, 24);
			this.forceLbl.TabIndex = 3;
			this.forceLbl.Text = "Densité des tracés";
			this.forceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// forceTBox
			// 
			this.forceTBox.Enabled = false;
			this.forceTBox.Location = new System.Drawing.Point(288, 16);
			this.forceTBox.Name = "forceTBox";
			this.forceTBox.Size = new System.Drawing.Size(32, 23);
			this.forceTBox.TabIndex = 4;
			this.forceTBox.Text = "10";
			// 
			// methodCombo
			// 
			this.methodCombo.Items.AddRange(new object[] {
															 "Normale",
															 "Aléatoire"});
			this.methodCombo.Location = new System.Drawing.Point(336, 32);
			this.methodCombo.Name = "methodCombo";
			this.methodCombo.TabIndex = 5;
			this.methodCombo.Text = "Aléatoire";
			this.methodCombo.SelectedIndexChanged += new System.EventHandler(this.methodCombo_SelectedIndexChanged);
			// 
			// limBar
			// 
			this.limBar.Location = new System.Drawing.Point(160, 112);
			this.limBar.Maximum = 400;
			this.limBar.Name = "limBar";
			this.limBar.Size = new System.Drawing.Size(136, 45);
			this.limBar.TabIndex = 7;
			this.limBar.TickFrequency = 25;
			this.limBar.Value = 50;
			this.limBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.limBar.Scroll += new System.EventHandler(this.limBar_Scroll);
			// 
			// limTBox
			// 
			this.limTBox.Enabled = false;
			this.limTBox.Location = new System.Drawing.Point(288, 88);
			this.limTBox.Name = "limTBox";
			this.limTBox.Size = new System.Drawing.Size(32, 23);
			this.limTBox.TabIndex = 8;
			this.limTBox.Text = "10";
			// 
			// fondCB
			// 
			this.fondCB.Checked = true;
			this.fondCB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.fondCB.Location = new System.Drawing.Point(344, 168);
			this.fondCB.Name = "fondCB";
			this.fondCB.Size = new System.Drawing.Size(16, 16);
			this.fondCB.TabIndex = 45;
			this.fondCB.CheckedChanged += new System.EventHandler(this.fondCB_CheckedChanged);
			// 
			// fondPicBox
			// 
			this.fondPicBox.BackColor = System.Drawing.Color.Black;
			this.fondPicBox.Location = new System.Drawing.Point(440, 160);
			this.fondPicBox.Name = "fondPicBox";
			this.fondPicBox.Size = new System.Drawing.Size(16, 32);
			this.fondPicBox.TabIndex = 47;
			this.fondPicBox.TabStop = false;
			this.fondPicBox.Click += new System.EventHandler(this.fondPicBox_Click);
			// 
			// fondLbl
			// 
			this.fondLbl.Location = new System.Drawing.Point(360, 168);
			this.fondLbl.Name = "fondLbl";
			this.fondLbl.Size = new System.Drawing.Size(80, 16);
			this.fondLbl.TabIndex = 46;
			this.fondLbl.Text = "Fond uniforme";
			// 
			// limLbl
			// 
			this.limLbl.Location = new System.Drawing.Point(168, 88);
			this.limLbl.Name = "limLbl";
			this.limLbl.Size = new System.Drawing.Size(120, 24);
			this.limLbl.TabIndex = 48;
			this.limLbl.Text = "Limitation de la taille";
			this.limLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dispoLbl
			// 
			this.dispoLbl.Location = new System.Drawing.Point(336, 16);
			this.dispoLbl.Name = "dispoLbl";
			this.dispoLbl.Size = new System.Drawing.Size(120, 16);
			this.dispoLbl.TabIndex = 49;
			this.dispoLbl.Text = "Disposition";
			// 
			// redimRB
			// 
			this.redimRB.Location = new System.Drawing.Point(344, 104);
			this.redimRB.Name = "redimRB";
			this.redimRB.Size = new System.Drawing.Size(112, 24);
			this.redimRB.TabIndex = 50;
			this.redimRB.Text = "Par redimension";
			// 
			// supprRB
			// 
			this.supprRB.Checked = true;
			this.supprRB.Location = new System.Drawing.Point(344, 128);
			this.supprRB.Name = "supprRB";
			this.supprRB.Size = new System.Drawing.Size(112, 24);
			this.supprRB.TabIndex = 51;
			this.supprRB.TabStop = true;
			this.supprRB.Text = "Par suppression";
			this.supprRB.CheckedChanged += new System.EventHandler(this.supprRB_CheckedChanged);
			// 
			// limOptLbl
			// 
			this.limOptLbl.Location = new System.Drawing.Point(336, 80);
			this.limOptLbl.Name = "limOptLbl";
			this.limOptLbl.Size = new System.Drawing.Size(128, 16);
			this.limOptLbl.TabIndex = 52;
			this.limOptLbl.Text = "Option de la limitation";
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(168, 160);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(120, 24);
			this.alphaLbl.TabIndex = 55;
			this.alphaLbl.Text = "Opacité";
			this.alphaLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// alphaTBox
			// 
			this.alphaTBox.Enabled = false;
			this.alphaTBox.Location = new System.Drawing.Point(288, 160);
			this.alphaTBox.Name = "alphaTBox";
			this.alphaTBox.Size = new System.Drawing.Size(32, 23);
			this.alphaTBox.TabIndex = 54;
			this.alphaTBox.Text = "150";
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(160, 184);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(136, 45);
			this.alphaBar.TabIndex = 53;
			this.alphaBar.TickFrequency = 15;
			this.alphaBar.Value = 150;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// LinerPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.alphaLbl);
			this.Controls.Add(this.alphaTBox);
			this.Controls.Add(this.alphaBar);
			this.Controls.Add(this.limOptLbl);
			this.Controls.Add(this.supprRB);
			this.Controls.Add(this.redimRB);
			this.Controls.Add(this.dispoLbl);
			this.Controls.Add(this.limLbl);
			this.Controls.Add(this.fondCB);
			this.Controls.Add(this.fondPicBox);
			this.Controls.Add(this.fondLbl);
			this.Controls.Add(this.limTBox);
			this.Controls.Add(this.limBar);
			this.Controls.Add(this.picBox);
			this.Controls.Add(this.methodCombo);
			this.Controls.Add(this.forceTBox);
			this.Controls.Add(this.forceLbl);
			this.Controls.Add(this.forceBar);
			this.Name = "LinerPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.limBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Méthode de lancement du filtre de tracés
		/// </summary>
		protected void launchFilter()
		{
			// Builds a new filter from the current fields, filters the full original size, then
			// shows the result in the preview and in the main view. The last filter built stays in
			// the filtre field.
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			FiltreSmartLiner filtreSmartLiner=new FiltreSmartLiner(this.force,this.method,this.limit,this.alpha,this.limitOption,this.fondCB.Checked,this.fondColor);
			filtre=filtreSmartLiner;
			this.courante=this.doFilter(filtreSmartLiner,this.imageColors,this.originale.Width,this.originale.Height,false);
			this.showImage(this.courante);
			/***************************************/
			// modif pour gerer le suivi de selection
			if (GfxMainForm.SelectionOn)
			{
				// While a selection is active the main view gets the filtered image with the
				// selection drawn over it; the preview above always gets the bare result.
				this.parent.showImage(this.drawSelection(this.courante));
			}
			else 
			{
				this.parent.showImage(this.courante);
			}
			/***************************************/
			System.Windows.Forms.Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// Un méthode qui peut en remplacer certaines
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void someBar_MouseUp(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			this.launchFilter();
		}


		/// <summary>
		/// Méthodes associées à l'événement des barres de défilement de la force du placement
		/// des tracés et de la limitation de la taille des traces
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
			// Scroll only stores the value and updates the box; the filter runs once on MouseUp,
			// so a drag does not recompute on every step.
			this.force=this.forceBar.Value;
			this.forceTBox.Text=""+this.force;
		}

		private void limBar_Scroll(object sender, System.EventArgs e)
		{
			this.limit=this.limBar.Value;
			this.limTBox.Text=""+this.limit;
		}

		/// <summary>
		/// Méthode associée à la comboBox des modes de placement des traces
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void methodCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is 0 for "Normale" and 1 for "Aléatoire", in the order the items were
			// added.
			this.method=this.methodCombo.SelectedIndex;
			launchFilter();
		}
	
		/// <summary>
		/// Méthodes associées à la CheckBox et à la PictureBox choix de la couleur du fond, respectivement
		/// pour l'état (cochée ou non) de la de la case de la CheckBox et au clique de la PictureBox de choix
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void fondCB_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggling the uniform background reruns the filter at once; the chosen colour is kept
			// whether the box is checked or not.
			this.launchFilter();
		}
		private void fondPicBox_Click(object sender, System.EventArgs e)
		{
			// The colour is applied and the preview refreshed only when the dialog returns OK;
			// cancelling keeps the previous fond colour.
			this.dlg=this.fondColorDialog.ShowDialog();
			if (this.dlg==DialogResult.OK)
			{
				this.fondPicBox.BackColor=this.fondColorDialog.Color;
				this.fondColor=this.fondColorDialog.Color;
				this.launchFilter();
			}
		}

		private void alphaBar_Scroll(object sender, EventArgs e)
		{
			this.alpha=this.alphaBar.Value;
			this.alphaTBox.Text=""+this.alpha;
		}

		/// <summary>
		/// limitOption is 1 when "Par suppression" is checked and 0 for "Par redimension". Only
		/// this button has a handler, and it also fires when redimRB is chosen, so both choices
		/// refresh.
		/// </summary>
		private void supprRB_CheckedChanged(object sender, EventArgs e)
		{
			if (supprRB.Checked) this.limitOption=1;
			else this.limitOption=0;
			this.launchFilter();
		}
	}



	public class MinMaxPrevForm : GfxPreviewForm
	{
		/// <summary>
		/// composante sur laquel le filtre a une action principale
		/// </summary>
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.ComboBox compoCombo;
		/// <summary>
		/// rayon d'action
		/// </summary>
		private System.Windows.Forms.TrackBar rayonBar;
		private System.Windows.Forms.TextBox rayonTBox;
		private System.Windows.Forms.Label rayonLbl;
		private System.Windows.Forms.RadioButton minRB;
		private System.Windows.Forms.RadioButton maxRB;
		/// <summary>
		/// force du remplacement par le min ou le max
		/// </summary>
		private System.Windows.Forms.Label forceLbl;
		private System.Windows.Forms.TextBox forceTBox;
		private System.Windows.Forms.TrackBar forceBar;
		/// <summary>
		/// indique le mode de priorité
		/// </summary>
		private System.Windows.Forms.Label modeLbl;
		/// <summary>
		/// indique le choix de la transparence
		/// </summary>
		private System.Windows.Forms.Label alphaLbl;
		private System.Windows.Forms.TextBox alphaTBox;
		private System.Windows.Forms.TrackBar alphaBar;

		/// <summary>
		/// champs associés aux paramètres du filtre
		/// </summary>
		protected bool max;// detecte le mode de priorité comme le max ou le min
		protected int compo;// composante sur laquel agit le filtre
		protected int rayon;// rayon du filtre
		protected int alpha;// alpha blending
		protected int force;// algo hybride min/ max

		/// <summary>
		/// Variable de conception obligatoire.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MinMaxPrevForm()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			// max true and compo 0 match the checked maxRB and the combo text "Rouge". Rayon 3,
			// force 50 and alpha 255 match the designer values of their bars.
			max=true;
			compo=0;
			rayon=3;
			force=50;
			alpha=255;
		}


		/// <summary>
		/// Nettoyer les ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Code généré par le Concepteur Windows Forms
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.compoLbl = new System.Windows.Forms.Label();
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.rayonBar = new System.Windows.Forms.TrackBar();
			this.rayonTBox = new System.Windows.Forms.TextBox();
			this.rayonLbl = new System.Windows.Forms.Label();
			this.minRB = new System.Windows.Forms.RadioButton();
			this.maxRB = new System.Windows.Forms.RadioButton();
			this.forceLbl = new System.Windows.Forms.Label();
			this.forceTBox = new System.Windows.Forms.TextBox();
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.modeLbl = new System.Windows.Forms.Label();
			this.alphaLbl = new System.Windows.Forms.Label();
			this.alphaTBox = new System.Windows.Forms.TextBox();
			this.alphaBar = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.rayonBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(352, 112);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(72, 32);
			this.compoLbl.TabIndex = 2;
			this.compoLbl.Text = "Agir sur la composante";
			// 
			// compoCombo
			// 
			this.compoCombo.Items.AddRange(new object[] {
															"Rouge",
															"Verte",
															"Bleue",
															"Saturation",
															"Brillance",
															"Teinte",
															"Intensité"});
			this.compoCombo.Location = new System.Drawing.Point(328, 144);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.TabIndex = 3;
			this.compoCombo.Text = "Rouge";
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// rayonBar
			// 
			this.rayonBar.Location = new System.Drawing.Point(184, 104);
			this.rayonBar.Maximum = 11;
			this.rayonBar.Minimum = 3;
			this.rayonBar.Name = "rayonBar";
			this.rayonBar.Size = new System.Drawing.Size(112, 45);
			this.rayonBar.TabIndex = 4;
			this.rayonBar.TickFrequency = 2;
			this.rayonBar.Value = 3;
			this.rayonBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.rayonBar.Scroll += new System.EventHandler(this.rayonBar_Scroll);
			// 
			// rayonTBox
			// 
			this.rayonTBox.Location = new System.Drawing.Point(272, 80);
			this.rayonTBox.Name = "rayonTBox";
			this.rayonTBox.ReadOnly = true;
			this.rayonTBox.Size = new System.Drawing.Size(24, 23);
			this.rayonTBox.TabIndex = 5;
			this.rayonTBox.Text = "3";
			// 
			// rayonLbl
			// 
			this.rayonLbl.Location = new System.Drawing.Point(168, 80);
			this.rayonLbl.Name = "rayonLbl";
			this.rayonLbl.Size = new System.Drawing.Size(88, 24);
			this.rayonLbl.TabIndex = 6;
			this.rayonLbl.Text = "Rayon d\'action";
			this.rayonLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// minRB
			// 
			this.minRB.Location = new System.Drawing.Point(360, 40);
			this.minRB.Name = "minRB";
			this.minRB.Size = new System.Drawing.Size(56, 24);
			this.minRB.TabIndex = 7;
			this.minRB.Text = "Foncé";
			this.minRB.CheckedChanged += new System.EventHandler(this.minRB_CheckedChanged);
			// 
			// maxRB
			// 
			this.maxRB.Checked = true;
			this.maxRB.Location = new System.Drawing.Point(360, 64);
			this.maxRB.Name = "maxRB";
			this.maxRB.Size = new System.Drawing.Size(56, 24);
			this.maxRB.TabIndex = 8;
			this.maxRB.TabStop = true;
			this.maxRB.Text = "Clair";
			this.maxRB.CheckedChanged += new System.EventHandler(this.maxRB_CheckedChanged);
			// 
			// forceLbl
			// 
			this.forceLbl.Location = new System.Drawing.Point(168, 8);
			this.forceLbl.Name = "forceLbl";
			this.forceLbl.Size = new System.Drawing.Size(48, 24);
			this.forceLbl.TabIndex = 11;
			this.forceLbl.Text = "Force";
			this.forceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// forceTBox
			// 
			this.forceTBox.Location = new System.Drawing.Point(272, 8);
			this.forceTBox.Name = "forceTBox";
			this.forceTBox.ReadOnly = true;
			this.forceTBox.Size = new System.Drawing.Size(24, 23);
			this.forceTBox.TabIndex = 10;
			this.forceTBox.Text = "50";
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(152, 32);
			this.forceBar.Maximum = 100;
			this.forceBar.Name = "forceBar";
			this.forceBar.Size = new System.Drawing.Size(160, 45);
			this.forceBar.TabIndex = 9;
			this.forceBar.TickFrequency = 10;
			this.forceBar.Value = 50;
			this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
			// 
			// modeLbl
			// 
			this.modeLbl.Location = new System.Drawing.Point(344, 16);
			this.modeLbl.Name = "modeLbl";
			this.modeLbl.Size = new System.Drawing.Size(96, 16);
			this.modeLbl.TabIndex = 12;
			this.modeLbl.Text = "Mode de priorité";
			// 
			// alphaLbl
			// 
			this.alphaLbl.Location = new System.Drawing.Point(168, 160);
			this.alphaLbl.Name = "alphaLbl";
			this.alphaLbl.Size = new System.Drawing.Size(80, 16);
			this.alphaLbl.TabIndex = 13;
			this.alphaLbl.Text = "Transparence";
			// 
			// alphaTBox
			// 
			this.alphaTBox.Location = new System.Drawing.Point(272, 160);
			this.alphaTBox.Name = "alphaTBox";
			this.alphaTBox.ReadOnly = true;
			this.alphaTBox.Size = new System.Drawing.Size(32, 23);
			this.alphaTBox.TabIndex = 14;
			this.alphaTBox.Text = "255";
			// 
			// alphaBar
			// 
			this.alphaBar.Location = new System.Drawing.Point(152, 184);
			this.alphaBar.Maximum = 255;
			this.alphaBar.Name = "alphaBar";
			this.alphaBar.Size = new System.Drawing.Size(160, 45);
			this.alphaBar.TabIndex = 15;
			this.alphaBar.TickFrequency = 10;
			this.alphaBar.Value = 255;
			this.alphaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.alphaBar_MouseUp);
			this.alphaBar.Scroll += new System.EventHandler(this.alphaBar_Scroll);
			// 
			// MinMaxPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.Add(this.alphaBar);
			this.Controls.Add(this.alphaTBox);
			this.Controls.Add(this.alphaLbl);
			this.Controls.Add(this.modeLbl);
			this.Controls.Add(this.forceLbl);
			this.Controls.Add(this.forceTBox);
			this.Controls.Add(this.forceBar);
			this.Controls.Add(this.maxRB);
			this.Controls.Add(this.picBox);
			this.Controls.Add(this.minRB);
			this.Controls.Add(this.rayonLbl);
			this.Controls.Add(this.rayonTBox);
			this.Controls.Add(this.rayonBar);
			this.Controls.Add(this.compoCombo);
			this.Controls.Add(this.compoLbl);
			this.Name = "MinMaxPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.rayonBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alphaBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Méthode de lancement du filtre min max
		/// </summary>
		protected void launchFilter()
		{
			// Force sent to the filter; when max is true it is mirrored as 100 - force, so the bar
			// at 30 sends 70, and min mode gets the raw value.
			int trueForce=this.force;
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			if (max)//on inverse le mode dans le cas d'un algo hybride
				trueForce=100-this.force;
			FiltreMinMax filtreMinMax=new FiltreMinMax(this.rayon,this.compo,trueForce,this.alpha,this.max);
			filtre=filtreMinMax;
			this.courante=this.doFilter(filtreMinMax,this.imageColors,this.originale.Width,this.originale.Height,false);
			this.showImage(this.courante);
			/***************************************/
			// modif pour gerer le suivi de selection
			if (GfxMainForm.SelectionOn)
			{
				// While a selection is active the main view gets the filtered image with the
				// selection drawn over it; the preview above always gets the bare result.
				this.parent.showImage(this.drawSelection(this.courante));
			}
			else 
			{
				this.parent.showImage(this.courante);
			}
			/***************************************/
			System.Windows.Forms.Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// Méthode associée aux contrôles modifiant les paramètres du filtre
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rayonBar_Scroll(object sender, System.EventArgs e)
		{
			this.rayon=this.rayonBar.Value;
			// Rayon is forced to an odd value, giving 3, 5, 7, 9 or 11 on this bar; a drag onto 4
			// becomes 5 and the thumb is moved to match.
			if (this.rayon%2==0)// on pousse vers l'impair
			{
				this.rayon++;
				this.rayonBar.Value=this.rayon;
			}
			this.rayonTBox.Text=""+this.rayon;
		}
		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index follows the combo order: 0 Rouge, 1 Verte, 2 Bleue, 3 Saturation, 4 Brillance,
			// 5 Teinte, 6 Intensité.
			this.compo=this.compoCombo.SelectedIndex;
			this.launchFilter();
		}

		/// <summary>
		/// Alpha is only stored here; alphaBar_MouseUp runs the filter once the thumb is released.
		/// </summary>
		private void alphaBar_Scroll(object sender, System.EventArgs e)
		{
			this.alpha=this.alphaBar.Value;
			this.alphaTBox.Text=""+this.alpha;
		}
		private void alphaBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.launchFilter();
		}
		/// <summary>
		/// Switching between the two radio buttons raises both CheckedChanged events, one per
		/// button. Only the handler of the newly checked one runs the filter, so each switch
		/// filters once, and max is set before launchFilter reads it.
		/// </summary>
		private void minRB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.minRB.Checked)
			{
				this.max=false;
				this.launchFilter();
			}
			else
			{
				this.max=true;
			}
		}
		private void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.launchFilter();
		}
		/// <summary>
		/// Same pairing as minRB_CheckedChanged: only the checked branch runs the filter.
		/// </summary>
		private void maxRB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.maxRB.Checked)
			{
				this.max=true;
				this.launchFilter();
			}
			else
			{
				this.max=false;
			}
		}

		/// <summary>
		/// Scroll only stores the value and updates the box; the filter runs once on MouseUp, so a
		/// drag does not recompute on every step.
		/// </summary>
		private void forceBar_Scroll(object sender, System.EventArgs e)
		{
			this.force=this.forceBar.Value;
			this.forceTBox.Text=""+this.force;
		}
	
	}
}
