/*
 * Lays out a preview form, built on GfxPreviewForm, with a labelled force slider and number box,
 * both ranging from 1 and starting at 50.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
	public class VaguelettesPrevForm : GfxPreviewForm
	{
		private System.Windows.Forms.TrackBar forceBar;
		private System.Windows.Forms.NumericUpDown forceUpDown;
		private System.Windows.Forms.Label forceLbl;


		private System.ComponentModel.Container components = null;

		public VaguelettesPrevForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.forceBar = new System.Windows.Forms.TrackBar();
			this.forceUpDown = new System.Windows.Forms.NumericUpDown();
			this.forceLbl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// forceBar
			// 
			this.forceBar.Location = new System.Drawing.Point(184, 56);
			this.forceBar.Maximum = 100;
			this.forceBar.Minimum = 1;
			this.forceBar.Name = "forceBar";
			this.forceBar.Size = new System.Drawing.Size(176, 45);
			this.forceBar.TabIndex = 2;
			this.forceBar.TickFrequency = 10;
			this.forceBar.Value = 50;
			// 
			// forceUpDown
			// 
			this.forceUpDown.Location = new System.Drawing.Point(296, 32);
			this.forceUpDown.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.forceUpDown.Name = "forceUpDown";
			this.forceUpDown.Size = new System.Drawing.Size(56, 23);
			this.forceUpDown.TabIndex = 3;
			this.forceUpDown.Value = new System.Decimal(new int[] {
																	  50,
																	  0,
																	  0,
																	  0});
			// 
			// forceLbl
			// 
			this.forceLbl.Location = new System.Drawing.Point(192, 32);
			this.forceLbl.Name = "forceLbl";
			this.forceLbl.Size = new System.Drawing.Size(64, 16);
			this.forceLbl.TabIndex = 4;
			this.forceLbl.Text = "force";
			// 
			// VaguelettesPrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.picBox,
																		  this.forceLbl,
																		  this.forceUpDown,
																		  this.forceBar});
			this.Name = "VaguelettesPrevForm";
			this.Text = "VaguelettesPrevForm";
			((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.forceUpDown)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
