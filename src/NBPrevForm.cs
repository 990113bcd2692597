/*
 * Shows a preview of a black-and-white filter driven by one of seven colour components picked with
 * radio buttons, and pushes each new result to the parent form as well. The form keeps the chosen
 * component in compo, with 0 to 6 following the branch order in option_CheckedChanged. Whenever
 * the choice changes, it builds a FiltreNB for that component, filters imageColors into courante
 * and shows the result. fillFilterParams later packs the same compo into an NBFilterParams.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2 {
    public class NBPrevForm : GfxPreviewForm {
        private System.Windows.Forms.Label nbLbl;
        private System.Windows.Forms.RadioButton redRB;
        private System.Windows.Forms.RadioButton greenRB;
        private System.Windows.Forms.RadioButton blueRB;
        private System.Windows.Forms.RadioButton saturationRB;
        private System.Windows.Forms.RadioButton hueRB;
        private System.Windows.Forms.RadioButton brightnessRB;
        private System.Windows.Forms.RadioButton midRB;
        /// <summary>
        /// Nonzero while the code itself sets Checked, so option_CheckedChanged ignores the events
        /// those assignments raise.
        /// </summary>
        protected int dontChange;
        protected int compo;
        /// <summary>
        /// The component in force before the current event, compared with compo to skip
        /// re-filtering when the choice has not changed.
        /// </summary>
        protected int compo_old;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public NBPrevForm() {
            InitializeComponent();
            // Checking redRB raises CheckedChanged; the guard keeps that from running the filter
            // before any image is set up.
            dontChange = 1;
            redRB.Checked = true;
            dontChange = 0;
            compo = 0; compo_old = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing) {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose (disposing);
        }

        // met a jour les infos du filtre dans paramsFiltre
        public override void fillFilterParams() {
            // Reads compo at call time, so it reflects the last choice that option_CheckedChanged
            // accepted.
            paramsFiltre = new NBFilterParams("Filtre noir & blanc", compo);
            paramsFiltre.fillInfoValues();
        }
        
        protected void unCheckAll() {
            // Sets the guard but never clears it; the caller must reset dontChange to 0
            // afterwards, as option_CheckedChanged does.
            dontChange = 1;
            redRB.Checked = false;
            greenRB.Checked = false;
            blueRB.Checked = false;
            saturationRB.Checked = false;
            brightnessRB.Checked = false;
            hueRB.Checked = false;
            midRB.Checked = false;
        }
        
        protected void option_CheckedChanged(Object sender, EventArgs e) {
            if (dontChange == 0) {
                compo_old = compo;
                if (redRB.Checked) {
                    unCheckAll(); redRB.Checked = true; compo = 0;
                }
                else if (greenRB.Checked) {
                    unCheckAll(); greenRB.Checked = true;compo = 1;
                }
                else if (blueRB.Checked) {
                    unCheckAll();blueRB.Checked = true;compo = 2;
                }
                else if (saturationRB.Checked) {
                    unCheckAll();saturationRB.Checked = true;compo = 3;
                }
                else if (brightnessRB.Checked) {
                    unCheckAll();brightnessRB.Checked = true;compo = 4;
                }
                else if (hueRB.Checked) {
                    unCheckAll();hueRB.Checked = true;compo = 5;
                }
                 else {
                    // Reached for midRB and also whenever none of the six earlier buttons is
                    // checked, so that state maps to 6.
                    unCheckAll(); midRB.Checked = true; compo = 6;
                 }
                                       
                // A switch such as red (0) to green (1) re-filters, but a second event that still
                // resolves to green leaves compo equal to compo_old and does nothing.
                if (compo != compo_old) 
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FiltreNB fnb = new FiltreNB(compo);
                    filtre = fnb;
                    // Always filters from imageColors, not from courante, so a new component
                    // replaces the previous result and does not stack on it.
                    courante = doFilter(fnb, imageColors, originale.Width, originale.Height, false);
                    showImage(courante); // met a jour pour cette forme
                        
                    // met a jour la principale
                    if (GfxMainForm.SelectionOn)
                        parent.showImage(drawSelection(courante));
                    else
                        parent.showImage(courante);
                        
                    Cursor.Current = Cursors.Default;
                }
                
                // Clears the guard that unCheckAll left set, so later user clicks are handled
                // again.
                dontChange = 0;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.nbLbl = new System.Windows.Forms.Label();
            this.redRB = new System.Windows.Forms.RadioButton();
            this.greenRB = new System.Windows.Forms.RadioButton();
            this.blueRB = new System.Windows.Forms.RadioButton();
            this.saturationRB = new System.Windows.Forms.RadioButton();
            this.brightnessRB = new System.Windows.Forms.RadioButton();
            this.hueRB = new System.Windows.Forms.RadioButton();
            this.midRB = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // picBox
            // 
            this.picBox.Visible = true;
            // 
            // nbLbl
            // 
            this.nbLbl.Location = new System.Drawing.Point(184, 16);
            this.nbLbl.Name = "nbLbl";
            this.nbLbl.Size = new System.Drawing.Size(160, 21);
            this.nbLbl.TabIndex = 2;
            this.nbLbl.Text = "filtrage selon la composante:";
            // 
            // redRB
            // 
            this.redRB.Location = new System.Drawing.Point(232, 40);
            this.redRB.Name = "redRB";
            this.redRB.Size = new System.Drawing.Size(80, 16);
            this.redRB.TabIndex = 3;
            this.redRB.Text = "Rouge";
            this.redRB.CheckedChanged += new EventHandler(option_CheckedChanged);
            // 
            // greenRB
            // 
            this.greenRB.Location = new System.Drawing.Point(248, 56);
            this.greenRB.Name = "greenRB";
            this.greenRB.Size = new System.Drawing.Size(80, 21);
            this.greenRB.TabIndex = 4;
            this.greenRB.Text = "Verte";
            this.greenRB.CheckedChanged += new EventHandler(option_CheckedChanged);
            // 
            // blueRB
            // 
            this.blueRB.Location = new System.Drawing.Point(264, 80);
            this.blueRB.Name = "blueRB";
            this.blueRB.Size = new System.Drawing.Size(80, 21);
            this.blueRB.TabIndex = 5;
            this.blueRB.Text = "Bleue";
            this.blueRB.CheckedChanged += new EventHandler(option_CheckedChanged);
            // 
            // saturationRB
            // 
            this.saturationRB.Location = new System.Drawing.Point(248, 152);
            this.saturationRB.Name = "saturationRB";
            this.saturationRB.Size = new System.Drawing.Size(80, 21);
            this.saturationRB.TabIndex = 6;
            this.saturationRB.Text = "Saturation";
            this.saturationRB.CheckedChanged += new EventHandler(option_CheckedChanged);
            // 
            // brightnessRB
            // 
            this.brightnessRB.Location = new System.Drawing.Point(232, 176);
            this.brightnessRB.Name = "brightnessRB";
            this.brightnessRB.Size = new System.Drawing.Size(80, 21);
            this.brightnessRB.TabIndex = 7;
            this.brightnessRB.Text = "Brillance";
            this.brightnessRB.CheckedChanged += new EventHandler(option_CheckedChanged);
            // 
            // hueRB
            // 
            this.hueRB.Location = new System.Drawing.Point(264, 128);
            this.hueRB.Name = "hueRB";
            this.hueRB.Size = new System.Drawing.Size(80, 21);
            this.hueRB.TabIndex = 8;
            this.hueRB.Text = "Teinte";
            this.hueRB.CheckedChanged += new EventHandler(option_CheckedChanged);
            // 
            // midRB
            // 
            this.midRB.Location = new System.Drawing.Point(280, 104);
            this.midRB.Name = "midRB";
            this.midRB.Size = new System.Drawing.Size(80, 21);
            this.midRB.TabIndex = 9;
            this.midRB.Text = "Médiane";
            this.midRB.CheckedChanged += new EventHandler(option_CheckedChanged);
            // 
            // NBPrevForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            this.ClientSize = new System.Drawing.Size(466, 232);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.midRB,
                                                                          this.picBox,
                                                                          this.hueRB,
                                                                          this.brightnessRB,
                                                                          this.saturationRB,
                                                                          this.blueRB,
                                                                          this.greenRB,
                                                                          this.redRB,
                                                                          this.nbLbl});
            this.Name = "NBPrevForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
    
    
}
