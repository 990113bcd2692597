/*
 * Provides a tool palette for choosing a selection mode and computing which pixels a selection
 * covers. The three tool buttons toggle one active mode, published through the static CurrentTool
 * (-1 none, 0 rectangle, 1 lasso, 2 baguette) and through GfxMainForm.SelectionOn. Turning a mode
 * off or closing the palette asks the parent GfxMainForm to clean up. The zone methods take the
 * image as a flat Color array in row-major order, with pixel (x, y) at x + y*imWidth, and return
 * arrays of such flat indices. The tolerance spinner feeds the baguette search, and the colour
 * swatch holds the static reference colour.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;

namespace Gfx2
{
    /// <summary>
    /// Summary description for GfxSelectionToolsForm.
    /// </summary>
    public class GfxSelectionToolsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button lassoBut;
        private System.Windows.Forms.Button rectangleBut;
        private System.Windows.Forms.Button baguetteBut;
        private System.Windows.Forms.Label compoLbl;
        private System.Windows.Forms.ComboBox compoCombo;
        private System.Windows.Forms.Label toleranceLbl;
        private System.Windows.Forms.NumericUpDown toleranceUpDown;
        private System.Windows.Forms.Label reglagesLbl;
        private System.Windows.Forms.CheckBox invertCB;
        private System.Windows.Forms.PictureBox refPicBox;
        private System.Windows.Forms.Label refLbl;

        
        /// <summary>
        /// Half-width of the red-channel window used by findBaguetteZone; it starts at 30 to match
        /// toleranceUpDown's initial value.
        /// </summary>
        protected int tolerance;
        /// <summary>
        /// Static, so it is shared by every palette and readable without an instance; each
        /// constructor resets it to -1.
        /// </summary>
        public static int CurrentTool = -1;
        protected int tool;
        protected int compo;
        /// <summary>
        /// These three flags record which tool button is toggled on, and at most one is true after
        /// any button click.
        /// </summary>
        protected bool rectOn;
        protected bool lassoOn;
        protected bool baguetteOn;
        /// <summary>
        /// Owner that receives the outilsKilled and cleanUp notices.
        /// </summary>
        protected GfxMainForm parent;
        /// <summary>
        /// Flipped by each click on the reference swatch.
        /// </summary>
        public static bool refColSelection = false;

	    /// <summary>
	    /// Shared reference colour; its default matches refPicBox's initial BackColor.
	    /// </summary>
	    public static Color RefCol = Color.YellowGreen;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public GfxSelectionToolsForm(GfxMainForm p)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.tolerance = 30;
            this.tool=-1;
            this.compo = 0;
            this.rectOn=false;
            this.lassoOn=false;
            this.baguetteOn=false;
            this.parent=p;

            CurrentTool=-1;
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


        /// <summary>
        /// Keeps the static colour and the swatch in step.
        /// </summary>
        public void changeRefColor(Color c)
        {
            RefCol = c;
            this.refPicBox.BackColor=c;
        }
        /// <summary>
        /// Clears the mode and every button highlight. Unlike turning a tool off by its button, it
        /// leaves GfxMainForm.SelectionOn as it is and does not call the parent's cleanUp.
        /// </summary>
        public void deselectAll()
        {
            CurrentTool=-1;
            this.baguetteBut.BackColor = Color.Cornsilk;
            this.lassoBut.BackColor = Color.Cornsilk;
            this.rectangleBut.BackColor = Color.Cornsilk;
            this.rectOn=false;
            this.baguetteOn=false;
            this.lassoOn=false;
        }

        /// <summary>
        /// Maps the rectangle to flat image indices row by row, so slot i + j*rect.Width holds
        /// pixel (x+i, y+j). For rect (2, 1, 3, 2) and imWidth 10 the result is 12, 13, 14, 22, 23,
        /// 24. The height is cTab.Length/imWidth, and slots for pixels past the right or bottom
        /// edge keep their default 0. cTab is used only for its length.
        /// </summary>
        public int[] findRectangleZone(Color[] cTab, System.Drawing.Rectangle rect, int imWidth)
        {
            int i,j;
            int x = rect.X;
            int y = rect.Y;
            int imHeight = cTab.Length/imWidth;

            int[] zone = new int[rect.Width*rect.Height];

            for(i=0;i<rect.Width && i+x < imWidth;i++)
                for(j=0; j<rect.Height && j+y < imHeight ; j++)
                    zone[i+j*rect.Width] = i+x+(j+y)*imWidth;

            return(zone);
        }

        public int[] findLassoZone(Color[] cTab, Point[] curve)
        {
            return (null);
        }

        /// <summary>
        /// Selects pixels whose red value lies within tolerance of the centre pixel's red, clamped
        /// to 0–255, so red 240 with tolerance 30 gives 210 to 255. It scans rows outward from the
        /// centre, one row above and one below per layer, and each row is anchored on column
        /// center.X. If that pixel fits, the run of fitting pixels to its left and right is added
        /// until each side meets a misfit or the image edge. The first row in a direction whose
        /// centre-column pixel misfits ends that direction.
        /// </summary>
        public int[] findBaguetteZone(Color[] cTab, Point center, int imWidth)
        {
            int min = cTab[center.X+center.Y*imWidth].R - tolerance;
            int max = cTab[center.X+center.Y*imWidth].R + tolerance;

            int imHeight = cTab.Length / imWidth;

            int pTotal = 0;
            int layer=1;
            int dx=0;
            int left, right;
            int i=center.X, j=center.Y;
            bool leftEndF=true, rightEndF=true;
            bool top=true, bottom=true;
            // Scratch buffer the size of the image. Each pixel can be added at most once, since
            // rows never repeat and a row's centre, left and right indices differ, so pTotal
            // cannot overrun it.
            int[] pixelsTrouves = new int[imWidth*imHeight];

            if(min<0)
                min=0;
            if(max>255)
                max=255;

            // With center (5, 5), layer 1 tests row 4 above and row 5, the centre row itself,
            // below; layer 2 tests rows 3 and 6. The centre row always yields at least the centre
            // pixel, since its red lies inside its own window.
            while(top || bottom)
            {
                //top
                if((top) && (j-layer >= 0) && (isValid(cTab[i+(j-layer)*imWidth],min,max)))
                {
                    pixelsTrouves[pTotal]= i+(j-layer)*imWidth;
                    pTotal++;
                    dx=1;
                    leftEndF = true;
                    rightEndF = true;
                    // Each side stops for good at its first misfit, while the other side may keep
                    // extending.
                    while(leftEndF || rightEndF)
                    {
                        left = i-dx;
                        right = i+dx;

                        if((leftEndF) && (left>=0) && (isValid(cTab[left+ (j-layer)*imWidth],min,max)))
                        {
                            pixelsTrouves[pTotal]= left+(j-layer) * imWidth;
                            pTotal++;
                        }
                        else
                            leftEndF=false;

                        if((rightEndF) && (right<imWidth) && (isValid(cTab[right+ (j-layer)*imWidth],min,max)))
                        {
                            pixelsTrouves[pTotal]= right+ (j-layer) * imWidth;
                            pTotal++;
                        }
                        else
                            rightEndF=false;

                        dx++;
                    }//while
                }//if
                else
                    top = false;

                //bottom
                if((bottom) && (j+layer-1 < imHeight) && (isValid(cTab[i+(j+layer-1)*imWidth],min,max)))
                {
                    pixelsTrouves[pTotal]= i+ (j+layer-1)*imWidth;
                    pTotal++;
                    dx=1;
                    leftEndF = true;
                    rightEndF = true;
                    while(leftEndF || rightEndF)
                    {
                        left = i-dx;
                        right = i+dx;

                        if((leftEndF) && (left>=0) && (isValid(cTab[left+ (j+layer-1)*imWidth],min,max)))
                        {
                            pixelsTrouves[pTotal]= left + (j+layer-1)  * imWidth;
                            pTotal++;
                        }
                        else
                            leftEndF=false;

                        if((rightEndF) && (right<imWidth) && (isValid(cTab[right + (j+layer-1)*imWidth],min,max)))
                        {
                            pixelsTrouves[pTotal]= right + (j+layer-1) * imWidth;
                            pTotal++;
                        }
                        else
                            rightEndF=false;

                        dx++;
                    }//while
                }//if
                else
                    bottom = false;

                layer++;
            }//while(top || bottom)


            // Trims the buffer to the pixels found, so the length equals the count.
            int[] zone = new int[pTotal];
            for(int k=0; k<pTotal; k++)
                zone[k] = pixelsTrouves[k];

            return (zone);
        }

        /// <summary>
        /// Inclusive at both ends and reads only the red channel.
        /// </summary>
        protected bool isValid(Color c, int min, int max)
        {
            if((c.R>=min)&&(c.R<=max))
                return(true);
            else return(false);
        }

        public static Color[] getZone()
        {
            Color[] zone=new Color[2];

            return(zone);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rectangleBut = new System.Windows.Forms.Button();
            this.lassoBut = new System.Windows.Forms.Button();
            this.baguetteBut = new System.Windows.Forms.Button();
            this.compoLbl = new System.Windows.Forms.Label();
            this.compoCombo = new System.Windows.Forms.ComboBox();
            this.toleranceLbl = new System.Windows.Forms.Label();
            this.toleranceUpDown = new System.Windows.Forms.NumericUpDown();
            this.reglagesLbl = new System.Windows.Forms.Label();
            this.invertCB = new System.Windows.Forms.CheckBox();
            this.refLbl = new System.Windows.Forms.Label();
            this.refPicBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // rectangleBut
            // 
            this.rectangleBut.BackColor = System.Drawing.Color.Cornsilk;
            this.rectangleBut.Location = new System.Drawing.Point(0, 8);
            this.rectangleBut.Name = "rectangleBut";
            this.rectangleBut.Size = new System.Drawing.Size(56, 32);
            this.rectangleBut.TabIndex = 0;
            this.rectangleBut.Text = "Rect.";
            this.rectangleBut.Click += new System.EventHandler(this.RectangleBut_Click);
            // 
            // lassoBut
            // 
            this.lassoBut.BackColor = System.Drawing.Color.Cornsilk;
            this.lassoBut.Location = new System.Drawing.Point(56, 8);
            this.lassoBut.Name = "lassoBut";
            this.lassoBut.Size = new System.Drawing.Size(56, 32);
            this.lassoBut.TabIndex = 1;
            this.lassoBut.Text = "Lasso";
            this.lassoBut.Click += new System.EventHandler(this.lassoBut_Click);
            // 
            // baguetteBut
            // 
            this.baguetteBut.BackColor = System.Drawing.Color.Cornsilk;
            this.baguetteBut.Enabled = false;
            this.baguetteBut.Location = new System.Drawing.Point(112, 8);
            this.baguetteBut.Name = "baguetteBut";
            this.baguetteBut.Size = new System.Drawing.Size(56, 32);
            this.baguetteBut.TabIndex = 2;
            this.baguetteBut.Text = "Bag";
            this.baguetteBut.Click += new System.EventHandler(this.baguetteBut_Click);
            // 
            // compoLbl
            // 
            this.compoLbl.Location = new System.Drawing.Point(0, 104);
            this.compoLbl.Name = "compoLbl";
            this.compoLbl.Size = new System.Drawing.Size(72, 24);
            this.compoLbl.TabIndex = 3;
            this.compoLbl.Text = "Composante";
            this.compoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // compoCombo
            // 
            this.compoCombo.Enabled = false;
            this.compoCombo.Items.AddRange(new object[] {
                                                            "Val. RGB",
                                                            "Val. TSL",
                                                            "Rouge",
                                                            "Verte",
                                                            "Bleue",
                                                            "Saturation",
                                                            "Brillance",
                                                            "Teinte"});
            this.compoCombo.Location = new System.Drawing.Point(72, 104);
            this.compoCombo.Name = "compoCombo";
            this.compoCombo.Size = new System.Drawing.Size(88, 21);
            this.compoCombo.TabIndex = 4;
            this.compoCombo.Text = "Val. RGB";
            // 
            // toleranceLbl
            // 
            this.toleranceLbl.Location = new System.Drawing.Point(24, 136);
            this.toleranceLbl.Name = "toleranceLbl";
            this.toleranceLbl.Size = new System.Drawing.Size(64, 16);
            this.toleranceLbl.TabIndex = 5;
            this.toleranceLbl.Text = "Tolérance";
            this.toleranceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toleranceUpDown
            // 
            this.toleranceUpDown.Enabled = false;
            this.toleranceUpDown.Location = new System.Drawing.Point(96, 136);
            this.toleranceUpDown.Maximum = new System.Decimal(new int[] {
                                                                            255,
                                                                            0,
                                                                            0,
                                                                            0});
            this.toleranceUpDown.Name = "toleranceUpDown";
            this.toleranceUpDown.Size = new System.Drawing.Size(48, 20);
            this.toleranceUpDown.TabIndex = 6;
            this.toleranceUpDown.Value = new System.Decimal(new int[] {
                                                                          30,
                                                                          0,
                                                                          0,
                                                                          0});
            this.toleranceUpDown.ValueChanged += new System.EventHandler(this.toleranceUpDown_ValueChanged);
            // 
            // reglagesLbl
            // 
            this.reglagesLbl.Location = new System.Drawing.Point(56, 48);
            this.reglagesLbl.Name = "reglagesLbl";
            this.reglagesLbl.Size = new System.Drawing.Size(56, 16);
            this.reglagesLbl.TabIndex = 7;
            this.reglagesLbl.Text = "Règlages";
            // 
            // invertCB
            // 
            this.invertCB.Enabled = false;
            this.invertCB.Location = new System.Drawing.Point(24, 168);
            this.invertCB.Name = "invertCB";
            this.invertCB.Size = new System.Drawing.Size(128, 16);
            this.invertCB.TabIndex = 8;
            this.invertCB.Text = "Inverser la sélection";
            // 
            // refLbl
            // 
            this.refLbl.Location = new System.Drawing.Point(8, 72);
            this.refLbl.Name = "refLbl";
            this.refLbl.Size = new System.Drawing.Size(112, 24);
            this.refLbl.TabIndex = 9;
            this.refLbl.Text = "Couleur de référence";
            this.refLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // refPicBox
            // 
            this.refPicBox.BackColor = System.Drawing.Color.YellowGreen;
            this.refPicBox.Location = new System.Drawing.Point(128, 72);
            this.refPicBox.Name = "refPicBox";
            this.refPicBox.Size = new System.Drawing.Size(24, 24);
            this.refPicBox.TabIndex = 10;
            this.refPicBox.TabStop = false;
            this.refPicBox.Click += new System.EventHandler(this.refPicBox_Click);
            // 
            // GfxSelectionToolsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(162, 192);
            this.Controls.Add(this.refPicBox);
            this.Controls.Add(this.refLbl);
            this.Controls.Add(this.invertCB);
            this.Controls.Add(this.reglagesLbl);
            this.Controls.Add(this.toleranceUpDown);
            this.Controls.Add(this.toleranceLbl);
            this.Controls.Add(this.compoCombo);
            this.Controls.Add(this.compoLbl);
            this.Controls.Add(this.baguetteBut);
            this.Controls.Add(this.lassoBut);
            this.Controls.Add(this.rectangleBut);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GfxSelectionToolsForm";
            this.Text = "Gfx - Outils de sélection";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.GfxSelectionToolsForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.toleranceUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The handler leaves e.Cancel alone. It clears the active mode and the selection flag
        /// before telling the parent, first through outilsKilled and then through cleanUp.
        /// </summary>
        private void GfxSelectionToolsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CurrentTool=-1;
            GfxMainForm.SelectionOn = false;
            this.parent.outilsKilled();

            this.parent.cleanUp();
        }

        /// <summary>
        /// All three highlights are reset first, so at most one button shows as active, and the
        /// chosen tool turns the others' flags off. A second click on the active tool turns
        /// selection off and asks the parent to clean up.
        /// </summary>
        private void RectangleBut_Click(object sender, System.EventArgs e)
        {
            this.baguetteBut.BackColor = Color.Cornsilk;
            this.lassoBut.BackColor = Color.Cornsilk;
            this.rectangleBut.BackColor = Color.Cornsilk;
            if(rectOn)
            {
                rectOn = false;
                CurrentTool=-1;
                GfxMainForm.SelectionOn=false;

                this.parent.cleanUp();
            }
            else
            {
                GfxMainForm.SelectionOn=true;
                CurrentTool=0;

                rectOn=true;
                lassoOn=false; baguetteOn=false;
                this.rectangleBut.BackColor = Color.FromArgb(100,Color.Green);
            }
        }

        /// <summary>
        /// Same toggle as RectangleBut_Click, with tool code 1.
        /// </summary>
        private void lassoBut_Click(object sender, System.EventArgs e)
        {
            this.baguetteBut.BackColor = Color.Cornsilk;
            this.lassoBut.BackColor = Color.Cornsilk;
            this.rectangleBut.BackColor = Color.Cornsilk;
            if(this.lassoOn)
            {
                lassoOn=false;
                CurrentTool=-1;
                GfxMainForm.SelectionOn=false;

                this.parent.cleanUp();
            }
            else
            {
                GfxMainForm.SelectionOn=true;
                CurrentTool=1;

                this.lassoOn=true;
                rectOn=false; baguetteOn=false;
                this.lassoBut.BackColor = Color.FromArgb(100,Color.Green);
            }
        }

        /// <summary>
        /// Same toggle, with tool code 2; the button starts disabled in InitializeComponent.
        /// </summary>
        private void baguetteBut_Click(object sender, System.EventArgs e)
        {
            this.baguetteBut.BackColor = Color.Cornsilk;
            this.lassoBut.BackColor = Color.Cornsilk;
            this.rectangleBut.BackColor = Color.Cornsilk;
            if(baguetteOn)
            {
                baguetteOn=false;
                CurrentTool=-1;
                GfxMainForm.SelectionOn=false;

                this.parent.cleanUp();
            }
            else
            {
                GfxMainForm.SelectionOn=true;
                CurrentTool=2;

                baguetteOn=true;
                rectOn=false; lassoOn=false;
                this.baguetteBut.BackColor = Color.FromArgb(100,Color.Green);
            }
        }

        /// <summary>
        /// The spinner limits the value to 0–255 and starts at 30; the new tolerance applies from
        /// the next findBaguetteZone call.
        /// </summary>
        private void toleranceUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            this.tolerance=(int)toleranceUpDown.Value;
        }

        /// <summary>
        /// Each click flips refColSelection and switches the current cursor to a cross, whichever
        /// way the flag went.
        /// </summary>
        private void refPicBox_Click(object sender, System.EventArgs e)
        {
            if(refColSelection)
                refColSelection = false;
            else
                refColSelection = true;

            Cursor.Current = Cursors.Cross;

        }
    }//class
}//namespace
