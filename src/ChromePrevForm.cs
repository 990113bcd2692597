/*
 * Preview dialog built on GfxPreviewForm that tunes a chrome effect. It uses three vertical
 * sliders (details 1 to 255, luminosity -150 to 150, liquidity 2 to 150) and a combo that picks
 * one of seven components. The Scroll handlers only store each value and echo it in a read-only
 * text box. launchFilter recomputes the effect when the mouse is released on any slider or when
 * the combo selection changes. It builds a FiltreChrome from the four stored values, shows the
 * result in the preview and sends it to the parent window, drawing the selection over it when one
 * is active.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
//! \file GfxChromeForm.cs
namespace Gfx2
{
	/// <summary>
	/// Description résumée de ChromePrevForm.
	/// </summary>
	public class ChromePrevForm : Gfx2.GfxPreviewForm
	{
		private System.Windows.Forms.ComboBox compoCombo;

		private System.Windows.Forms.TextBox detailsTBox;
		private System.Windows.Forms.TextBox lumiTBox;
		private System.Windows.Forms.Label detailsLbl;
		private System.Windows.Forms.Label lumiLbl;
		private System.Windows.Forms.TrackBar lumiBar;
		private System.Windows.Forms.TrackBar detailsBar;
		private System.Windows.Forms.Label liquidLbl;
		private System.Windows.Forms.TrackBar liquidBar;
		private System.Windows.Forms.TextBox liquidTBox;
		
		/// <summary>
		/// The constructor's defaults equal the designer's initial bar values and texts (10, 0,
		/// 100, and the first combo item). This keeps the fields and displays consistent until the
		/// first event.
		/// </summary>
		protected int details;
		protected int compo;
		protected int lumi;
		private System.Windows.Forms.Label compoLbl;
		protected int liquid;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// \brief constructeur
		public ChromePrevForm()
		{
			InitializeComponent();

			lumi=0;
			compo=0;
			details=10;
			liquid=100;
			lumiTBox.ReadOnly=true;
			detailsTBox.ReadOnly=true;
			liquidTBox.ReadOnly=true;
		}

		/// Nettoyage des ressources utilisées.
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
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.compoCombo = new System.Windows.Forms.ComboBox();
			this.detailsTBox = new System.Windows.Forms.TextBox();
			this.lumiTBox = new System.Windows.Forms.TextBox();
			this.detailsLbl = new System.Windows.Forms.Label();
			this.lumiLbl = new System.Windows.Forms.Label();
			this.lumiBar = new System.Windows.Forms.TrackBar();
			this.detailsBar = new System.Windows.Forms.TrackBar();
			this.liquidLbl = new System.Windows.Forms.Label();
			this.liquidBar = new System.Windows.Forms.TrackBar();
			this.liquidTBox = new System.Windows.Forms.TextBox();
			this.compoLbl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.lumiBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detailsBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.liquidBar)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// compoCombo
			// 
			this.compoCombo.Items.AddRange(new object[] {
															"Rouge",
															"Vert",
															"Bleu",
															"Saturation",
															"Brillance",
															"Teinte",
															"Intensité"});
			this.compoCombo.Location = new System.Drawing.Point(168, 200);
			this.compoCombo.Name = "compoCombo";
			this.compoCombo.TabIndex = 2;
			this.compoCombo.Text = "Rouge";
			this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
			// 
			// detailsTBox
			// 
			this.detailsTBox.Location = new System.Drawing.Point(200, 0);
			this.detailsTBox.Name = "detailsTBox";
			this.detailsTBox.Size = new System.Drawing.Size(32, 23);
			this.detailsTBox.TabIndex = 3;
			this.detailsTBox.Text = "10";
			// 
			// lumiTBox
			// 
			this.lumiTBox.Location = new System.Drawing.Point(312, 0);
			this.lumiTBox.Name = "lumiTBox";
			this.lumiTBox.Size = new System.Drawing.Size(32, 23);
			this.lumiTBox.TabIndex = 4;
			this.lumiTBox.Text = "0";
			// 
			// detailsLbl
			// 
			this.detailsLbl.Location = new System.Drawing.Point(152, 0);
			this.detailsLbl.Name = "detailsLbl";
			this.detailsLbl.Size = new System.Drawing.Size(48, 23);
			this.detailsLbl.TabIndex = 5;
			this.detailsLbl.Text = "Détails";
			this.detailsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lumiLbl
			// 
			this.lumiLbl.Location = new System.Drawing.Point(248, 0);
			this.lumiLbl.Name = "lumiLbl";
			this.lumiLbl.Size = new System.Drawing.Size(64, 23);
			this.lumiLbl.TabIndex = 6;
			this.lumiLbl.Text = "Luminosité";
			this.lumiLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lumiBar
			// 
			this.lumiBar.Location = new System.Drawing.Point(304, 24);
			this.lumiBar.Maximum = 150;
			this.lumiBar.Minimum = -150;
			this.lumiBar.Name = "lumiBar";
			this.lumiBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.lumiBar.Size = new System.Drawing.Size(45, 160);
			this.lumiBar.TabIndex = 7;
			this.lumiBar.TickFrequency = 20;
			this.lumiBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.lumiBar.Scroll += new System.EventHandler(this.lumiBar_Scroll);
			// 
			// detailsBar
			// 
			this.detailsBar.Location = new System.Drawing.Point(192, 24);
			this.detailsBar.Maximum = 255;
			this.detailsBar.Minimum = 1;
			this.detailsBar.Name = "detailsBar";
			this.detailsBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.detailsBar.Size = new System.Drawing.Size(45, 160);
			this.detailsBar.TabIndex = 8;
			this.detailsBar.TickFrequency = 10;
			this.detailsBar.Value = 10;
			this.detailsBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.detailsBar.Scroll += new System.EventHandler(this.detailsBar_Scroll);
			// 
			// liquidLbl
			// 
			this.liquidLbl.Location = new System.Drawing.Point(360, 0);
			this.liquidLbl.Name = "liquidLbl";
			this.liquidLbl.Size = new System.Drawing.Size(56, 23);
			this.liquidLbl.TabIndex = 9;
			this.liquidLbl.Text = "Liquidité";
			this.liquidLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// liquidBar
			// 
			this.liquidBar.Location = new System.Drawing.Point(408, 24);
			this.liquidBar.Maximum = 150;
			this.liquidBar.Minimum = 2;
			this.liquidBar.Name = "liquidBar";
			this.liquidBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.liquidBar.Size = new System.Drawing.Size(45, 160);
			this.liquidBar.TabIndex = 10;
			this.liquidBar.TickFrequency = 12;
			this.liquidBar.Value = 100;
			this.liquidBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
			this.liquidBar.Scroll += new System.EventHandler(this.liquidBar_Scroll);
			// 
			// liquidTBox
			// 
			this.liquidTBox.Location = new System.Drawing.Point(416, 0);
			this.liquidTBox.Name = "liquidTBox";
			this.liquidTBox.Size = new System.Drawing.Size(32, 23);
			this.liquidTBox.TabIndex = 11;
			this.liquidTBox.Text = "100";
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(168, 176);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(128, 23);
			this.compoLbl.TabIndex = 12;
			this.compoLbl.Text = "Agir sur la composante";
			this.compoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ChromePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.compoLbl,
																		  this.liquidTBox,
																		  this.liquidBar,
																		  this.liquidLbl,
																		  this.detailsBar,
																		  this.lumiBar,
																		  this.lumiLbl,
																		  this.detailsLbl,
																		  this.lumiTBox,
																		  this.picBox,
																		  this.detailsTBox,
																		  this.compoCombo});
			this.Name = "ChromePrevForm";
			((System.ComponentModel.ISupportInitialize)(this.lumiBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detailsBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.liquidBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		//! \brief Réalise le filtre et affiche l'image obtenue
		protected void launchFilter()
		{
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
			
			FiltreChrome f=new FiltreChrome(compo,details,lumi,liquid);
			filtre=f;
			// The filter runs on the stored pixel data at the original image's width and height.
			// The result is kept in courante, so the parent window gets the same image as the
			// preview.
			courante=doFilter(f,imageColors,originale.Width,originale.Height,false);
			showImage(courante);
			
			// Si une sélection est active, on réaffiche par dessus la fenêtre de l'application
			if (GfxMainForm.SelectionOn)
			{
				parent.showImage(drawSelection(courante));
			}
			else
			{
				parent.showImage(courante);
			}
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
		}

		//! \brief événement : MouseUp sur un des sliders
		/// On estime bon de recalculer l'image pour des raisons d'économie de ressources
		protected void someBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			launchFilter();
		}

		//! \brief événement : on fait glisser le slider de changement de détails
		/// Affichage de la nouvelle valeur dans la textbox
		private void detailsBar_Scroll(object sender, System.EventArgs e)
		{
			details=detailsBar.Value;
			detailsTBox.Text=""+details;
		}
		//! \brief événement : on fait glisser le slider de changement de luminosité
		/// Affichage de la nouvelle valeur dans la textbox
		private void lumiBar_Scroll(object sender, System.EventArgs e)
		{
			lumi=lumiBar.Value;
			lumiTBox.Text=""+lumi;
		}
		private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			compo=compoCombo.SelectedIndex;
			// Unlike the sliders, a selection change is a single discrete event, so the image is
			// recomputed at once.
			launchFilter();
		}

		private void liquidBar_Scroll(object sender, System.EventArgs e)
		{
			liquid=liquidBar.Value;
			liquidTBox.Text=""+liquid;
		}
	}
}
