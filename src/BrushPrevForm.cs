using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
//! \file BrushPrevForm.cs

namespace Gfx2
{
	/// <summary>
	/// Description résumée de BrushPrevForm.
	/// </summary>
	public class BrushPrevForm : Gfx2.GfxPreviewForm
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		//! \brief constructeur
		public BrushPrevForm()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Form
			//
			InitializeComponent();
		}

		/// Nettoyage des ressources utilisées.
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base is called in both cases so the preview form can release its own resources.
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // picBox
            // 
            this.picBox.Visible = true;
            // 
            // BrushPrevForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(466, 232);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.picBox});
            this.Name = "BrushPrevForm";
            this.ResumeLayout(false);

		}
		#endregion
		}
}
