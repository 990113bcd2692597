/*
 * Shows a small fixed-size window with a bold title label and a button whose click handler closes
 * the window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	/// <summary>
	/// La boîte A propos : le nom du logiciel et un bouton pour la refermer.
	/// </summary>
	public class AProposForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label nomLbl;
		private System.Windows.Forms.Button closeBut;

		public AProposForm()
		{
			InitializeComponent();
		}

		private void closeBut_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.nomLbl = new System.Windows.Forms.Label();
			this.closeBut = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nomLbl
			// 
			this.nomLbl.Font = new System.Drawing.Font("Times New Roman", 20F, System.Drawing.FontStyle.Bold);
			this.nomLbl.Location = new System.Drawing.Point(8, 8);
			this.nomLbl.Name = "nomLbl";
			this.nomLbl.Size = new System.Drawing.Size(240, 48);
			this.nomLbl.TabIndex = 0;
			this.nomLbl.Text = "Gfx";
			this.nomLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// closeBut
			// 
			this.closeBut.Location = new System.Drawing.Point(64, 64);
			this.closeBut.Name = "closeBut";
			this.closeBut.Size = new System.Drawing.Size(128, 24);
			this.closeBut.TabIndex = 1;
			this.closeBut.Text = "Fermer ça";
			this.closeBut.Click += new System.EventHandler(this.closeBut_Click);
			// 
			// AProposForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(256, 96);
			this.Controls.Add(this.closeBut);
			this.Controls.Add(this.nomLbl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "AProposForm";
			this.Text = "Gfx -- A propos";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
