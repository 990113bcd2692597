/*
 * Shows a non-modal progress window for a long computation. setProgression moves the bar and the
 * percent label and starts or stops an elapsed-time count. A one-second Windows Forms timer
 * advances the min and sec counters, which setProgression prints on its next call. The working
 * flag ties the two together, so timing starts once at 0% and stops once at 99% or more. The stop
 * button forwards to the preview of the MDI parent.
 */
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;


namespace Gfx2
{
    /// <summary>
    /// Summary description for GfxProgressDBoxForm.
    /// </summary>
    public class GfxProgressDBoxForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Timer gfxTimer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label timeLbl;
        private System.Windows.Forms.Label percentLbl;
        private System.Windows.Forms.Label progressLbl;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button stopButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds 1 while timing runs and 0 otherwise, so the timer is not restarted or stopped
        /// twice.
        /// </summary>
        protected int working;
        protected int progressVal;
        protected int min;
        protected int sec;

        public GfxProgressDBoxForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The timer is created here rather than in InitializeComponent, so it is not in
            // components and Dispose releases it itself.
            this.gfxTimer = new System.Windows.Forms.Timer();
            this.gfxTimer.Interval = 1000;
            this.gfxTimer.Tick += new EventHandler(refreshTimeLbl);

            this.progressLbl.Text = "Calcul en cours...";
            this.working = 0;
            this.progressVal = 0;
            this.stopButton.Enabled = true;
            this.min = 0;
            this.sec = 0;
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
                this.gfxTimer.Dispose();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.timeLbl = new System.Windows.Forms.Label();
            this.percentLbl = new System.Windows.Forms.Label();
            this.progressLbl = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.stopButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.timeLbl);
            this.panel1.Controls.Add(this.percentLbl);
            this.panel1.Controls.Add(this.progressLbl);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Controls.Add(this.stopButton);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(296, 96);
            this.panel1.TabIndex = 0;
            // 
            // timeLbl
            // 
            this.timeLbl.BackColor = System.Drawing.Color.Transparent;
            this.timeLbl.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.timeLbl.Location = new System.Drawing.Point(208, 4);
            this.timeLbl.Name = "timeLbl";
            this.timeLbl.Size = new System.Drawing.Size(80, 16);
            this.timeLbl.TabIndex = 14;
            this.timeLbl.Text = "00  min  00 s";
            // 
            // percentLbl
            // 
            this.percentLbl.BackColor = System.Drawing.Color.Transparent;
            this.percentLbl.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.percentLbl.Location = new System.Drawing.Point(112, 4);
            this.percentLbl.Name = "percentLbl";
            this.percentLbl.Size = new System.Drawing.Size(88, 16);
            this.percentLbl.TabIndex = 13;
            this.percentLbl.Text = "0% effectués";
            // 
            // progressLbl
            // 
            this.progressLbl.BackColor = System.Drawing.Color.Transparent;
            this.progressLbl.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.progressLbl.Location = new System.Drawing.Point(8, 4);
            this.progressLbl.Name = "progressLbl";
            this.progressLbl.Size = new System.Drawing.Size(96, 16);
            this.progressLbl.TabIndex = 12;
            this.progressLbl.Text = "Calcul en cours...";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(8, 20);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(272, 32);
            this.progressBar.TabIndex = 11;
            // 
            // stopButton
            // 
            this.stopButton.BackColor = System.Drawing.Color.Transparent;
            this.stopButton.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.stopButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.stopButton.Location = new System.Drawing.Point(80, 60);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(120, 32);
            this.stopButton.TabIndex = 10;
            this.stopButton.Text = "Arrêter ça";
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // GfxProgressDBoxForm
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(290, 96);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GfxProgressDBoxForm";
            this.Opacity = 0.20000000298023224;
            this.Text = "Gfx -- progression du gros calcul";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Load += new System.EventHandler(this.GfxProgressDBoxForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Values below 0 become 1 and values above 100 become 100, then the value is truncated:
        /// 42.9 gives 42%, which keeps ProgressBar.Value inside its default 0–100 range. The time
        /// label is written from the counters before the start check, so only an exact 0 resets the
        /// display to "0 sec". A negative input turns into 1 and never starts timing.
        /// </summary>
        public void setProgression(double progress)
        {
            // PREVENTING BOUNDARIES ERRORS
            if(progress < 0.0){progress=1;}
            if(progress > 100.0){progress=100;}

            // PROGRESS BAR
            this.progressVal = (int) progress;
            this.percentLbl.Text = this.progressVal+"% effectués";
            this.progressBar.Value = this.progressVal;

            // TIME
            if(this.min==0)
            {
                // Under a minute only seconds are shown, so sec 7 gives "7 sec", while min 2 and
                // sec 5 give "2 min 5 sec".
                this.timeLbl.Text = this.sec+" sec";
            }
            else
            {
                this.timeLbl.Text = this.min+" min "+this.sec+" sec";
            }

            // START TIMING
            if(progress == 0.0)
            {
                this.timeLbl.Text = "0 sec";
                // A second 0% call while timing is running keeps counting instead of resetting.
                if(this.working != 1)
                {
                    this.min = 0;
                    this.sec = 0;
                    this.working = 1;
                    this.gfxTimer.Enabled = true;
                }
            }
            // STOP TIMING
            if(progress >= 99.0)
            {
                if(this.working == 1)
                {
                    this.working = 0;
                    this.gfxTimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs every 1000 ms on the UI thread and only updates the counters; the label catches up
        /// on the next setProgression. At sec 59 the tick makes 60, which rolls over to min+1 and
        /// sec 0.
        /// </summary>
        protected void refreshTimeLbl(System.Object source, System.EventArgs e)
        {
            this.sec = this.sec + 1;
            if(this.sec%60==0 && this.sec != 0){min++;sec=0;}
        }

        /// <summary>
        /// Uses Show rather than ShowDialog, so the caller keeps running and can go on calling
        /// setProgression.
        /// </summary>
        public void showAll()
        {
            this.progressLbl.Show();
            this.timeLbl.Show();
            this.percentLbl.Show();
            this.Show();
        }

        private void GfxProgressDBoxForm_Load(object sender, System.EventArgs e)
        {
        }

        private void progressBar_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Needs the form to be an MDI child of a GfxMainForm; otherwise MdiParent is null or the
        /// cast fails.
        /// </summary>
        private void stopButton_Click(object sender, System.EventArgs e)
        {
            ((GfxMainForm)this.MdiParent).getPreview().signal_StopEvent(sender,null);
        }
    }//class
}//namespace
