namespace Gfx2
{
	using System.Windows.Forms;
	using System.Drawing;

	public class SaveKernelForm : Form
	{
		Label label1;
		TextBox textBox1;
		
		private Button button1;
		
		public string nomKernel;
		
		protected KernelForm kernelForm;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
 
		public SaveKernelForm(KernelForm k)
		{
			InitializeComponent();
			
			kernelForm = k;
		}
 
		/// <summary>
		/// Clean up any resources being used.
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
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.button1 = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(24, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(96, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nom de cet effet";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// textBox1
			// 
			this.textBox1.Location = new Point(0, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(136, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "effet de folie";
			// 
			// button1
			// 
			this.button1.Location = new Point(144, 16);
			this.button1.Name = "button1";
			this.button1.Size = new Size(32, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "ok";
			//bouton pour enregistrer
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// SaveKernelForm
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.BackColor = Color.White;
			this.ClientSize = new Size(178, 46);
			this.Controls.AddRange(new Control[] {this.button1, this.textBox1, this.label1});
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "SaveKernelForm";
			this.Text = "Gfx - nom du prodige";
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Split yields exactly one piece only when the name holds none of the listed characters,
		/// so "a.b" gives two and is refused, as is an empty name. An accepted name is saved with
		/// ".ker" appended.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{	
			//on recupere le nom tape
			nomKernel = textBox1.Text;
			//on teste s'il a le bon format
			if(nomKernel.Length == 0 || nomKernel.Split(new char[]{'.','?','&','~','*','/','\\','}','{','<','>','|'}).Length != 1)
			{
				// Clear the field so nomKernel never keeps a refused name.
				nomKernel = "";
				textBox1.ResetText();
				MessageBox.Show("Le nom n'est pas terrible, il faut faire mieux...");
			}
			else
			{
				//on l'appelle avec le même nom que kernel
				kernelForm.saveKernel(nomKernel+".ker");
				// Hiding rather than closing leaves the form and nomKernel available to the
				// caller.
				this.Hide();
			}
		}
		
	}
}
