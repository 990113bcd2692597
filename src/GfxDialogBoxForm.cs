using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// Two-button dialog template with no behaviour of its own. The buttons and components are
	/// protected so a derived form can reach them.
	/// </summary>
	public class GfxDialogBoxForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// This button has no Click handler here.
		/// </summary>
		protected System.Windows.Forms.Button button2;
		protected System.Windows.Forms.Button button1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.Container components = null;

		public GfxDialogBoxForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(168, 72);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(104, 24);
			this.button2.TabIndex = 1;
			this.button2.Text = "Annuler ça";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(40, 72);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(104, 24);
			this.button1.TabIndex = 0;
			this.button1.Text = "Appliquer";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// GfxDialogBoxForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 102);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "GfxDialogBoxForm";
			this.Text = "Gfx - ";
			this.ResumeLayout(false);
		}
		#endregion
		
		private void button1_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
