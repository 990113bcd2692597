using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace Gfx2
{
	public class GfxHistoriqueDBoxForm : GfxDialogBoxForm
	{
		private System.Windows.Forms.ListBox histoLBox;
		private System.Windows.Forms.Label histoLbl;
		private Historique historique;
					
		private System.ComponentModel.IContainer components = null;

		public GfxHistoriqueDBoxForm()
			{
				InitializeComponent();			
				this.histoLBox.Items.AddRange(new object[] {				
					                                                 " -- Aucune Action n'a été effectuée --"});
			}
		
		protected override void Dispose( bool disposing ) {
			if( disposing )
				{
					if(components != null)				
						components.Dispose();
				}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
			{			
				this.histoLBox = new System.Windows.Forms.ListBox();
				this.histoLbl = new System.Windows.Forms.Label();
				this.SuspendLayout();
				// 
				// button2
				// 
				this.button2.Location = new System.Drawing.Point(176, 200);
				this.button2.Text = "Fermer ça";
				this.button2.Visible = true;
				this.button2.Click += new System.EventHandler(this.button2_Click);
				// 
				// button1
				// 
				this.button1.Location = new System.Drawing.Point(48, 200);
				this.button1.Text = "Virer ça";
				this.button1.Visible = true;
				this.button1.Click += new System.EventHandler(this.button1_Click);
				// 
				// histoLBox
				// 
				histoLBox.HorizontalScrollbar = true;
				this.histoLBox.Location = new System.Drawing.Point(8, 32);
				this.histoLBox.Name = "histoLBox";
				this.histoLBox.Size = new System.Drawing.Size(312, 160);
				this.histoLBox.TabIndex = 2;
				// 
				// histoLbl
				// 
				this.histoLbl.Location = new System.Drawing.Point(72, 8);
				this.histoLbl.Name = "histoLbl";
				this.histoLbl.Size = new System.Drawing.Size(208, 23);
				this.histoLbl.TabIndex = 3;
				this.histoLbl.Text = "Historique des modifications sur l\'image:";
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.ClientSize = new System.Drawing.Size(330, 232);
				this.Controls.AddRange(
					new System.Windows.Forms.Control[] {
						this.button2,
							this.button1,
							this.histoLbl,
							this.histoLBox
							});
				this.Name = "GfxHistoriqueDBoxForm";
				this.Text = "Gfx - Historique du filtrage";
				this.ResumeLayout(false);
			}
		
		public void refreshHisto()
		{			
		int nbA = 0;
		int i = 0;
		int nbTotalAction = 0;		
		
		try
		{
		// Requires the form to be an MDI child of GfxMainForm. Any failure here leaves nbA at 0,
		// so the list below is cleared and shown empty.
		historique = ((GfxMainForm)
					this.MdiParent).
					getMainImage().
					getHistorique();
		nbA = historique.getActionNumber();					
		}
		catch(Exception e1)
		{
		MessageBox.Show("GfxhistoDBox : impossible de calculer nbA\n\n"+e1.Message);		
		}
		
		// we are calculating the total number of element in the array
		// it will store all the action in a list view, in the registred order
		for(i=0; i<nbA;i++)
		{
		nbTotalAction+=historique.getDetailedAction(i).Length;
		}					
		
						    
		// declaring the size of the tab
		object[] objs = new object[nbTotalAction];
		
		int nbLig = 0;
		int j = 0;		
		int count =0;

		// loop over all the action and all of their elements to retrieve their information
		// store them in the ' objs ' tab		
		for(i=0; i<nbA;i++)
		{
		j=0;
		// Both passes must read the same line counts, or count runs past the end of objs. Two
		// actions of 2 and 3 lines give 5 rows: "1 a", "    b", "2 c", "    d", "    e".
		nbLig = historique.getDetailedAction(i).Length; // we get the number of lines recuperated 
		string[] tabAction = historique.getDetailedAction(i);
		
		while(j<nbLig)
		{
		  if(j==0)
		     {
		       objs[count] = new StringBuilder(((i+1) + " " + tabAction[j])); // if j==0, we add the number of the action, so it's easier to follow
		     }
		  else
		       {
		        objs[count] = new StringBuilder("    " + tabAction[j]);
		       }						
						j++;
		                count++;
						}
		} // end for
		
						
		try
		{
		histoLBox.Items.Clear();
		histoLBox.Items.AddRange(objs);	 // and add it in the list box
		}
		catch(Exception e2)
		{
		MessageBox.Show("addition des lignes dans l'historique moisie \n\n" + e2.Message);
		 this.histoLBox.Items.AddRange(new object[] { " -- Un problème à foutu une merde incroyable ici --" }); 
		}
		}
		
		//this will put inside the list box all the element of the actionHisto 			
		public void setActionList(Historique histo)
		{
		 int i =0;		 
		 int nbAction = histo.getActionNumber();
		 for(i=0; i<nbAction;i++)
		   {
		    // This appends after the existing rows, so the placeholder stays unless the list was
		    // cleared.
		    this.histoLBox.Items.AddRange(new object[] {histo.getAction(i)});
		   }			 
		} 

		
		private void button1_Click(object sender, System.EventArgs e)
		{		
		}
		
		private void button2_Click(object sender, System.EventArgs e)
		{
		 // Hiding keeps the form and its rows so it can be shown again.
		 this.Hide();
		}
	}
	
	
	
}
