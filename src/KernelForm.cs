using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Editeur du noyau de l'effet Custom : sa taille (3, 5 ou 7), ses coefficients, son
	/// diviseur ; les opérations sur tout ou partie du noyau, l'enregistrement et le chargement
	/// des noyaux (fichiers .ker du dossier kernels à côté de Gfx.exe).
	/// </summary>
	public class KernelForm : Form
	{
		/// <summary>
		/// Plus grand côté de noyau
		/// </summary>
		public const int DIM_MAX = 7;
		private System.Windows.Forms.TextBox[] coeffTBox;
		private System.Windows.Forms.Label dimLbl;
		private System.Windows.Forms.ComboBox dimCombo;
		private System.Windows.Forms.CheckBox divCB;
		private System.Windows.Forms.TextBox divTBox;
		private System.Windows.Forms.Button operationBut;
		private System.Windows.Forms.Button saveBut;
		private System.Windows.Forms.Label loadLbl;
		private System.Windows.Forms.ComboBox loadCombo;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Côté du noyau et diviseur que l'effet Custom lit à chaque test
		/// </summary>
		public int kernelDim;
		public double divVal;
		/// <summary>
		/// La fenêtre de l'effet Custom qui a ouvert l'éditeur
		/// </summary>
		public CustomPrevForm parentForm;
		protected MultiplyKernelForm multiplyForm;
		protected SaveKernelForm saveForm;

		public KernelForm(CustomPrevForm p)
		{
			parentForm = p;
			InitializeComponent();
			// Au départ, le noyau 3x3 qui laisse l'image telle quelle.
			setKernel(new KernelParam(new int[] { 0, 0, 0, 0, 1, 0, 0, 0, 0 }, 3, false, 1));
			listKernels();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.coeffTBox = new System.Windows.Forms.TextBox[DIM_MAX * DIM_MAX];
			this.dimLbl = new System.Windows.Forms.Label();
			this.dimCombo = new System.Windows.Forms.ComboBox();
			this.divCB = new System.Windows.Forms.CheckBox();
			this.divTBox = new System.Windows.Forms.TextBox();
			this.operationBut = new System.Windows.Forms.Button();
			this.saveBut = new System.Windows.Forms.Button();
			this.loadLbl = new System.Windows.Forms.Label();
			this.loadCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// coeffTBox : les coefficients, ligne par ligne
			// 
			for (int i = 0; i < DIM_MAX * DIM_MAX; i++)
			{
				this.coeffTBox[i] = new System.Windows.Forms.TextBox();
				this.coeffTBox[i].Location = new System.Drawing.Point(8 + (i % DIM_MAX) * 40, 8 + (i / DIM_MAX) * 28);
				this.coeffTBox[i].Name = "coeffTBox" + i;
				this.coeffTBox[i].Size = new System.Drawing.Size(36, 23);
				this.coeffTBox[i].Text = "0";
				this.coeffTBox[i].TextChanged += new System.EventHandler(this.someTBox_TextChanged);
			}
			// 
			// dimLbl
			// 
			this.dimLbl.Location = new System.Drawing.Point(296, 8);
			this.dimLbl.Name = "dimLbl";
			this.dimLbl.Size = new System.Drawing.Size(120, 16);
			this.dimLbl.Text = "Taille du noyau";
			// 
			// dimCombo
			// 
			this.dimCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dimCombo.Items.AddRange(new object[] {
														"3",
														"5",
														"7"});
			this.dimCombo.Location = new System.Drawing.Point(296, 24);
			this.dimCombo.Name = "dimCombo";
			this.dimCombo.Size = new System.Drawing.Size(64, 23);
			this.dimCombo.SelectedIndexChanged += new System.EventHandler(this.dimCombo_SelectedIndexChanged);
			// 
			// divCB
			// 
			this.divCB.Location = new System.Drawing.Point(296, 56);
			this.divCB.Name = "divCB";
			this.divCB.Size = new System.Drawing.Size(80, 24);
			this.divCB.Text = "Diviseur";
			this.divCB.CheckedChanged += new System.EventHandler(this.someTBox_TextChanged);
			// 
			// divTBox
			// 
			this.divTBox.Location = new System.Drawing.Point(376, 56);
			this.divTBox.Name = "divTBox";
			this.divTBox.Size = new System.Drawing.Size(40, 23);
			this.divTBox.Text = "1";
			this.divTBox.TextChanged += new System.EventHandler(this.someTBox_TextChanged);
			// 
			// operationBut
			// 
			this.operationBut.Location = new System.Drawing.Point(296, 88);
			this.operationBut.Name = "operationBut";
			this.operationBut.Size = new System.Drawing.Size(120, 26);
			this.operationBut.Text = "Opérations...";
			this.operationBut.Click += new System.EventHandler(this.operationBut_Click);
			// 
			// saveBut
			// 
			this.saveBut.Location = new System.Drawing.Point(296, 120);
			this.saveBut.Name = "saveBut";
			this.saveBut.Size = new System.Drawing.Size(120, 26);
			this.saveBut.Text = "Enregistrer...";
			this.saveBut.Click += new System.EventHandler(this.saveBut_Click);
			// 
			// loadLbl
			// 
			this.loadLbl.Location = new System.Drawing.Point(296, 152);
			this.loadLbl.Name = "loadLbl";
			this.loadLbl.Size = new System.Drawing.Size(120, 16);
			this.loadLbl.Text = "Noyaux enregistrés";
			// 
			// loadCombo
			// 
			this.loadCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.loadCombo.Location = new System.Drawing.Point(296, 168);
			this.loadCombo.Name = "loadCombo";
			this.loadCombo.Size = new System.Drawing.Size(120, 23);
			this.loadCombo.SelectedIndexChanged += new System.EventHandler(this.loadCombo_SelectedIndexChanged);
			// 
			// KernelForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(424, 206);
			this.Controls.AddRange(this.coeffTBox);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dimLbl,
																		  this.dimCombo,
																		  this.divCB,
																		  this.divTBox,
																		  this.operationBut,
																		  this.saveBut,
																		  this.loadLbl,
																		  this.loadCombo});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "KernelForm";
			this.Text = "Gfx - noyau de l'effet";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.KernelForm_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Le dossier des noyaux enregistrés.
		/// </summary>
		public static string kernelDir()
		{
			return Path.Combine(GfxMainForm.currentDirectory, "kernels");
		}

		/// <summary>
		/// Les kernelDim² coefficients, ligne par ligne.
		/// </summary>
		public int[] getCurKernelVal()
		{
			int[] k = new int[kernelDim * kernelDim];
			for (int i = 0; i < k.Length; i++)
				k[i] = parentForm.checkTextIntValue2(coeffTBox[(i / kernelDim) * DIM_MAX + i % kernelDim].Text, -1000, 1000, 5);
			return k;
		}

		/// <summary>
		/// Montre le noyau : sa taille, ses coefficients et son diviseur.
		/// </summary>
		public void setKernel(KernelParam k)
		{
			kernelDim = k.kerDim;
			dimCombo.SelectedIndex = (k.kerDim - 3) / 2;
			setCoeffs(k.coeffs);
			divCB.Checked = k.div;
			divTBox.Text = "" + k.divVal;
			majDivision();
		}

		/// <summary>
		/// Montre les kernelDim² coefficients, ligne par ligne.
		/// </summary>
		protected void setCoeffs(int[] k)
		{
			for (int i = 0; i < k.Length; i++)
				coeffTBox[(i / kernelDim) * DIM_MAX + i % kernelDim].Text = "" + k[i];
		}

		/// <summary>
		/// Le diviseur : celui qui est saisi, sinon la somme des coefficients (1 si elle est
		/// nulle), pour que le noyau garde la luminosité de l'image.
		/// </summary>
		protected void majDivision()
		{
			if (divCB.Checked)
			{
				divVal = parentForm.checkTextIntValue2(divTBox.Text, -1000, 1000, 5);
			}
			else
			{
				int somme = 0;
				foreach (int c in getCurKernelVal()) somme += c;
				divVal = somme == 0 ? 1 : somme;
			}
			if (divVal == 0) divVal = 1;
		}

		/// <summary>
		/// Vrai si la case (ligne, colonne) du noyau fait partie de ce que l'opération vise :
		/// choix 0 tout, 1 la ligne index, 2 la colonne index, 3 les carrés cochés (niveaux[0]
		/// le carré 3 du centre, niveaux[1] l'anneau du carré 5, niveaux[2] celui du carré 7).
		/// </summary>
		public bool visee(int ligne, int colonne, int choix, int index, int[] niveaux)
		{
			switch (choix)
			{
				case 1: return ligne == index - 1;
				case 2: return colonne == index - 1;
				case 3:
					int centre = kernelDim / 2;
					int anneau = Math.Max(Math.Abs(ligne - centre), Math.Abs(colonne - centre));
					return niveaux[Math.Max(anneau, 1) - 1] == 1;
				default: return true;
			}
		}

		/// <summary>
		/// Change les coefficients visés : operation 0 multiplie par coeff, 1 divise, 2 ajoute,
		/// 3 retranche. Une division par 0 laisse les coefficients tels quels.
		/// </summary>
		public void doCoeffChange(int coeff, int operation, int choix, int index, int[] niveaux)
		{
			int[] k = getCurKernelVal();
			for (int i = 0; i < k.Length; i++)
			{
				if (!visee(i / kernelDim, i % kernelDim, choix, index, niveaux)) continue;
				switch (operation)
				{
					case 0: k[i] *= coeff; break;
					case 1: if (coeff != 0) k[i] /= coeff; break;
					case 2: k[i] += coeff; break;
					default: k[i] -= coeff; break;
				}
			}
			setCoeffs(k);
		}

		/// <summary>
		/// Ecrit le noyau dans le dossier des noyaux : le côté, le diviseur (saisi ou non, et sa
		/// valeur), puis les coefficients, une ligne du noyau par ligne.
		/// </summary>
		public void saveKernel(string fileName)
		{
			KernelParam k = new KernelParam(getCurKernelVal(), kernelDim, divCB.Checked, (int)divVal);
			Directory.CreateDirectory(kernelDir());
			StreamWriter sw = new StreamWriter(Path.Combine(kernelDir(), fileName));
			sw.WriteLine(k.kerDim);
			sw.WriteLine((k.div ? 1 : 0) + " " + k.divVal);
			for (int l = 0; l < k.kerDim; l++)
			{
				string ligne = "";
				for (int c = 0; c < k.kerDim; c++)
					ligne += (c > 0 ? " " : "") + k.coeffs[l * k.kerDim + c];
				sw.WriteLine(ligne);
			}
			sw.Close();
			listKernels();
		}

		/// <summary>
		/// Lit un noyau écrit par saveKernel.
		/// </summary>
		public static KernelParam loadKernel(string path)
		{
			string[] mots = File.ReadAllText(path).Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			int dim = Int32.Parse(mots[0]);
			int[] coeffs = new int[dim * dim];
			for (int i = 0; i < coeffs.Length; i++)
				coeffs[i] = Int32.Parse(mots[3 + i]);
			return new KernelParam(coeffs, dim, mots[1] == "1", Int32.Parse(mots[2]));
		}

		/// <summary>
		/// Remplit la liste des noyaux enregistrés.
		/// </summary>
		protected void listKernels()
		{
			loadCombo.Items.Clear();
			if (!Directory.Exists(kernelDir())) return;
			foreach (string f in Directory.GetFiles(kernelDir(), "*.ker"))
				loadCombo.Items.Add(Path.GetFileNameWithoutExtension(f));
		}

		private void loadCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				setKernel(loadKernel(Path.Combine(kernelDir(), loadCombo.SelectedItem + ".ker")));
			}
			catch (Exception ex)
			{
				GfxMessageForm gmf = new GfxMessageForm();
				gmf.showNow("Impossible de charger ce noyau...\n\n" + ex.Message, GfxMessageForm.ErrorMessage);
			}
		}

		/// <summary>
		/// Seules les cases du noyau de la taille choisie sont ouvertes à la saisie.
		/// </summary>
		private void dimCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			kernelDim = 3 + 2 * dimCombo.SelectedIndex;
			for (int i = 0; i < DIM_MAX * DIM_MAX; i++)
				coeffTBox[i].Enabled = i / DIM_MAX < kernelDim && i % DIM_MAX < kernelDim;
			majDivision();
		}

		private void someTBox_TextChanged(object sender, System.EventArgs e)
		{
			majDivision();
		}

		private void operationBut_Click(object sender, System.EventArgs e)
		{
			if (multiplyForm == null || multiplyForm.IsDisposed)
				multiplyForm = new MultiplyKernelForm(this);
			multiplyForm.Show();
		}

		private void saveBut_Click(object sender, System.EventArgs e)
		{
			if (saveForm == null || saveForm.IsDisposed)
				saveForm = new SaveKernelForm(this);
			saveForm.Show();
		}

		/// <summary>
		/// Fermée, l'éditeur est à refaire : l'effet Custom en créera un autre au prochain clic.
		/// </summary>
		private void KernelForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			parentForm.kerFormKilled = true;
			if (multiplyForm != null) multiplyForm.Dispose();
			if (saveForm != null) saveForm.Dispose();
		}
	}
}
