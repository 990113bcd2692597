/*
 * Collects the settings for a sketch filter preview: threshold bounds, layer count, one colour
 * component and three colours. fillFilterParams then packs them into an EsquisseFilterParams. Two
 * integer flags block re-entrant events: dontChangeCompo mutes option_CheckedChanged while the
 * code itself toggles radio buttons, and dontChangeTBox mutes the TextChanged handlers while the
 * code rewrites or clears a box. TextChanged checks each edit against the other current value. The
 * Enter handlers check with a gap of nbLayer, copy the dialog colours into colorH/colorV/colorF
 * and rewrite all three boxes.
 */
namespace Gfx2
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

    /// <summary>
    /// Description résumée de EsquisseFilterForm.
    /// </summary>
	public class EsquissePrevForm : Gfx2.GfxPreviewForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox seuilMinTBox;
		private System.Windows.Forms.TextBox seuilMaxTBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox nbLayerTBox;
		private System.Windows.Forms.CheckBox invertCB;
		private System.Windows.Forms.RadioButton hueRB;
		private System.Windows.Forms.RadioButton brightnessRB;
		private System.Windows.Forms.RadioButton saturationRB;
		private System.Windows.Forms.RadioButton blueRB;
		private System.Windows.Forms.RadioButton greenRB;
		private System.Windows.Forms.RadioButton redRB;
		private System.Windows.Forms.Label compoLbl;
		private System.Windows.Forms.Label traitHLbl;
		private System.Windows.Forms.Button traitHColorBut;
		private System.Windows.Forms.Label traitVLbl;
		private System.Windows.Forms.Label fondLbl;
		private System.Windows.Forms.Label couleurLbl;
		private System.Windows.Forms.Button fondColorBut;
		private System.Windows.Forms.Button traitVColorBut;
		private System.Windows.Forms.ColorDialog FColorDialog;
		private System.Windows.Forms.ColorDialog VColorDialog;
		private System.Windows.Forms.ColorDialog HColorDialog;
		
		// trucs communs à tous les filtres
		protected Color colorF, colorV, colorH;
		/// <summary>
		/// invert is 0 or 1 from invertCB; seuilMin and seuilMax bound the threshold; nbLayer is
		/// the layer count.
		/// </summary>
		protected int invert, seuilMin, seuilMax, nbLayer;
		// affichage -> packaging et appel du filtre (callback sur l'appuie de la touche "enter")
		protected int dontChangeCompo, dontChangeTBox;
		private System.ComponentModel.IContainer components = null;
		// composante
		protected int compo;

        public EsquissePrevForm()
        {
            // Must come before InitializeComponent, whose Text assignments fire TextChanged. At
            // that point seuilMax is still 0, so seuilMinTBox_TextChanged would reject "1" with
            // maxlim 0 and clear the box.
            dontChangeTBox = 1;		// évite ne nettoyer les TBox a chaque fois que l'on modifie leur contenu pendant l'arrivé des callbacks
			InitializeComponent();
		    
		    // init des données membres
		    this.invert = 0;		// par Def
			this.compo = 0;
			this.nbLayer = 3;		// def
			this.seuilMin = 1;		// def
			this.seuilMax = 254;	// def
			// Setting redRB.Checked below fires option_CheckedChanged; with the flag at 1 it
			// returns at once, and compo keeps the 0 set above.
			dontChangeCompo = 1; 	// on a besoin de cette variable pour controller les appels intempestifs
                                    // d'appel lors des changements de radio-buton ( de l'init de l'IHM par exemple )
            // init	
			this.redRB.Checked = true;
			dontChangeCompo = 0;	// on remet à 0 pour pouvoir utiliser cette variable

			// From here on, user edits in the text boxes are validated.
			dontChangeTBox = 0;
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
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

		#region Code généré par le Concepteur de formulaire Windows
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.seuilMinTBox = new System.Windows.Forms.TextBox();
			this.seuilMaxTBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.nbLayerTBox = new System.Windows.Forms.TextBox();
			this.invertCB = new System.Windows.Forms.CheckBox();
			this.hueRB = new System.Windows.Forms.RadioButton();
			this.brightnessRB = new System.Windows.Forms.RadioButton();
			this.saturationRB = new System.Windows.Forms.RadioButton();
			this.blueRB = new System.Windows.Forms.RadioButton();
			this.greenRB = new System.Windows.Forms.RadioButton();
			this.redRB = new System.Windows.Forms.RadioButton();
			this.compoLbl = new System.Windows.Forms.Label();
			this.traitHLbl = new System.Windows.Forms.Label();
			this.traitHColorBut = new System.Windows.Forms.Button();
			this.traitVLbl = new System.Windows.Forms.Label();
			this.fondLbl = new System.Windows.Forms.Label();
			this.couleurLbl = new System.Windows.Forms.Label();
			this.fondColorBut = new System.Windows.Forms.Button();
			this.traitVColorBut = new System.Windows.Forms.Button();
			this.FColorDialog = new System.Windows.Forms.ColorDialog();
			this.VColorDialog = new System.Windows.Forms.ColorDialog();
			this.HColorDialog = new System.Windows.Forms.ColorDialog();
			this.SuspendLayout();
			// 
			// picBox
			// 
			this.picBox.Visible = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(152, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 32);
			this.label1.TabIndex = 2;
			this.label1.Text = "Interval du seuil";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// seuilMinTBox
			// 
			this.seuilMinTBox.AcceptsReturn = true;
			this.seuilMinTBox.Location = new System.Drawing.Point(208, 8);
			this.seuilMinTBox.MaxLength = 3;
			this.seuilMinTBox.Name = "seuilMinTBox";
			this.seuilMinTBox.Size = new System.Drawing.Size(32, 23);
			this.seuilMinTBox.TabIndex = 3;
			this.seuilMinTBox.Text = "1";
			this.seuilMinTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.seuilMinTBox_KeyPress);
			this.seuilMinTBox.TextChanged += new System.EventHandler(this.seuilMinTBox_TextChanged);
			// 
			// seuilMaxTBox
			// 
			this.seuilMaxTBox.AcceptsReturn = true;
			this.seuilMaxTBox.Location = new System.Drawing.Point(256, 8);
			this.seuilMaxTBox.MaxLength = 3;
			this.seuilMaxTBox.Name = "seuilMaxTBox";
			this.seuilMaxTBox.Size = new System.Drawing.Size(32, 23);
			this.seuilMaxTBox.TabIndex = 4;
			this.seuilMaxTBox.Text = "254";
			this.seuilMaxTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.seuilMaxTBox_KeyPress);
			this.seuilMaxTBox.TextChanged += new System.EventHandler(this.seuilMaxTBox_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(152, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Nb de couches";
			// 
			// nbLayerTBox
			// 
			this.nbLayerTBox.AcceptsReturn = true;
			this.nbLayerTBox.Location = new System.Drawing.Point(256, 32);
			this.nbLayerTBox.MaxLength = 1;
			this.nbLayerTBox.Name = "nbLayerTBox";
			this.nbLayerTBox.Size = new System.Drawing.Size(32, 23);
			this.nbLayerTBox.TabIndex = 6;
			this.nbLayerTBox.Text = "3";
			this.nbLayerTBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nbLayerTBox_KeyPress);
			this.nbLayerTBox.TextChanged += new System.EventHandler(this.nbLayerTBox_TextChanged);
			// 
			// invertCB
			// 
			this.invertCB.Location = new System.Drawing.Point(168, 112);
			this.invertCB.Name = "invertCB";
			this.invertCB.Size = new System.Drawing.Size(174, 16);
			this.invertCB.TabIndex = 26;
			this.invertCB.Text = "Inverser le seuil";
			this.invertCB.CheckedChanged += new System.EventHandler(this.invertCB_CheckedChanged);
			// 
			// hueRB
			// 
			this.hueRB.Location = new System.Drawing.Point(248, 96);
			this.hueRB.Name = "hueRB";
			this.hueRB.Size = new System.Drawing.Size(62, 16);
			this.hueRB.TabIndex = 25;
			this.hueRB.Text = "Teinte";
			this.hueRB.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			// 
			// brightnessRB
			// 
			this.brightnessRB.Location = new System.Drawing.Point(200, 96);
			this.brightnessRB.Name = "brightnessRB";
			this.brightnessRB.Size = new System.Drawing.Size(61, 16);
			this.brightnessRB.TabIndex = 24;
			this.brightnessRB.Text = "Brill";
			this.brightnessRB.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			// 
			// saturationRB
			// 
			this.saturationRB.Location = new System.Drawing.Point(152, 96);
			this.saturationRB.Name = "saturationRB";
			this.saturationRB.Size = new System.Drawing.Size(61, 16);
			this.saturationRB.TabIndex = 23;
			this.saturationRB.Text = "Satu";
			this.saturationRB.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			// 
			// blueRB
			// 
			this.blueRB.Location = new System.Drawing.Point(248, 72);
			this.blueRB.Name = "blueRB";
			this.blueRB.Size = new System.Drawing.Size(41, 32);
			this.blueRB.TabIndex = 22;
			this.blueRB.Text = "B";
			this.blueRB.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			// 
			// greenRB
			// 
			this.greenRB.Location = new System.Drawing.Point(200, 72);
			this.greenRB.Name = "greenRB";
			this.greenRB.Size = new System.Drawing.Size(41, 32);
			this.greenRB.TabIndex = 21;
			this.greenRB.Text = "G";
			this.greenRB.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			// 
			// redRB
			// 
			this.redRB.Location = new System.Drawing.Point(152, 72);
			this.redRB.Name = "redRB";
			this.redRB.Size = new System.Drawing.Size(41, 32);
			this.redRB.TabIndex = 20;
			this.redRB.Text = "R";
			this.redRB.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			// 
			// compoLbl
			// 
			this.compoLbl.Location = new System.Drawing.Point(152, 56);
			this.compoLbl.Name = "compoLbl";
			this.compoLbl.Size = new System.Drawing.Size(184, 16);
			this.compoLbl.TabIndex = 19;
			this.compoLbl.Text = "Filtrer selon la composante:";
			// 
			// traitHLbl
			// 
			this.traitHLbl.Location = new System.Drawing.Point(208, 168);
			this.traitHLbl.Name = "traitHLbl";
			this.traitHLbl.Size = new System.Drawing.Size(72, 16);
			this.traitHLbl.TabIndex = 46;
			this.traitHLbl.Text = "Horizontale";
			// 
			// traitHColorBut
			// 
			this.traitHColorBut.Location = new System.Drawing.Point(280, 168);
			this.traitHColorBut.Name = "traitHColorBut";
			this.traitHColorBut.Size = new System.Drawing.Size(16, 16);
			this.traitHColorBut.TabIndex = 45;
			this.traitHColorBut.Text = "*";
			this.traitHColorBut.Click += new System.EventHandler(this.traitHColorBut_Click);
			// 
			// traitVLbl
			// 
			this.traitVLbl.Location = new System.Drawing.Point(216, 152);
			this.traitVLbl.Name = "traitVLbl";
			this.traitVLbl.Size = new System.Drawing.Size(56, 16);
			this.traitVLbl.TabIndex = 44;
			this.traitVLbl.Text = "Verticale";
			// 
			// fondLbl
			// 
			this.fondLbl.Location = new System.Drawing.Point(224, 136);
			this.fondLbl.Name = "fondLbl";
			this.fondLbl.Size = new System.Drawing.Size(32, 23);
			this.fondLbl.TabIndex = 43;
			this.fondLbl.Text = "Fond";
			// 
			// couleurLbl
			// 
			this.couleurLbl.Location = new System.Drawing.Point(152, 152);
			this.couleurLbl.Name = "couleurLbl";
			this.couleurLbl.Size = new System.Drawing.Size(71, 21);
			this.couleurLbl.TabIndex = 42;
			this.couleurLbl.Text = "Couleurs :";
			// 
			// fondColorBut
			// 
			this.fondColorBut.Location = new System.Drawing.Point(280, 136);
			this.fondColorBut.Name = "fondColorBut";
			this.fondColorBut.Size = new System.Drawing.Size(16, 16);
			this.fondColorBut.TabIndex = 41;
			this.fondColorBut.Text = "*";
			this.fondColorBut.Click += new System.EventHandler(this.fondColorBut_Click);
			// 
			// traitVColorBut
			// 
			this.traitVColorBut.Location = new System.Drawing.Point(280, 152);
			this.traitVColorBut.Name = "traitVColorBut";
			this.traitVColorBut.Size = new System.Drawing.Size(16, 16);
			this.traitVColorBut.TabIndex = 40;
			this.traitVColorBut.Text = "*";
			this.traitVColorBut.Click += new System.EventHandler(this.traitVColorBut_Click);
			// 
			// FColorDialog
			// 
			this.FColorDialog.Color = System.Drawing.Color.White;
			// 
			// VColorDialog
			// 
			this.VColorDialog.Color = System.Drawing.Color.LightGray;
			// 
			// HColorDialog
			// 
			this.HColorDialog.Color = System.Drawing.Color.Gainsboro;
			// 
			// EsquissePrevForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(466, 235);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.picBox,
                                                                          this.traitHLbl,
                                                                          this.traitHColorBut,
                                                                          this.traitVLbl,
                                                                          this.fondLbl,
                                                                          this.couleurLbl,
                                                                          this.fondColorBut,
                                                                          this.traitVColorBut,
                                                                          this.invertCB,
                                                                          this.hueRB,
                                                                          this.brightnessRB,
                                                                          this.saturationRB,
                                                                          this.blueRB,
                                                                          this.greenRB,
                                                                          this.redRB,
                                                                          this.compoLbl,
                                                                          this.nbLayerTBox,
                                                                          this.label2,
                                                                          this.seuilMaxTBox,
                                                                          this.seuilMinTBox,
                                                                          this.label1});
			this.Name = "EsquissePrevForm";
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Création des paramètres du filtre esquisse et de leurs informations.
        /// </summary>
        public override void fillFilterParams()
        {
            // The colour array order is background, horizontal, vertical. In this class these
            // fields are set only by the Enter handlers, so they stay default until Enter is
            // pressed with valid text.
            this.paramsFiltre = new EsquisseFilterParams("Filtre esquisse", compo, nbLayer,
                                    invert, seuilMax, seuilMin, new Color[3]{this.colorF, this.colorH, this.colorV});

            this.paramsFiltre.fillInfoValues();

        }
	    
	    
        ///<summary>
        ///Interval de check de composante
        ///</summary>
        protected void unCheckAll( ) 
        { 
            // The flag is left at 1 on return; option_CheckedChanged resets it to 0 afterwards,
            // and any other caller must do the same or component selection stops responding.
            dontChangeCompo = 1; // on désactive temporairement le call back sur le check de RB
                                 // pour pouvoir changer les check de toutes les radio-buton
            redRB.Checked = false;
            greenRB.Checked = false;
            blueRB.Checked = false;
            saturationRB.Checked = false;
            brightnessRB.Checked = false;
            hueRB.Checked = false;
        }

        ///<summary>
        ///CallBack sur le check d'un bouton de composante
        ///</summary>
        protected void option_CheckedChanged( object sender, System.EventArgs e )
        {
            // The chain takes the first checked button in the order R, G, B, saturation,
            // brightness, hue and maps it to compo 0 to 5. If none is checked, the else branch
            // selects hue. Re-checking the button inside the muted block keeps exactly one
            // checked.
            if( dontChangeCompo == 0 )
            {					
                if(this.redRB.Checked) // rouge
                {
                    unCheckAll();
                    redRB.Checked = true;
                    // màj de la var membre
                    compo = 0;
                }
                else if(this.greenRB.Checked) //vert
                {
                    unCheckAll();
                    greenRB.Checked = true;
                    compo = 1;
                }
                else if(this.blueRB.Checked) //bleu
                {
                    unCheckAll();
                    blueRB.Checked = true;
                    compo = 2;
                }
                else if(this.saturationRB.Checked) // saturation
                {
                    unCheckAll();
                    saturationRB.Checked = true;
                    compo = 3;
                }
                else if(this.brightnessRB.Checked) // brillance
                {
                    unCheckAll();
                    brightnessRB.Checked = true;
                    compo = 4;
                }
                else // teinte
                {
                    unCheckAll();
                    hueRB.Checked = true;
                    compo = 5;
                }
                
                // Re-enables the callback that unCheckAll disabled.
                dontChangeCompo = 0;
            }
        }

		private void fondColorBut_Click(object sender, System.EventArgs e)
		{
			// The dialog result is not checked; the chosen colour is read from FColorDialog.Color
			// only when Enter is pressed in a text box. The default is White, and LightGray and
			// Gainsboro for the other two dialogs.
			FColorDialog.ShowDialog();
		}

		private void traitVColorBut_Click(object sender, System.EventArgs e)
		{
			VColorDialog.ShowDialog();
		}
		private void traitHColorBut_Click(object sender, System.EventArgs e)
		{
			HColorDialog.ShowDialog();
		}

		private void invertCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.invertCB.Checked)
				this.invert = 1;
			else
				this.invert = 0;
		}

		private void seuilMinTBox_KeyPress(object o, KeyPressEventArgs e)
		{
			int minlim = 1;
			// This keeps seuilMin at least nbLayer below seuilMax: with seuilMax 254 and nbLayer
			// 3, the upper limit is 251.
			int maxlim = this.seuilMax - this.nbLayer;
			String str = this.seuilMinTBox.Text;
			int n;
			// '\x000D' is the carriage return sent by the Enter key.
			if(e.KeyChar == '\x000D')
			{
				n = this.checkTextIntValue(str, minlim, maxlim, 3);
				// A negative result from checkTextIntValue is treated as a rejection of the text.
				if(n >= 0)
				{
					colorH = HColorDialog.Color;
					colorV = VColorDialog.Color;
					colorF = FColorDialog.Color;
					
					// on lance l'affichage du résultat filtré
					seuilMin = n;
					// These writes happen with dontChangeTBox at 0, so each fires its TextChanged
					// handler. That handler re-validates the same values with its own looser
					// bounds.
					this.seuilMinTBox.Text = new System.Text.StringBuilder("" + seuilMin).ToString();
					this.seuilMaxTBox.Text = new System.Text.StringBuilder("" + seuilMax).ToString();
					this.nbLayerTBox.Text = new System.Text.StringBuilder("" + nbLayer).ToString();

				    progressDialog = new GfxProgressDBoxForm();
				    progressDialog.MdiParent = this.MdiParent;
					progressDialog.showAll();
				    progressDialog.Hide();
				}
				else
				{
					// Clears the box without re-validating the empty text; seuilMin keeps its
					// previous value.
					this.dontChangeTBox = 1;
					this.seuilMinTBox.ResetText();
					this.dontChangeTBox = 0;
				}
			}
		}
		
		private void seuilMaxTBox_KeyPress(object o, KeyPressEventArgs e)
		{
			// This keeps seuilMax at least nbLayer above seuilMin: with seuilMin 1 and nbLayer 3,
			// the lowest accepted value is 4.
			int minlim = this.seuilMin + this.nbLayer;
			int maxlim = 254;
			String str = this.seuilMaxTBox.Text;
			int n;
			if(e.KeyChar == '\x000D')
			{
				n = this.checkTextIntValue(str, minlim, maxlim, 3);
				if(n >= 0)
				{
					colorH = HColorDialog.Color;
					colorV = VColorDialog.Color;
					colorF = FColorDialog.Color;
					seuilMax = n;
					this.seuilMinTBox.Text = new System.Text.StringBuilder("" + seuilMin).ToString();
					this.seuilMaxTBox.Text = new System.Text.StringBuilder("" + seuilMax).ToString();
					this.nbLayerTBox.Text = new System.Text.StringBuilder("" + nbLayer).ToString();
				}
				else
				{
					this.dontChangeTBox = 1;
					this.seuilMaxTBox.ResetText();
					this.dontChangeTBox = 0;
				}
			}
		}
		
		private void nbLayerTBox_KeyPress(object o, KeyPressEventArgs e)
		{
			int minlim = 1;
			int maxlim = 5; // too much stuck color otherwise
			String str = this.nbLayerTBox.Text;
			int len = str.Length;
			int n;
			if(e.KeyChar == '\x000D')
			{
				// The layer count must be a single digit from 1 to 5, matching MaxLength 1 on the
				// box.
				n = this.checkTextIntValue(str, minlim, maxlim, 1);
				if(n >= 0)
				{
					colorH = HColorDialog.Color;
					colorV = VColorDialog.Color;
					colorF = FColorDialog.Color;
					nbLayer = n;
					this.seuilMinTBox.Text = new System.Text.StringBuilder("" + seuilMin).ToString();
					this.seuilMaxTBox.Text = new System.Text.StringBuilder("" + seuilMax).ToString();
					this.nbLayerTBox.Text = new System.Text.StringBuilder("" + nbLayer).ToString();
				}
				else
				{
					this.dontChangeTBox = 1;
					this.nbLayerTBox.ResetText();
					this.dontChangeTBox = 0;
				}
			}
		}
		
		protected void nbLayerTBox_TextChanged(object sender, EventArgs e)
		{
			int minlim = 1;
			int maxlim = 5; // too much stuck color otherwise
			// The text is rewritten under the flag so the write does not re-enter this handler;
			// invalid text, such as "0" or "9", clears the box.
			if(this.dontChangeTBox == 0) // pour des raison évidente de maintenance ;-)
			{
				String str = this.nbLayerTBox.Text;
				int n = this.checkTextIntValue(str, minlim, maxlim, 1);
				if(n >= 0)
				{
					nbLayer = n;
					this.dontChangeTBox = 1;
					this.nbLayerTBox.Text = new System.Text.StringBuilder("" + n).ToString();
					this.dontChangeTBox = 0;
				}
				else
				{
					this.dontChangeTBox = 1;
					this.nbLayerTBox.ResetText();
					this.dontChangeTBox = 0;
				}
			}
		}
		
		private void seuilMinTBox_TextChanged(object sender, EventArgs e)
		{
			int minlim = 1;
			// Unlike the Enter handler, this bound has no nbLayer gap. Typing can leave seuilMin
			// closer than nbLayer to seuilMax until Enter re-checks it.
			int maxlim = this.seuilMax;
			if(this.dontChangeTBox == 0) // pour des raison évidente de maintenance ;-)
			{
				String str = this.seuilMinTBox.Text;
				int n = this.checkTextIntValue(str, minlim, maxlim, 3);
				if(n >= 0)
					this.seuilMin = n;
				else
				{
					this.dontChangeTBox = 1;
					this.seuilMinTBox.ResetText();
					this.dontChangeTBox = 0;
				}
			}
		}
		
		private void seuilMaxTBox_TextChanged(object sender, EventArgs e)
		{
			// The lower bound follows the current seuilMin with no nbLayer gap; with seuilMin 1,
			// any value from 1 to 254 is stored as typed.
			int minlim = this.seuilMin;
			int maxlim = 254;
			if(this.dontChangeTBox == 0) // pour des raison évidente de maintenance ;-)
			{
				String str = this.seuilMaxTBox.Text;
				int n = this.checkTextIntValue(str, minlim, maxlim, 3);
				if(n >= 0)
					this.seuilMax = n;
				else
				{
					this.dontChangeTBox = 1;
					this.seuilMaxTBox.ResetText();
					this.dontChangeTBox = 0;
				}
			}
		}
	}
}
