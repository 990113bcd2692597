/*
 * Preview form for a gradient filter that builds a FiltreGradSimplex from four settings: a
 * strength, the targeted colour component, a number of colours, and thresholds the user places by
 * dragging vertical marks along a bar. Mark positions live in marquesXCoord as pixel x values
 * inside the simplex picture box. Each position is mapped to a threshold in 0..255 in seuils.
 * Releasing either track bar or a dragged mark recomputes seuils and calls launchFilter.
 * launchFilter runs the filter on the original image and shows the result both here and in the
 * parent window. Changing the component in the combo box reruns the filter at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gfx2
{
  /// <summary>
  /// Summary description for GradSimplexPrevForm.
  /// </summary>
  public class GradSimplexPrevForm : GfxPreviewForm
  {
    // Le composant PictureBox pour la barre simpliciale
    private System.Windows.Forms.PictureBox simplexPicBox; 
    private System.Windows.Forms.Label repLbl;
    private System.Windows.Forms.NumericUpDown detailUpDown;
    private System.Windows.Forms.TrackBar detailBar;
    private System.Windows.Forms.Label detailLbl;
    private System.Windows.Forms.TrackBar forceBar;
    private System.Windows.Forms.Label forceLbl;
    private System.Windows.Forms.TextBox forceTBox;
    private System.Windows.Forms.Label compoLbl;
    private System.Windows.Forms.ComboBox compoCombo;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    
    protected int force;
    protected int compo;
    protected int detail;
    /// <summary>
    /// Mark x positions in simplexPicBox pixels, kept in increasing order between 5 and Width-5,
    /// with one entry per colour (detail).
    /// </summary>
    protected double[] marquesXCoord;
    /// <summary>
    /// Index of the mark being dragged, or -1 when none is held.
    /// </summary>
    protected int selectedMarque;
    protected int[] seuils;
    /// <summary>
    /// Set by drawBar: 1 when there are more than 80 marks, otherwise 2. It serves as pen width,
    /// click tolerance and minimum gap between marks.
    /// </summary>
    protected int minDim;

    public GradSimplexPrevForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      force = 0;
      compo=0;
      detail=5;
      selectedMarque=-1;
      marquesXCoord = new double[detail];
      seuils= new int[detail];
      // The bitmap must exist before setInitMarques, because drawBar draws straight into
      // simplexPicBox.Image.
      simplexPicBox.Image = new Bitmap(simplexPicBox.Width, simplexPicBox.Height);
      setInitMarques(5);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
        if (components != null) 
        {
          components.Dispose();
        }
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
      this.forceBar = new System.Windows.Forms.TrackBar();
      this.forceLbl = new System.Windows.Forms.Label();
      this.forceTBox = new System.Windows.Forms.TextBox();
      this.compoLbl = new System.Windows.Forms.Label();
      this.compoCombo = new System.Windows.Forms.ComboBox();
      this.simplexPicBox = new System.Windows.Forms.PictureBox();
      this.repLbl = new System.Windows.Forms.Label();
      this.detailUpDown = new System.Windows.Forms.NumericUpDown();
      this.detailBar = new System.Windows.Forms.TrackBar();
      this.detailLbl = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.forceBar)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.detailUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.detailBar)).BeginInit();
      this.SuspendLayout();
      // 
      // picBox
      // 
      this.picBox.Visible = true;
      // 
      // forceBar
      // 
      this.forceBar.Location = new System.Drawing.Point(160, 32);
      this.forceBar.Maximum = 200;
      this.forceBar.Name = "forceBar";
      this.forceBar.Size = new System.Drawing.Size(288, 45);
      this.forceBar.TabIndex = 2;
      this.forceBar.TickFrequency = 10;
      this.forceBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
      this.forceBar.Scroll += new System.EventHandler(this.forceBar_Scroll);
      // 
      // forceLbl
      // 
      this.forceLbl.Location = new System.Drawing.Point(160, 8);
      this.forceLbl.Name = "forceLbl";
      this.forceLbl.Size = new System.Drawing.Size(120, 24);
      this.forceLbl.TabIndex = 3;
      this.forceLbl.Text = "Force des variations";
      this.forceLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // forceTBox
      // 
      this.forceTBox.Location = new System.Drawing.Point(336, 8);
      this.forceTBox.Name = "forceTBox";
      this.forceTBox.ReadOnly = true;
      this.forceTBox.Size = new System.Drawing.Size(32, 23);
      this.forceTBox.TabIndex = 4;
      this.forceTBox.Text = "0";
      // 
      // compoLbl
      // 
      this.compoLbl.Location = new System.Drawing.Point(160, 184);
      this.compoLbl.Name = "compoLbl";
      this.compoLbl.Size = new System.Drawing.Size(112, 16);
      this.compoLbl.TabIndex = 5;
      this.compoLbl.Text = "Composante visée ";
      // 
      // compoCombo
      // 
      this.compoCombo.Items.AddRange(new object[] {
                                                    "Rouge",
                                                    "Verte",
                                                    "Bleue",
                                                    "Saturation",
                                                    "Brillance",
                                                    "Teinte",
                                                    "Intensité"});
      this.compoCombo.Location = new System.Drawing.Point(168, 200);
      this.compoCombo.Name = "compoCombo";
      this.compoCombo.TabIndex = 6;
      this.compoCombo.Text = "Rouge";
      this.compoCombo.SelectedIndexChanged += new System.EventHandler(this.compoCombo_SelectedIndexChanged);
      // 
      // simplexPicBox
      // 
      this.simplexPicBox.Location = new System.Drawing.Point(160, 160);
      this.simplexPicBox.Name = "simplexPicBox";
      this.simplexPicBox.Size = new System.Drawing.Size(288, 24);
      this.simplexPicBox.TabIndex = 17;
      this.simplexPicBox.TabStop = false;
      this.simplexPicBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.simplexPicBox_MouseUp);
      this.simplexPicBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.simplexPicBox_MouseMove);
      this.simplexPicBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.simplexPicBox_MouseDown);
      // 
      // repLbl
      // 
      this.repLbl.Location = new System.Drawing.Point(160, 144);
      this.repLbl.Name = "repLbl";
      this.repLbl.Size = new System.Drawing.Size(144, 16);
      this.repLbl.TabIndex = 16;
      this.repLbl.Text = "Répartition des seuils";
      // 
      // detailUpDown
      // 
      this.detailUpDown.Location = new System.Drawing.Point(328, 72);
      this.detailUpDown.Maximum = new System.Decimal(new int[] {
                                                                 255,
                                                                 0,
                                                                 0,
                                                                 0});
      this.detailUpDown.Minimum = new System.Decimal(new int[] {
                                                                 1,
                                                                 0,
                                                                 0,
                                                                 0});
      this.detailUpDown.Name = "detailUpDown";
      this.detailUpDown.ReadOnly = true;
      this.detailUpDown.Size = new System.Drawing.Size(48, 23);
      this.detailUpDown.TabIndex = 15;
      this.detailUpDown.Value = new System.Decimal(new int[] {
                                                               5,
                                                               0,
                                                               0,
                                                               0});
      this.detailUpDown.ValueChanged += new System.EventHandler(this.detailUpDown_ValueChanged);
      // 
      // detailBar
      // 
      this.detailBar.Location = new System.Drawing.Point(160, 96);
      this.detailBar.Maximum = 255;
      this.detailBar.Minimum = 1;
      this.detailBar.Name = "detailBar";
      this.detailBar.Size = new System.Drawing.Size(280, 45);
      this.detailBar.TabIndex = 14;
      this.detailBar.TickFrequency = 15;
      this.detailBar.Value = 5;
      this.detailBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.someBar_MouseUp);
      this.detailBar.Scroll += new System.EventHandler(this.detailBar_Scroll);
      // 
      // detailLbl
      // 
      this.detailLbl.Location = new System.Drawing.Point(160, 72);
      this.detailLbl.Name = "detailLbl";
      this.detailLbl.Size = new System.Drawing.Size(136, 24);
      this.detailLbl.TabIndex = 13;
      this.detailLbl.Text = "Normbre de couleur(s)";
      this.detailLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // GradSimplexPrevForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
      this.ClientSize = new System.Drawing.Size(466, 232);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.simplexPicBox,
                                                                  this.repLbl,
                                                                  this.detailUpDown,
                                                                  this.detailBar,
                                                                  this.detailLbl,
                                                                  this.picBox,
                                                                  this.compoCombo,
                                                                  this.compoLbl,
                                                                  this.forceTBox,
                                                                  this.forceLbl,
                                                                  this.forceBar});
      this.Name = "GradSimplexPrevForm";
      this.Text = "GradSimplexPrevForm";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.GradSimplexPrevForm_Closing);
      this.Load += new System.EventHandler(this.GradSimplexPrevForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.forceBar)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.detailUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.detailBar)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    protected void launchFilter()
    {
      Cursor.Current = Cursors.WaitCursor;
      // The current settings are passed to the filter, which is kept in this.filtre. The filtered
      // result is stored in courante.
      FiltreGradSimplex filtreSimpl=new FiltreGradSimplex(detail, compo, force, seuils, true);
      this.filtre=filtreSimpl;
      this.courante = doFilter(filtreSimpl, imageColors, originale.Width, originale.Height, false);
      this.showImage(courante);
      // With a selection active, the parent gets the image with the selection drawn over it.
      if(GfxMainForm.SelectionOn) 
				this.parent.showImage(this.drawSelection(this.courante));
      else
				this.parent.showImage(this.courante);
      Cursor.Current= Cursors.Default;
    }

    private void forceBar_Scroll(object sender, System.EventArgs e)
    {
      // Moving this bar only updates the text box; the filter runs when the mouse is released, in
      // someBar_MouseUp.
      force=forceBar.Value;
      forceTBox.Text=""+force;
    }

    private void compoCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      compo=compoCombo.SelectedIndex;
      launchFilter();
    }

    private void detailBar_Scroll(object sender, System.EventArgs e)
    {
      detail=detailBar.Value;
      // Setting the up-down value can raise detailUpDown_ValueChanged, which mirrors this handler
      // and resets the marks again.
      detailUpDown.Value=detail;
      setInitMarques(detail);
      
      // With one colour or more than 85, marks cannot be dragged and keep the evenly spaced
      // positions set by setInitMarques.
      if(detail==1||detail>85)
      {
	simplexPicBox.Enabled=false;
      }
      else
      {
	simplexPicBox.Enabled=true;
      }
    }
    
    /// <summary>
    /// Shared MouseUp handler for both track bars, so a new strength or colour count is applied
    /// only once the user lets go.
    /// </summary>
    protected void someBar_MouseUp(object sender, 
      System.Windows.Forms.MouseEventArgs e)
    {
      int i=0;
      selectedMarque=-1;
      seuils=new int[detail];

      for(i=0;i<detail;i++)
      {
        // Maps the inner bar span linearly to 0..255: x = 5 gives 0, and x = Width-5 gives 255
        // (283 with a 288-pixel box).
        seuils[i]=(int)((marquesXCoord[i]-5)*255/(simplexPicBox.Width-10));
      }
      launchFilter();
    }

    private void detailUpDown_ValueChanged(object sender, System.EventArgs e)
    {
      detail=(int)detailUpDown.Value;
      detailBar.Value=detail;
      setInitMarques(detail);
      simplexPicBox.Enabled = detail != 1 && detail <= 85;
    }

    private void GradSimplexPrevForm_Load(object sender, System.EventArgs e)
    {
    
    }

    private void GradSimplexPrevForm_Closing(object sender, 
      System.ComponentModel.CancelEventArgs e)
    {
    
    }

    /// <summary>
    /// Evénements sur la barre de choix du simplex : quelle marque du simplex l'utilisateur a cliqué,
    /// traitement "on MouseDown"
    /// </summary>
    private void simplexPicBox_MouseDown(object sender, 
      System.Windows.Forms.MouseEventArgs e)
    {
      int i=0; 
      for(i=0;i<detail;i++)
      {
	// A click within minDim pixels of a mark selects it. The lowest-index match wins, and a miss
	// leaves selectedMarque at -1.
	if( e.X<= marquesXCoord[i]+minDim
	    && e.X>= marquesXCoord[i]-minDim)
	{
          selectedMarque=i;
	  return;
	}
      }
    }
    
    /// <summary>
    /// Évènement sur la barre du simplex, déplacement de la souris avec le bouton appuyé, traitement "on MouseMove
    /// </summary>
    private void simplexPicBox_MouseMove(object sender, 
      System.Windows.Forms.MouseEventArgs e)
    {
      double[] newPos;
      int i=0;
	
      // On vérifie que le bouton de la souris est appuyé et qu'une marque est sélectionné :
      if(e.Button==MouseButtons.Left && selectedMarque != -1)
      {
        newPos=new double[detail];

	//Cas des bords, on souhaite pas que la marque bouge plus
	if(selectedMarque==0)
	{
	  if(e.X<marquesXCoord[selectedMarque+1]-minDim
	    && e.X>=5)
	  {
	    marquesXCoord[selectedMarque]=e.X;
	  }
	}
	else if(selectedMarque==detail-1)
	{
	  if(e.X>marquesXCoord[selectedMarque-1]+minDim
	    &&e.X<=(simplexPicBox.Width-5))
	  {
	    marquesXCoord[selectedMarque]=e.X;
	  }
	}
	else
	{
	  if(e.X<marquesXCoord[selectedMarque+1]-minDim
	    && e.X>marquesXCoord[selectedMarque-1]+minDim)
	  {
	    marquesXCoord[selectedMarque]=e.X;
	  }
	}
	
	for(i=0;i<detail;i++)
	{
	  newPos[i]=marquesXCoord[i];
	}	
	// Redraws during the drag. Thresholds are not recomputed until MouseUp.
	drawBar(newPos, detail);
      }
    }

    /// <summary>
    /// Évènement sur la barre du simplex, relâchement du bouton de la souris, traitement "on MouseUp"
    /// </summary>
    private void simplexPicBox_MouseUp(object sender, 
      System.Windows.Forms.MouseEventArgs e)
    {
      int i=0;
      selectedMarque=-1;
      seuils=new int[detail];

      for(i=0;i<detail;i++)
      {
	// normalisation des coordonnées
        seuils[i]=(int)((marquesXCoord[i]-5)*255/(simplexPicBox.Width-10));
      }
      launchFilter();
    }

    /// <summary>
    /// Mise en place des marques du simplexe d'une façon équidistante dans la PictureBox
    /// </summary>
    /// <param name="nbM">Nombre de marque à mettre en place</param>
    public void setInitMarques(int nbM)
    {
      // Spaces nbM marks evenly, leaving nbM+1 equal gaps. With a 288-pixel box and nbM = 5: span
      // 278, step 278/6 ≈ 46.33. That gives marks at 51.33, 97.67, 144, 190.33 and 236.67, and the
      // middle one yields seuils (144-5)*255/278 = 127.5, truncated to 127.
      double[] marquesNewXCoord= new double[nbM];
      int i=0;
      int largeurBarre=simplexPicBox.Width-10;
      double pasInitial=5;
      // Parcours des marques à ajouter
      marquesXCoord=new double[nbM];
      // Both arrays are replaced, so their lengths always match the new mark count before any
      // mouse handler indexes them.
      seuils=new int[nbM];
      for(i=0;i<nbM;i++)
      {
	marquesNewXCoord[i]=pasInitial+(double)largeurBarre/(nbM+1);
	marquesXCoord[i]=marquesNewXCoord[i];
	seuils[i]=(int)((marquesXCoord[i]-5)*255/(simplexPicBox.Width-10));
	pasInitial+=(double)largeurBarre/(nbM+1);
      }

      // Appel à la fonction de dessin pour mettre à jour la barre.
      drawBar(marquesNewXCoord, nbM);
    }

    /// <summary>
    /// Création graphique et affectation de la nouvelle barre à la PictureBox
    /// </summary>
    /// <param name="distances">Positions des marques</param>
    /// <param name="nbM">Nombre de marques</param>
    protected void drawBar(double[] distances, int nbM)
    {
      int largeurBarre=simplexPicBox.Width;
      int i=0;

      // Draws in place on the existing bitmap: white background, a horizontal line at mid-height,
      // and one full-height vertical line per mark.
      Graphics g = Graphics.FromImage(simplexPicBox.Image);
      
      //Dessin d'une simple barre noire trés fine pour représenter la barre simpliciale
      
      if(nbM>80)
      {
	minDim=1;
      }
      else
      {
	minDim=2;
      }
      Pen blackPen= new Pen(System.Drawing.Color.Black, minDim);


      g.Clear(Color.White);
      g.DrawLine(blackPen, 5, simplexPicBox.Height/2,largeurBarre-5, simplexPicBox.Height/2);
      
      for(i=0;i<nbM;i++)
      {
	g.DrawLine(blackPen, (int)distances[i], 0, (int)distances[i], simplexPicBox.Height);
      }
      
      // The picture box is not told about changes made to its Image, so it must be invalidated to
      // repaint.
      simplexPicBox.Invalidate();
      blackPen.Dispose();
      g.Dispose();
    }
  }
}
