/*
 * Shows a small modal, always-on-top message box with an icon and a line of text. showNow sets the
 * text, then the Type, which picks an icon file under GfxMainForm.currentDirectory and loads it
 * into the picture box, and then shows the dialog. The Load handler reads the same type to play a
 * sound, so the type must be set before the form is shown. ErrorMessage and InfoMessage name the
 * codes 0 and 1 that both switches use.
 */
using System.Drawing;
using System.ComponentModel;
using System;
using System.Windows.Forms;

namespace Gfx2
{
    /// <summary>
    /// Summary description for GfxMessageForm.
    /// </summary>
    public class GfxMessageForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox logoPicBox;
        private System.Windows.Forms.Label msgLbl;
        private System.Windows.Forms.Button closeBut;
        protected int type;
        protected string logoPath;
        /// <summary>
        /// Bitmap loaded by the Type setter, kept so that Dispose can release it.
        /// </summary>
        protected Bitmap logo;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public string Message
        {
            set
            {
                msgLbl.Text = value;
            }
        }

        public int Type
        {
            get
            {
                return(type);
            }

            set
            {
                type = value;
                // Codes other than 0 and 1 leave logoPath unchanged, so the last chosen path is
                // loaded again.
                switch(type)
                {
                    case 0:
                        logoPath = GfxMainForm.currentDirectory+"images/GfxError.jpg";
                        break;
                    case 1:
                        logoPath = GfxMainForm.currentDirectory+"images/GfxInfo.jpg";
                        break;
                    default:
                        break;
                }//switch(type)
                // A load failure, such as a missing image file, is caught and ignored, and the
                // picture box keeps its previous image.
                try{
                    logo = new Bitmap(logoPath);
                    this.logoPicBox.Image = logo;
                }
                catch(Exception e){}
            }
        }

        /// <summary>
        /// Codes for Type and showNow, matching the cases in the Type setter and the Load handler.
        /// </summary>
        public static int ErrorMessage = 0;
        public static int InfoMessage = 1;


        public GfxMessageForm()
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
                if (components != null) 
                {
                    components.Dispose();
                }
                if (logo != null) logo.Dispose();
            }
            base.Dispose( disposing );
        }

        public void showNow(string msg, int msgType)
        {
            this.Message = msg;
            this.Type = msgType;
            // ShowDialog blocks until the form closes. The Load event raised during it is what
            // plays the sound for the type set just above.
            this.ShowDialog();
        }



    #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GfxMessageForm));
            this.logoPicBox = new System.Windows.Forms.PictureBox();
            this.msgLbl = new System.Windows.Forms.Label();
            this.closeBut = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // logoPicBox
            // 
            this.logoPicBox.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("logoPicBox.BackgroundImage")));
            this.logoPicBox.Location = new System.Drawing.Point(8, 0);
            this.logoPicBox.Name = "logoPicBox";
            this.logoPicBox.Size = new System.Drawing.Size(104, 96);
            this.logoPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPicBox.TabIndex = 0;
            this.logoPicBox.TabStop = false;
            // 
            // msgLbl
            // 
            this.msgLbl.Location = new System.Drawing.Point(120, 0);
            this.msgLbl.Name = "msgLbl";
            this.msgLbl.Size = new System.Drawing.Size(240, 96);
            this.msgLbl.TabIndex = 1;
            this.msgLbl.Text = "Quelque chose n\'a pas été très bien";
            this.msgLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // closeBut
            // 
            this.closeBut.Location = new System.Drawing.Point(56, 104);
            this.closeBut.Name = "closeBut";
            this.closeBut.Size = new System.Drawing.Size(240, 24);
            this.closeBut.TabIndex = 2;
            this.closeBut.Text = "Fermer ça";
            this.closeBut.Click += new System.EventHandler(this.closeBut_Click);
            // 
            // GfxMessageForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(362, 136);
            this.Controls.Add(this.closeBut);
            this.Controls.Add(this.msgLbl);
            this.Controls.Add(this.logoPicBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GfxMessageForm";
            this.Text = "Gfx -- xx -- xx -- xx -- xx -- xx -- xx -- xx -- xx -- xx -- xx";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.GfxMessageForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Closing ends the modal dialog and leaves a dialog that showed it usable again.
        /// </summary>
        private void closeBut_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void GfxMessageForm_Load(object sender, System.EventArgs e)
        {
            // Types 0 and 1 each play a sound through GfxMainForm.PlayASound, and any other type
            // stays silent.
            switch(type)
            {
                default:
                    break;
                case 0:
                    GfxMainForm.PlayASound(GfxMainForm.GFX_ERREUR);
                    break;
                case 1:
                    GfxMainForm.PlayASound(GfxMainForm.GFX_ERREUR);
                    break;
            }
        }
    }
}
