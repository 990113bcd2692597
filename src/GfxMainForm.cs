/*
 * Main MDI window of an image-filter program: it builds the menu bar, opens a picture into an
 * image child window and, for each filter menu item, opens a preview form through initPreview.
 * Three bitmaps hold the editing state: imageCourante is the committed picture, lastImage the one
 * before it, and imageAffichee the one on screen, which saving, histograms and the map work from.
 * setImageCourante commits a result and moves the old picture into lastImage, and undo and redo
 * swap those two back and forth. Static fields expose the form instance, the install directory, a
 * per-pixel intensity map and the current selection. Menus that act on the image stay disabled
 * until a file has been opened.
 */
namespace Gfx2
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using System.Resources;
	using Microsoft.Win32;
	using QuartzTypeLib;

	public partial class GfxMainForm : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Sound codes read by PlayASound; GFX_ERREUR, GFX_INFO and any value not listed in its
		/// switch all play the error sound.
		/// </summary>
		public const int 		GFX_LANCEMENT = 0,
								GFX_OUVRIR = 1,
								GFX_SAUVER = 2,
								GFX_QUITTER = 3,
								GFX_ERREUR = 5,
								GFX_APPLIQUER = 4,
								GFX_INFO = 6 ;
		/// <summary>
		/// SetMenuImage pairs menu items with keys into menuIcons; the two are linked at the end of
		/// InitializeComponent.
		/// </summary>
		protected Chris.Beckett.MenuImageLib.MenuImage menuImages ; 
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem editionItem;

		private System.Windows.Forms.MenuItem ouvrirItem;
		private System.Windows.Forms.MenuItem saveItem;
		private System.Windows.Forms.MenuItem saveNameItem;
		private System.Windows.Forms.MenuItem actionItem;

		private System.Windows.Forms.MenuItem quitItem;
		private System.Windows.Forms.MenuItem tubicItem;
		private System.Windows.Forms.MenuItem brushItem;


		private System.Windows.Forms.MenuItem effetsItem;
		private System.Windows.Forms.MenuItem fluideItem;
		private System.Windows.Forms.MenuItem deformationsItem;
		private System.Windows.Forms.MenuItem linerItem;
		private System.Windows.Forms.MenuItem customItem;
		private System.Windows.Forms.MenuItem CouleuriZeurItem;
		private System.Windows.Forms.MenuItem PoileurItem;
		private System.Windows.Forms.MenuItem chromeItem;
		private System.Windows.Forms.MenuItem vaguelettesItem;
		private System.Windows.Forms.MenuItem splinerItem;
		private System.Windows.Forms.MenuItem splitItem;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem undoItem;
		private System.Windows.Forms.MenuItem redoItem;
		private System.Windows.Forms.MenuItem historiqueItem;
		private System.Windows.Forms.MenuItem zoomPlusItem;
		private System.Windows.Forms.MenuItem zoomMoinsItem;
		private System.Windows.Forms.MenuItem resizeItem;
		private System.Windows.Forms.MenuItem palierItem;
		private System.Windows.Forms.MenuItem ratioItem;
		private System.Windows.Forms.MenuItem flouItem;
		private System.Windows.Forms.MenuItem NetBItem;
		private System.Windows.Forms.MenuItem skeletonItem;
		private System.Windows.Forms.MenuItem contourItem;
		private System.Windows.Forms.MenuItem impressionistItem;
		private System.Windows.Forms.MenuItem esquisseItem;
		private System.Windows.Forms.MenuItem analyseItem;
		private System.Windows.Forms.MenuItem carteItem;
		private System.Windows.Forms.MenuItem loupeItem;
		private System.Windows.Forms.MenuItem simplexItem;
		private System.Windows.Forms.MenuItem multiLayerItem;
		private System.Windows.Forms.MenuItem limitationItem;
		private System.Windows.Forms.MenuItem conceptItem;
		private System.Windows.Forms.MenuItem aProposItem;
		private System.Windows.Forms.MenuItem fishEyeItem;
		private System.Windows.Forms.MenuItem minMaxItem;
		private System.Windows.Forms.MenuItem pincementItem;
		private System.Windows.Forms.MenuItem histoItem;
		private System.Windows.Forms.MenuItem patchWorkItem;
		private System.Windows.Forms.MenuItem textureItem;
		private System.Windows.Forms.MenuItem crazyTVItem;
		private System.Windows.Forms.MenuItem fenetresItem;
		private System.Windows.Forms.MenuItem outilsItem;
		private System.ComponentModel.IContainer components;



		/// <summary>
		/// Install directory read from the registry in GfxMainForm_Load, with its last character
		/// removed; PlayASound builds sound paths from it.
		/// </summary>
		public static string currentDirectory ; 
		/// <summary>
		/// Set in Main before Application.Run, so the running window can be reached through this
		/// static field.
		/// </summary>
		public static GfxMainForm mainForm ; 
		protected System.Windows.Forms.ImageList menuIcons;

		/// <summary>
		/// Committed picture; every filter preview, undo step and resize starts from it.
		/// </summary>
		protected Bitmap imageCourante;
		/// <summary>
		/// The picture committed just before imageCourante; undo and redo exchange it with
		/// imageCourante.
		/// </summary>
		protected Bitmap lastImage ; 
		/// <summary>
		/// Picture currently shown; it can differ from imageCourante after showImage, and saving,
		/// histograms and the map use it.
		/// </summary>
		protected Bitmap imageAffichee ;
		public int imageWidth ; 
		public int imageHeight ; 
		/// <summary>
		/// One luminance value per pixel in row-major order, rebuilt each time a file is opened.
		/// </summary>
		protected static int[] intensityMap ; 
		/// <summary>
		/// True once setSelection has stored a finished selection; initPreview and the Closing
		/// handler branch on it.
		/// </summary>
		public static bool SelectionOn = false;
		protected static Bitmap SelectionBitmap ; 
		public static Color[] SelectionColors ;
		public static Point SelectionLocation ; 

		protected GfxPreviewForm preview ; 
		protected GfxProgressDBoxForm progDialog ;
		protected GfxImageForm mainImage ; 
		protected bool mainImageCreated ; 

		protected GfxHistoriqueDBoxForm historiqueDialog;

		protected GfxAnalyseForm analyse ; 
		protected GfxLoupeForm loupe;
		protected bool loupeEnable;
		public GfxSelectionToolsForm outils ; 

		private System.Windows.Forms.MenuItem gradientItem;
		private System.Windows.Forms.MenuItem adaptateurItem;
		private System.Windows.Forms.MenuItem stylisationItem;
		private System.Windows.Forms.MenuItem fractaLinerItem;
		private System.Windows.Forms.MenuItem contrasteItem;
		private System.Windows.Forms.MenuItem toucheItem;
		private System.Windows.Forms.MenuItem gradLinerItem;
		private System.Windows.Forms.MenuItem gradMapItem;
		private System.Windows.Forms.MenuItem gradSimplexItem;
		private System.Windows.Forms.MenuItem DegradeItem;
		private System.Windows.Forms.MenuItem autresItem;
		private System.Windows.Forms.MenuItem sharpItem;
		private System.Windows.Forms.MenuItem AdoucisseurItem;



		
		/// <summary>
		/// Flattens the bitmap row by row: index i is pixel (i % width, i / width). For example,
		/// with a width of 4, index 6 is pixel (2, 1). The result holds width × height entries, so
		/// an image with a zero dimension gives an empty array.
		/// </summary>
		public static Color[] bitmapToColTab(Bitmap bmp) {
			int i=0;
			int x = bmp.Width;
			int y = bmp.Height;
			Color[] colT = new Color[x*y];
			for (;i<x*y;i++){
				colT[i]=bmp.GetPixel(i%x, i/x);
			}
			return colT;
		}
		
		/// <summary>
		/// Forces a full garbage collection; it is called before each new preview, loupe, histogram
		/// or map window opens, because each of these works on whole bitmaps.
		/// </summary>
		public static void reCollectMemory(){
			GC.Collect();
		}
		
		public static int[] getIntensityMap() {
			return GfxMainForm.intensityMap;
		}
		

		/// <summary>
		/// The history and progress dialogs are created once here as MDI children and are reused
		/// afterwards. setMainImageCreated(false) disables every menu that needs an image until a
		/// file is opened.
		/// </summary>
		public GfxMainForm()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Form
			//
			InitializeComponent();
			loupeEnable = false ; 
			this.setMainImageCreated(false);
			
			historiqueDialog = new GfxHistoriqueDBoxForm ();
			historiqueDialog.MdiParent = this ; 
			historiqueDialog.TopMost = false ; 
			tubicItem.Enabled = true ; 
			esquisseItem.Enabled = false ; 
			
			
			progDialog = new GfxProgressDBoxForm();
			progDialog.MdiParent = this ; 
			historiqueDialog.TopMost = false ; 
	 
		}

		/// <summary>
		/// Redimensionne l'image
		/// </summary>
		public void reDimImage (Size newSize){
			// new Bitmap(image, size) scales the whole picture to newSize. Going through
			// setImageCourante keeps the old size in lastImage, so the resize can be undone like
			// any filter.
			Bitmap newImage = new Bitmap(imageCourante, newSize);
			setImageCourante(newImage);
			mainImage.setImage(newImage);
		}
		
		/// <summary>
		/// Affiche un rectangle de selection si la selection est activee (terminee)
		/// </summary>
		public void setSelection(Bitmap selection, Color[] cSel, Point location)
		{
			// Stored in static fields, so the selection stays shared by every form until it is
			// replaced.
			SelectionBitmap = selection ; 
			SelectionLocation = location ; 
			SelectionColors = cSel ; 
			SelectionOn = true ; 
		}

		public void reDrawSelection () {
			mainImage.reDrawSelection();
			
		}
		
		/// <summary>
		/// Protection en cas de destruction inattendue de l'outil de selection
		/// </summary> 
		public void outilsKilled () {
			// Clears the reference first, so that outilsItem_Click afterwards creates a new tool
			// window instead of trying to dispose the old one.
			outils  = null ;
			this.initSelection();
		}


		/// <summary>
		/// Recupère une copie de l'image courante (affichée)pour agir sur la selection
		/// </summary> 
		public Bitmap getCouranteCopy()
		{
			return mainImage.getCouranteCopy();
		}
		
		
		/// <summary>
		/// Definition de la couleur de l'adaptateur 
		/// </summary> 
		public void setAdaptateurColor (Color c, bool launch, int which) {
		// The cast only succeeds while the open preview is an AdaptateurPrevForm; with any other
		// preview, or none, the exception is swallowed and the color is ignored.
		try {
		AdaptateurPrevForm aprevFrm = (AdaptateurPrevForm) preview ;
		aprevFrm.setColor(c, launch, which);
		}
		catch(Exception)
		{} 
		}
		
		/// <summary>
		/// Tue tout ce qui existe sur la zone image quand on ouvre une nouvelle image...
		/// </summary> 
		public void cleanUp ()
		{ mainImage.cleanUp ();}


		/// <summary>
		/// En fonction de la présence de l'image ou non, on autorise ou non certains menus
		/// </summary>
		public void setMainImageCreated (bool b)
		{
		  // Either way undo and redo end up disabled, so a newly opened image starts with no undo
		  // step offered.
		  mainImageCreated = b ;
		  if (b) {
			this.actionItem.Enabled = true ; 
			this.effetsItem.Enabled = true ; 
			this.analyseItem.Enabled = true ; 
			this.deformationsItem.Enabled = true ; 
			this.saveItem.Enabled = true ; 
			this.saveNameItem.Enabled = true ;
			this.stylisationItem.Enabled = true ;
			this.outilsItem.Enabled = true ;
			this.undoItem.Enabled = false ;
			this.redoItem.Enabled = false ;
			
			
			
		  }
		  else
		  {
			this.actionItem.Enabled = false ; 
			this.effetsItem.Enabled = false ; 
			this.analyseItem.Enabled = false ; 
			this.deformationsItem.Enabled = false ; 
			this.saveItem.Enabled = false ; 
			this.saveNameItem.Enabled = false ;
			this.stylisationItem.Enabled = false ;
			this.outilsItem.Enabled = false ;
			this.undoItem.Enabled = false ;
			this.redoItem.Enabled = false ;
		  }
		}

		/// <summary>
		/// Initialise les preview forms
		/// </summary>
		protected void initPreview(GfxPreviewForm prev, String name)
		{
		  // The new preview replaces the field, so getPreview and setAdaptateurColor only ever
		  // reach the most recently opened filter.
		  reCollectMemory();
		  preview = prev ;
		  preview.Text = "Gfx - filtre " + name ; 
		  preview.TopMost = true ; 
		  preview.Parent = this ; 
		  
		  // The selection bitmap is previewed only when a selection tool is active (CurrentTool is
		  // not -1) and a selection has been finished; every other case previews the whole
		  // displayed image.
		  if (GfxSelectionToolsForm.CurrentTool != -1){
		  	if  (SelectionOn)
			   	preview.setImage(SelectionBitmap);
		  	else
	    		 preview.setImage(imageAffichee);
		  } else {
	     	preview.setImage(imageAffichee);
	      } 
	      
		  preview.Show();
		}
			
		protected void gfxMainForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
		// Shows the type name of the dragged data, then whether it offers a bitmap; the data
		// itself is not loaded.
		System.Windows.Forms.MessageBox.Show(e.Data.GetType().Name);
        if(e.Data.GetDataPresent(DataFormats.Bitmap))
           {
           System.Windows.Forms.MessageBox.Show("drag and drop ok");
              } else 
              System.Windows.Forms.MessageBox.Show("drag and drop non ok");
		}
		
		public GfxPreviewForm getPreview (){
			return preview ; 
		}
		
		public void updateHistorique(FilterParams fp){
			mainImage.addHistorique(fp);
		}
		
		public GfxHistoriqueDBoxForm getHistoriqueDBox() {
			return historiqueDialog;
		}

		/// <summary>
		/// libere tout quand on referme ...
		/// </summary>
		public void filterKill()
		{
		  // Puts the committed picture back in the image window and makes it the displayed image
		  // again, which drops any result a preview had shown.
		  mainImage.setImage(imageCourante);
		  imageAffichee = imageCourante ; 
		  mainImage.Show();
		}

		public void setImageCourante(Image im) {                          
				// On the very first commit there is no earlier picture, so lastImage is left as it
				// is.
				if (imageCourante != null){
					lastImage = imageCourante ; 
				}
				imageCourante = (Bitmap) im ;
				imageAffichee = imageCourante ; 
				imageWidth = imageCourante.Width ; 
				imageHeight = imageCourante.Height ; 
				                             
				// A new commit enables undo and disables redo.
				this.allowUndo(true);
				GC.Collect ();
		}
		
		public void showImage(Image im) {
				// Displays a picture without committing it: imageCourante and lastImage are
				// unchanged, so filterKill or another commit can still replace it.
				mainImage.setImage(im);
				imageAffichee = (Bitmap) im;
				mainImage.Show();
		}

		public GfxImageForm getMainImage()
		{ return mainImage ; }

		public void allowUndo(bool b) {
			// Undo and redo are always set to opposite states, so only one of them is offered at a
			// time.
			undoItem.Enabled = b ;
			redoItem.Enabled = !b;		
		}
		
		/// <summary>
		/// Mise a jour de la loupe
		/// </summary>
		public void updateLoupe(int x, int y, Color[] col){
			// The loupe field is only set once loupeItem_Click has run, and this flag turns true
			// only there, so updates arriving before that are dropped.
			if (loupeEnable) {
				loupe.updateCoords(x,y);
				loupe.updateMatrix(col);
			}
		}


		/// <summary>
		/// jouer un son 
		/// </summary>
		public static void PlayASound (int son) {
		  // Sound files are expected in a "sons" folder under currentDirectory; the switch only
		  // picks the file name.
		  string path = currentDirectory + "sons\\";
		  csSound sound = new csSound() ; 
		  switch (son){
		  	case GFX_LANCEMENT : 
		  			path += "lancement.mp3";
		  			break;
		  	case  GFX_OUVRIR : 
		  			path += "ouvrir.mp3";
		  			break;	
					case GFX_QUITTER : 
			  			path += "quitter.mp3";
			  			break;
					case GFX_APPLIQUER : 
			  			path += "appliquer.mp3";
			  			break;	
					case GFX_SAUVER : 
			  			path += "sauver.mp3";
			  			break;
					default : 
			  			path += "erreur.mp3";
			  			break;
		  	
		  }
		  // The previous sound is stopped before the new one starts; any playback error is
		  // swallowed, so a missing file stays silent.
		  try{
		  	sound.StopMp3Thread ();
		  	sound.PlayMp3InThread (path);
		  }catch(Exception){
		  }
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base class then
			// finishes disposing the form.
			if( disposing )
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
	/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
	/// le contenu de cette méthode avec l'éditeur de code.
	/// </summary>
	private void InitializeComponent()
	{
  this.components = new System.ComponentModel.Container ();
  System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (GfxMainForm));
  this.mainMenu1 = new System.Windows.Forms.MainMenu ();
  this.editionItem = new System.Windows.Forms.MenuItem ();
  this.menuItem24 = new System.Windows.Forms.MenuItem ();
  this.ouvrirItem = new System.Windows.Forms.MenuItem ();
  this.saveItem = new System.Windows.Forms.MenuItem ();
  this.saveNameItem = new System.Windows.Forms.MenuItem ();
  this.menuItem22 = new System.Windows.Forms.MenuItem ();
  this.quitItem = new System.Windows.Forms.MenuItem ();
  this.effetsItem = new System.Windows.Forms.MenuItem ();
  this.menuItem5 = new System.Windows.Forms.MenuItem ();
  this.flouItem = new System.Windows.Forms.MenuItem ();
  this.sharpItem = new System.Windows.Forms.MenuItem ();
  this.contourItem = new System.Windows.Forms.MenuItem ();
  this.textureItem = new System.Windows.Forms.MenuItem ();
  this.AdoucisseurItem = new System.Windows.Forms.MenuItem ();
  this.menuItem10 = new System.Windows.Forms.MenuItem ();
  this.NetBItem = new System.Windows.Forms.MenuItem ();
  this.contrasteItem = new System.Windows.Forms.MenuItem ();
  this.simplexItem = new System.Windows.Forms.MenuItem ();
  this.CouleuriZeurItem = new System.Windows.Forms.MenuItem ();
  this.ratioItem = new System.Windows.Forms.MenuItem ();
  this.palierItem = new System.Windows.Forms.MenuItem ();
  this.adaptateurItem = new System.Windows.Forms.MenuItem ();
  this.DegradeItem = new System.Windows.Forms.MenuItem ();
  this.menuItem14 = new System.Windows.Forms.MenuItem ();
  this.impressionistItem = new System.Windows.Forms.MenuItem ();
  this.splitItem = new System.Windows.Forms.MenuItem ();
  this.gradSimplexItem = new System.Windows.Forms.MenuItem ();
  this.limitationItem = new System.Windows.Forms.MenuItem ();
  this.splinerItem = new System.Windows.Forms.MenuItem ();
  this.multiLayerItem = new System.Windows.Forms.MenuItem ();
  this.esquisseItem = new System.Windows.Forms.MenuItem ();
  this.autresItem = new System.Windows.Forms.MenuItem ();
  this.crazyTVItem = new System.Windows.Forms.MenuItem ();
  this.skeletonItem = new System.Windows.Forms.MenuItem ();
  this.toucheItem = new System.Windows.Forms.MenuItem ();
  this.tubicItem = new System.Windows.Forms.MenuItem ();
  this.patchWorkItem = new System.Windows.Forms.MenuItem ();
  this.minMaxItem = new System.Windows.Forms.MenuItem ();
  this.PoileurItem = new System.Windows.Forms.MenuItem ();
  this.chromeItem = new System.Windows.Forms.MenuItem ();
  this.gradMapItem = new System.Windows.Forms.MenuItem ();
  this.brushItem = new System.Windows.Forms.MenuItem ();
  this.conceptItem = new System.Windows.Forms.MenuItem ();
  this.customItem = new System.Windows.Forms.MenuItem ();
  this.deformationsItem = new System.Windows.Forms.MenuItem ();
  this.fluideItem = new System.Windows.Forms.MenuItem ();
  this.fishEyeItem = new System.Windows.Forms.MenuItem ();
  this.pincementItem = new System.Windows.Forms.MenuItem ();
  this.gradientItem = new System.Windows.Forms.MenuItem ();
  this.vaguelettesItem = new System.Windows.Forms.MenuItem ();
  this.stylisationItem = new System.Windows.Forms.MenuItem ();
  this.linerItem = new System.Windows.Forms.MenuItem ();
  this.fractaLinerItem = new System.Windows.Forms.MenuItem ();
  this.gradLinerItem = new System.Windows.Forms.MenuItem ();
  this.actionItem = new System.Windows.Forms.MenuItem ();
  this.undoItem = new System.Windows.Forms.MenuItem ();
  this.redoItem = new System.Windows.Forms.MenuItem ();
  this.menuItem21 = new System.Windows.Forms.MenuItem ();
  this.historiqueItem = new System.Windows.Forms.MenuItem ();
  this.menuItem1 = new System.Windows.Forms.MenuItem ();
  this.zoomPlusItem = new System.Windows.Forms.MenuItem ();
  this.zoomMoinsItem = new System.Windows.Forms.MenuItem ();
  this.menuItem4 = new System.Windows.Forms.MenuItem ();
  this.resizeItem = new System.Windows.Forms.MenuItem ();
  this.analyseItem = new System.Windows.Forms.MenuItem ();
  this.carteItem = new System.Windows.Forms.MenuItem ();
  this.loupeItem = new System.Windows.Forms.MenuItem ();
  this.histoItem = new System.Windows.Forms.MenuItem ();
  this.fenetresItem = new System.Windows.Forms.MenuItem ();
  this.outilsItem = new System.Windows.Forms.MenuItem ();
  this.aProposItem = new System.Windows.Forms.MenuItem ();
  this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog ();
  this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog ();
  this.menuIcons = new System.Windows.Forms.ImageList (this.components);
  this.menuImages = new Chris.Beckett.MenuImageLib.MenuImage (this.components);
  
  this.mainMenu1.MenuItems.AddRange(
    new System.Windows.Forms.MenuItem[] {
    this.editionItem, 
    this.effetsItem, 
    this.deformationsItem, 
    this.stylisationItem, 
    this.actionItem, 
    this.analyseItem, 
    this.fenetresItem, 
    this.aProposItem}) ; 
	this.editionItem.Index = 0;
	
	this.editionItem.MenuItems.AddRange(
	  new System.Windows.Forms.MenuItem[] {
    this.menuItem24, 
    this.ouvrirItem, 
    this.saveItem, 
    this.saveNameItem, 
    this.menuItem22, 
    this.quitItem});
    
	this.editionItem.Text = "Edition";
	this.menuItem24.Enabled = false ;
	this.menuItem24.Index = 0;
	this.menuImages.SetMenuImage (this.menuItem24, null);
	this.menuItem24.OwnerDraw = true;
	this.menuItem24.Text = "";
	this.ouvrirItem.Index = 1;
	this.menuImages.SetMenuImage (this.ouvrirItem, null);
	this.ouvrirItem.OwnerDraw = true;
	this.ouvrirItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
	this.ouvrirItem.Text = "Ouvrir";
	this.ouvrirItem.Click += new System.EventHandler (this.ouvrirItem_Click);
	this.saveItem.Enabled = false;
	this.saveItem.Index = 2;
	this.menuImages.SetMenuImage (this.saveItem, "0");
	this.saveItem.OwnerDraw = true;
	this.saveItem.Text = "Enregistrer";
	this.saveNameItem.Index = 3;
	this.menuImages.SetMenuImage (this.saveNameItem, "2");
	this.saveNameItem.OwnerDraw = true;
	this.saveNameItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
	this.saveNameItem.Text = "Enregistrer sous";
	this.saveNameItem.Click += new System.EventHandler (this.saveNameItem_Click);
	this.menuItem22.Index = 4;
	this.menuImages.SetMenuImage (this.menuItem22, null);
	this.menuItem22.OwnerDraw = true;
	this.menuItem22.Text = "-";
	this.quitItem.Index = 5;
	this.menuImages.SetMenuImage (this.quitItem, null);
	this.quitItem.OwnerDraw = true;
	this.quitItem.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
	this.quitItem.Text = "Quitter Gfx";
	this.quitItem.Click += new System.EventHandler (this.quitItem_Click);
	this.effetsItem.Index = 1;
	this.effetsItem.MenuItems.AddRange(
	  new System.Windows.Forms.MenuItem[] {
    this.menuItem5, 
    this.menuItem10, 
    this.menuItem14, 
    this.autresItem, 
    this.customItem});
	this.effetsItem.Text = "Effets";
	this.menuItem5.Index = 0;
	this.menuImages.SetMenuImage (this.menuItem5, null);
	this.menuItem5.MenuItems.AddRange(
	  new System.Windows.Forms.MenuItem[] {
    this.flouItem, 
    this.sharpItem, 
    this.contourItem, 
    this.textureItem, 
    this.AdoucisseurItem});
    
	this.menuItem5.OwnerDraw = true;
	this.menuItem5.Text = "Classiques";
	this.flouItem.Index = 0;
	this.menuImages.SetMenuImage (this.flouItem, null);
	this.flouItem.OwnerDraw = true;
	this.flouItem.Text = "Flou";
	this.flouItem.Click += new System.EventHandler (this.flouItem_Click);
	this.sharpItem.Index = 1;
	this.menuImages. SetMenuImage (this.sharpItem, null);
	this.sharpItem.OwnerDraw = true;
	this.sharpItem.Text = "Accentuation";
	this.sharpItem.Click += new System.EventHandler (this.sharpItem_Click);
	this.contourItem.Index = 2;
	this.menuImages.SetMenuImage (this.contourItem, null);
	this.contourItem.OwnerDraw = true;
	this.contourItem.Text = "Contours";
	this.contourItem.Click += new System.EventHandler (this.contourItem_Click);
	this.textureItem.Index = 3;
	this.menuImages.SetMenuImage (this.textureItem, null);
	this.textureItem.OwnerDraw = true;
	this.textureItem.Text = "Texture";
	this.textureItem.Click += new System.EventHandler (this.textureItem_Click);
	this.AdoucisseurItem.Enabled = false;
	this.AdoucisseurItem.Index = 4;
	this.menuImages.SetMenuImage (this.AdoucisseurItem, null);
	this.AdoucisseurItem.OwnerDraw = true;
	this.AdoucisseurItem.Text = "Adoucisseur";
	this.AdoucisseurItem.Click += new System.EventHandler (this.AdoucisseurItem_Click);
	this.menuItem10.Index = 1;
	this.menuImages.SetMenuImage (this.menuItem10, null);
	this.menuItem10.MenuItems.AddRange(
	new System.Windows.Forms.MenuItem[] {
    this.NetBItem, 
    this.contrasteItem, 
    this.simplexItem, 
    this.CouleuriZeurItem, 
    this.ratioItem, 
    this.palierItem, 
    this.adaptateurItem, 
    this.DegradeItem});
    
	this.menuItem10.OwnerDraw = true;
	this.menuItem10.Text = "Couleurs";
	this.NetBItem.Index = 0;
	this.menuImages.SetMenuImage (this.NetBItem, null);
	this.NetBItem.OwnerDraw = true;
	this.NetBItem.Text = "Noir et blanc";
	this.NetBItem.Click += new System.EventHandler (this.NetBItem_Click);
	this.contrasteItem.Index = 1;
	this.menuImages.SetMenuImage (this.contrasteItem, null);
	this.contrasteItem.OwnerDraw = true;
	this.contrasteItem.Text = "Contraste";
	this.contrasteItem.Click += new System.EventHandler (this.contrasteItem_Click);
	this.simplexItem.Index = 2;
	this.menuImages.SetMenuImage (this.simplexItem, null);
	this.simplexItem.OwnerDraw = true;
	this.simplexItem.Text = "Réduction palette";
	this.simplexItem.Click += new System.EventHandler (this.simplexItem_Click);
	this.CouleuriZeurItem.Index = 3;
	this.menuImages.SetMenuImage (this.CouleuriZeurItem, null);
	this.CouleuriZeurItem.OwnerDraw = true;
	this.CouleuriZeurItem.Text = "Coloration";
	this.CouleuriZeurItem.Click += new System.EventHandler (this.couleuriZeurItem_Click);
	this.ratioItem.Index = 4;
	this.menuImages.SetMenuImage (this.ratioItem, null);
	this.ratioItem.OwnerDraw = true;
	this.ratioItem.Text = "Réglage RGB";
	this.ratioItem.Click += new System.EventHandler (this.ratioItem_Click);
	this.palierItem.Index = 5;
	this.menuImages.SetMenuImage (this.palierItem, null);
	this.palierItem.OwnerDraw = true;
	this.palierItem.Text = "Palier";
	this.palierItem.Click += new System.EventHandler (this.palierItem_Click);
	this.adaptateurItem.Index = 6;
	this.menuImages.SetMenuImage (this.adaptateurItem, null);
	this.adaptateurItem.OwnerDraw = true;
	this.adaptateurItem.Text = "Adaptateur";
	this.adaptateurItem.Click += new System.EventHandler (this.adaptateurItem_Click);
	this.DegradeItem.Index = 7;
	this.menuImages.SetMenuImage (this.DegradeItem, null);
	this.DegradeItem.OwnerDraw = true;
	this.DegradeItem.Text = "Dégradé";
	this.DegradeItem.Click += new System.EventHandler (this.DegradeItem_Click);
	this.menuItem14.Index = 2;
	this.menuImages.SetMenuImage (this.menuItem14, null);
	this.menuItem14.MenuItems.AddRange(
	new System.Windows.Forms.MenuItem[] {
    this.impressionistItem, 
    this.splitItem, 
    this.gradSimplexItem, 
    this.limitationItem, 
    this.splinerItem, 
    this.multiLayerItem, 
    this.esquisseItem});

	this.menuItem14.OwnerDraw = true;
	this.menuItem14.Text = "Artistiques";
	this.impressionistItem.Index = 0;
	this.menuImages.SetMenuImage (this.impressionistItem, null);
	this.impressionistItem.OwnerDraw = true;
	this.impressionistItem.Text = "Impressioniste";
	this.impressionistItem.Click += new System.EventHandler (this.impressionistItem_Click);
	this.splitItem.Index = 1;
	this.menuImages.SetMenuImage (this.splitItem, null);
	this.splitItem.OwnerDraw = true;
	this.splitItem.Text = "Séparation RGB";
	this.splitItem.Click += new System.EventHandler (this.splitItem_Click);
	this.gradSimplexItem.Index = 2;
	this.menuImages.SetMenuImage (this.gradSimplexItem, null);
	this.gradSimplexItem.OwnerDraw = true;
	this.gradSimplexItem.Text = "relief et red. palette";
	this.gradSimplexItem.Click += new System.EventHandler (this.gradSimplexItem_Click);
	this.limitationItem.Index = 3;
	this.menuImages.SetMenuImage (this.limitationItem, null);
	this.limitationItem.OwnerDraw = true;
	this.limitationItem.Text = "Atténuation d'amplitude";
	this.limitationItem.Click += new System.EventHandler (this.limitationItem_Click);
	this.splinerItem.Index = 4;
	this.menuImages.SetMenuImage (this.splinerItem, null);
	this.splinerItem.OwnerDraw = true;
	this.splinerItem.Text = "Spliner";
	this.splinerItem.Click += new System.EventHandler (this.splinerItem_Click);
	this.multiLayerItem.Enabled = false;
	this.multiLayerItem.Index = 5;
	this.menuImages.SetMenuImage (this.multiLayerItem, null);
	this.multiLayerItem.OwnerDraw = true;
	this.multiLayerItem.Text = "MultiLayer";
	this.multiLayerItem.Click += new System.EventHandler (this.multiLayerItem_Click);
	this.esquisseItem.Enabled = false;
	this.esquisseItem.Index = 6;
	this.menuImages.SetMenuImage (this.esquisseItem, null);
	this.esquisseItem.OwnerDraw = true;
	this.esquisseItem.Text = "Esquisse";
	this.esquisseItem.Click += new System.EventHandler (this.esquisseItem_Click);
	this.autresItem.Index = 3;
	this.menuImages.SetMenuImage (this.autresItem, null);
	this.autresItem.MenuItems.AddRange(
	  new System.Windows.Forms.MenuItem[] {
    this.crazyTVItem, 
    this.skeletonItem, 
    this.toucheItem, 
    this.tubicItem, 
    this.patchWorkItem, 
    this.minMaxItem, 
    this.PoileurItem, 
    this.chromeItem, 
    this.gradMapItem, 
    this.brushItem, 
    this.conceptItem});
    
	this.autresItem.OwnerDraw = true;
	this.autresItem.Text = "Autres";
	this.crazyTVItem.Index = 0;
	this.menuImages.SetMenuImage (this.crazyTVItem, null);
	this.crazyTVItem.OwnerDraw = true;
	this.crazyTVItem.Text = "Crazy TV";
	this.crazyTVItem.Click += new System.EventHandler (this.crazyTVItem_Click);
	this.skeletonItem.Index = 1;
	this.menuImages.SetMenuImage (this.skeletonItem, null);
	this.skeletonItem.OwnerDraw = true;
	this.skeletonItem.Text = "Skeleton";
	this.skeletonItem.Click += new System.EventHandler (this.skeletonItem_Click);
	this.toucheItem.Index = 2;
	this.menuImages.SetMenuImage (this.toucheItem, null);
	this.toucheItem.OwnerDraw = true;
	this.toucheItem.Text = "Touches";
	this.toucheItem.Click += new System.EventHandler (this.toucheItem_Click);
	this.tubicItem.Index = 3;
	this.menuImages.SetMenuImage (this.tubicItem, null);
	this.tubicItem.OwnerDraw = true;
	this.tubicItem.Text = "Tubique";
	this.tubicItem.Click += new System.EventHandler (this.tubicItem_Click);
	this.patchWorkItem.Index = 4;
	this.menuImages.SetMenuImage (this.patchWorkItem, null);
	this.patchWorkItem.OwnerDraw = true;
	this.patchWorkItem.Text = "PatchWork";
	this.patchWorkItem.Click += new System.EventHandler (this.patchWorkItem_Click);
	this.minMaxItem.Index = 5;
	this.menuImages.SetMenuImage (this.minMaxItem, null);
	this.minMaxItem.OwnerDraw = true;
	this.minMaxItem.Text = "MinMax";
	this.minMaxItem.Click += new System.EventHandler (this.minMaxItem_Click);
	this.PoileurItem.Index = 6;
	this.menuImages.SetMenuImage (this.PoileurItem, null);
	this.PoileurItem.OwnerDraw = true;
	this.PoileurItem.Text = "Poileur";
	this.PoileurItem.Click += new System.EventHandler (this.PoileurItem_Click);
	this.chromeItem.Index = 7;
	this.menuImages.SetMenuImage (this.chromeItem, null);
	this.chromeItem.OwnerDraw = true;
	this.chromeItem.Text = "Chrome";
	this.chromeItem.Click += new System.EventHandler (this.chromeItem_Click);
	this.gradMapItem.Index = 8;
	this.menuImages.SetMenuImage (this.gradMapItem, null);
	this.gradMapItem.OwnerDraw = true;
	this.gradMapItem.Text = "Contours polarisés";
	this.gradMapItem.Click += new System.EventHandler (this.gradMapItem_Click);
	this.brushItem.Enabled = false;
	this.brushItem.Index = 9;
	this.menuImages.SetMenuImage (this.brushItem, null);
	this.brushItem.OwnerDraw = true;
	this.brushItem.Text = "Brush";
	this.brushItem.Click += new System.EventHandler (this.brushItem_Click);
	this.conceptItem.Enabled = false;
	this.conceptItem.Index = 10;
	this.menuImages.SetMenuImage (this.conceptItem, null);
	this.conceptItem.OwnerDraw = true;
	this.conceptItem.Text = "Conceptuel";
	this.conceptItem.Click += new System.EventHandler (this.conceptItem_Click);
	this.customItem.Index = 4;
	this.menuImages.SetMenuImage (this.customItem, null);
	this.customItem.OwnerDraw = true;
	this.customItem.Text = "Custom";
	this.customItem.Click += new System.EventHandler (this.customItem_Click);
	this.deformationsItem.Index = 2;
	this.deformationsItem.MenuItems.AddRange(
	new System.Windows.Forms.MenuItem[] {
    this.fluideItem, 
    this.fishEyeItem, 
    this.pincementItem, 
    this.gradientItem, 
    this.vaguelettesItem});
    
	this.deformationsItem.Text = "Déformations";
	this.fluideItem.Index = 0;
	this.menuImages.SetMenuImage (this.fluideItem, null);
	this.fluideItem.OwnerDraw = true;
	this.fluideItem.Text = "Fluide";
	this.fluideItem.Click += new System.EventHandler (this.fluideItem_Click);
	this.fishEyeItem.Index = 1;
	this.menuImages.SetMenuImage (this.fishEyeItem, null);
	this.fishEyeItem.OwnerDraw = true;
	this.fishEyeItem.Text = "Fish eye";
	this.fishEyeItem.Click += new System.EventHandler (this.fishEyeItem_Click);
	this.pincementItem.Index = 2;
	this.menuImages.SetMenuImage (this.pincementItem, null);
	this.pincementItem.OwnerDraw = true;
	this.pincementItem.Text = "Pincement";
	this.pincementItem.Click += new System.EventHandler (this.pincementItem_Click);
	this.gradientItem.Index = 3;
	this.menuImages.SetMenuImage (this.gradientItem, null);
	this.gradientItem.OwnerDraw = true;
	this.gradientItem.Text = "Gradient";
	this.gradientItem.Click += new System.EventHandler (this.gradientItem_Click);
	this.vaguelettesItem.Enabled = false;
	this.vaguelettesItem.Index = 4;
	this.menuImages.SetMenuImage (this.vaguelettesItem, null);
	this.vaguelettesItem.OwnerDraw = true;
	this.vaguelettesItem.Text = "Vaguelettes";
	this.vaguelettesItem.Click += new System.EventHandler (this.vaguelettesItem_Click);
	this.stylisationItem.Index = 3;
	this.stylisationItem.MenuItems.AddRange(
	new System.Windows.Forms.MenuItem[] {
    this.linerItem, 
    this.fractaLinerItem, 
    this.gradLinerItem});
    
	this.stylisationItem.Text = "Stylisation";
	this.linerItem.Index = 0;
	this.menuImages.SetMenuImage (this.linerItem, null);
	this.linerItem.OwnerDraw = true;
	this.linerItem.Text = "Liner";
	this.linerItem.Click += new System.EventHandler (this.linerItem_Click);
	this.fractaLinerItem.Index = 1;
	this.menuImages.SetMenuImage (this.fractaLinerItem, null);
	this.fractaLinerItem.OwnerDraw = true;
	this.fractaLinerItem.Text = "FractaLiner";
	this.fractaLinerItem.Click += new System.EventHandler (this.fractaLinerItem_Click);
	this.gradLinerItem.Index = 2;
	this.menuImages.SetMenuImage (this.gradLinerItem, null);
	this.gradLinerItem.OwnerDraw = true;
	this.gradLinerItem.Text = "GradLiner";
	this.gradLinerItem.Click += new System.EventHandler (this.gradLinerItem_Click);
	this.actionItem.Index = 4;
	this.actionItem.MenuItems.AddRange(
	new System.Windows.Forms.MenuItem[] {
    this.undoItem, 
    this.redoItem, 
    this.menuItem21, 
    this.historiqueItem, 
    this.menuItem1, 
    this.zoomPlusItem, 
    this.zoomMoinsItem, 
    this.menuItem4, 
    this.resizeItem});
    
	this.actionItem.Text = "Actions";
	this.undoItem.Index = 0;
	this.menuImages.SetMenuImage (this.undoItem, null);
	this.undoItem.OwnerDraw = true;
	this.undoItem.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
	this.undoItem.Text = "Annuler";
	this.undoItem.Click += new System.EventHandler (this.undoItem_Click);
	this.redoItem.Index = 1;
	this.menuImages.SetMenuImage (this.redoItem, null);
	this.redoItem.OwnerDraw = true;
	this.redoItem.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
	this.redoItem.Text = "Refaire";
	this.redoItem.Click += new System.EventHandler (this.redoItem_Click);
	this.menuItem21.Index = 2;
	this.menuImages.SetMenuImage (this.menuItem21, null);
	this.menuItem21.OwnerDraw = true;
	this.menuItem21.Text = "-";
	this.historiqueItem.Enabled = false;
	this.historiqueItem.Index = 3;
	this.menuImages.SetMenuImage (this.historiqueItem, null);
	this.historiqueItem.OwnerDraw = true;
	this.historiqueItem.RadioCheck = true;
	this.historiqueItem.Text = "Historique";
	this.historiqueItem.Click += new System.EventHandler (this.historiqueItem_Click);
	this.menuItem1.Index = 4;
	this.menuImages.SetMenuImage (this.menuItem1, null);
	this.menuItem1.OwnerDraw = true;
	this.menuItem1.Text = "-";
	this.zoomPlusItem.Index = 5;
	this.menuImages.SetMenuImage (this.zoomPlusItem, null);
	this.zoomPlusItem.OwnerDraw = true;
	this.zoomPlusItem.Text = "Zoom +";
	this.zoomPlusItem.Click += new System.EventHandler (this.zoomPlusItem_Click);
	this.zoomMoinsItem.Index = 6;
	this.menuImages.SetMenuImage (this.zoomMoinsItem, null);
	this.zoomMoinsItem.OwnerDraw = true;
	this.zoomMoinsItem.Text = "Zoom --";
	this.zoomMoinsItem.Click += new System.EventHandler (this.zoomMoinsItem_Click);
	this.menuItem4.Index = 7;
	this.menuImages.SetMenuImage (this.menuItem4, null);
	this.menuItem4.OwnerDraw = true;
	this.menuItem4.Text = "-";
	this.resizeItem.Enabled = false;
	this.resizeItem.Index = 8;
	this.menuImages.SetMenuImage (this.resizeItem, null);
	this.resizeItem.OwnerDraw = true;
	this.resizeItem.Text = "Redimensionner";
	this.resizeItem.Click += new System.EventHandler (this.resizeItem_Click);
	this.analyseItem.Index = 5;
	this.analyseItem.MenuItems.AddRange(
	  new System.Windows.Forms.MenuItem[] {
    this.carteItem, 
    this.loupeItem, 
    this.histoItem});
    
	this.analyseItem.Text = "Analyse";
	this.carteItem.Index = 0;
	this.menuImages.SetMenuImage (this.carteItem, null);
	this.carteItem.OwnerDraw = true;
	this.carteItem.RadioCheck = true;
	this.carteItem.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
	this.carteItem.Text = "Carte";
	this.carteItem.Click += new System.EventHandler (this.carteItem_Click);
	this.loupeItem.Index = 1;
	this.menuImages.SetMenuImage (this.loupeItem, null);
	this.loupeItem.OwnerDraw = true;
	this.loupeItem.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
	this.loupeItem.Text = "Loupe";
	this.loupeItem.Click += new System.EventHandler (this.loupeItem_Click);
	this.histoItem.Index = 2;
	this.menuImages.SetMenuImage (this.histoItem, null);
	this.histoItem.OwnerDraw = true;
	this.histoItem.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
	this.histoItem.Text = "Histogrammes";
	this.histoItem.Click += new System.EventHandler (this.histoItem_Click);
	this.fenetresItem.Index = 6;
	this.fenetresItem.MenuItems.AddRange(
	  new System.Windows.Forms.MenuItem[] {
    this.outilsItem});
    
	this.fenetresItem.Text = "Fenêtres";
	this.outilsItem.Index = 0;
	this.menuImages.SetMenuImage (this.outilsItem, null);
	this.outilsItem.OwnerDraw = true;
	this.outilsItem.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
	this.outilsItem.Text = "Outils";
	this.outilsItem.Click += new System.EventHandler (this.outilsItem_Click);
	this.aProposItem.Index = 7;
	this.aProposItem.Text = "A propos";
	this.aProposItem.Click += new System.EventHandler (this.aProposItem_Click);
	this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler (this.openFileDialog1_FileOk);
	this.saveFileDialog1.FileName = "chef d'oeuvre.jpg";
	this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler (this.saveFileDialog1_FileOk);
	this.menuIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
	this.menuIcons.ImageSize = new System.Drawing.Size (20, 20);
	this.menuIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject ("menuIcons.ImageStream")));
	this.menuIcons.TransparentColor = System.Drawing.Color.Transparent;
	this.menuImages.ImageList = this.menuIcons;
	this.AllowDrop = true;
	this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
	this.BackColor = System.Drawing.Color.White;
	this.BackgroundImage = ((System.Drawing.Image) (resources.GetObject ("$this.BackgroundImage")));
	this.ClientSize = new System.Drawing.Size (792, 624);
	this.Font = new System.Drawing.Font ("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
	this.ForeColor = System.Drawing.Color.FromArgb (((System.Byte) (0)), ((System.Byte) (64)), ((System.Byte) (0)));
	this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
	this.IsMdiContainer = true;
	this.MaximumSize = new System.Drawing.Size (1024, 900);
	this.Menu = this.mainMenu1;
	this.MinimumSize = new System.Drawing.Size (150, 20);
	this.Name = "GfxMainForm";
	this.Text = "Gfx";
	this.Closing += new System.ComponentModel.CancelEventHandler (this.GfxMainForm_Closing);
	this.Load += new System.EventHandler (this.GfxMainForm_Load);
	this.DragDrop += new System.Windows.Forms.DragEventHandler (this.gfxMainForm_DragDrop);
	this.DragEnter += new System.Windows.Forms.DragEventHandler (this.gfxMainForm_DragDrop);
	}
#endregion

		/// <summary>
		/// Le point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The instance is published in the static field before the message loop starts, so it
			// is already set when the form loads.
			GfxMainForm mainForm =  new GfxMainForm();
			GfxMainForm.mainForm = mainForm ; 
			Application.Run(mainForm);
		}

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		  // Only runs when the dialog was not cancelled; errors while reading the file are shown
		  // in a message form and leave the earlier state in place.
		  if (!e.Cancel) {                           
		  	 
  			try {
				// A copy, so the file is not kept open and can be saved over.
				using (Bitmap fichier = new Bitmap(openFileDialog1.FileName)) imageCourante = new Bitmap(fichier);
				// The image window is created on the first successful open only; later opens reuse
				// it and only change its title and picture.
				if (!mainImageCreated) {
					mainImage = new GfxImageForm();
					
					mainImage.MdiParent = this;
					setMainImageCreated (true);
				}
                mainImage.Text = "Gfx -- " + openFileDialog1.FileName ;
				imageWidth = imageCourante.Width ; 
				imageHeight = imageCourante.Height ; 
				
				mainImage.setImage(imageCourante);
				mainImage.Show();
				
				// The displayed image is a separate copy, so it is a different object from
				// imageCourante until a later commit or filterKill.
				imageAffichee = new Bitmap(imageCourante);
				
				int x=imageWidth, y = imageHeight ; 
				intensityMap = new int [x*y] ; 
				for (int i=0 ; i < x*y; i++) {
					Color c = imageCourante.GetPixel(i%x, i/x);
					// Weighted luminance of the pixel, truncated to an int. For example, pure red
					// (255, 0, 0) gives 0.3 × 255 = 76.5, stored as 76, and white gives 255.
					intensityMap [i] = (int) (0.3 * c.R + 0.59 * c.G + 0.11 * c.B) ; 
					
				}
				
				
			} catch (Exception exc) {
				GfxMessageForm mess = new GfxMessageForm();
				mess.showNow (exc.Message, GfxMessageForm.ErrorMessage);
			}
			
		  }
		}

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		if (!e.Cancel) {
              
			try {
				// The file name is read before the dialog is disposed; the JPEG options form then
				// receives the displayed image and that path.
				string path = saveFileDialog1.FileName;
				saveFileDialog1.Dispose();
				
				JpegSaveOptionForm jOpt = new JpegSaveOptionForm(imageAffichee, path);
				jOpt.Show();
				
				
			} catch (Exception) {
				GfxMessageForm mess = new GfxMessageForm();
				mess.showNow ("Impossible de sauver le chef d'oeuvre... ", GfxMessageForm.ErrorMessage);
			}
				
		  }
		  
		  
		}

		private void ouvrirItem_Click(object sender, System.EventArgs e)
		{
			// Only BMP, JPEG and GIF files are offered; the FileOk handler does the loading.
			openFileDialog1.Filter = "Fichiers image (*.BMP;*.JPG;*.JPEG;*.GIF)|*.BMP;*.JPG;*.JPEG;*.GIF" ; 
			openFileDialog1.ShowDialog();
			GfxMainForm.PlayASound (GfxMainForm.GFX_OUVRIR);
			
		}

		private void undoItem_Click(object sender, System.EventArgs e)
		{
			// Swaps imageCourante and lastImage through imageAffichee. For example, with current B
			// and last A, afterwards current is A, last is B and A is shown; redo then runs the
			// same swap back.
			imageAffichee = lastImage ;
			lastImage = imageCourante;
			imageCourante = imageAffichee ; 
			mainImage.setImage(imageCourante);
			mainImage.undoLastAction () ; 
			historiqueDialog.refreshHisto();
			// After an undo only redo is offered, so at most one step can be undone.
			this.allowUndo(false);
		}

		private void redoItem_Click(object sender, System.EventArgs e)
		{
			imageAffichee = lastImage ;
			lastImage = imageCourante;
			imageCourante = imageAffichee ; 
			mainImage.setImage(imageCourante);
			mainImage.redoLastAction ();
			historiqueDialog.refreshHisto();
			// Redo swaps the same two bitmaps again, then offers undo once more.
			this.allowUndo(true);
		}

		private void historiqueItem_Click(object sender, System.EventArgs e)
		{
			reCollectMemory();
			historiqueDialog.Show(); 
		}

		private void zoomPlusItem_Click(object sender, System.EventArgs e)
		{
			// Doubles the display scale; zoomMoinsItem_Click halves it, so the two cancel each
			// other out.
			mainImage.zoom (2.0) ;
		}
		
		private void gradLinerItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new GradLinerPrevForm(), "de grad linisation");
		}

		private void zoomMoinsItem_Click(object sender, System.EventArgs e)
		{
			mainImage.zoom (0.5) ;
		}

		private void resizeItem_Click(object sender, System.EventArgs e)
		{
			// Opened modally with the current size stored in imageWidth and imageHeight, which
			// setImageCourante and the open handler keep up to date.
			ReDimForm frm = new ReDimForm (this, new Size(imageWidth, imageHeight));
			frm.ShowDialog () ; 
		}

		private void saveNameItem_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.ShowDialog();
		}

		private void quitItem_Click(object sender, System.EventArgs e)
		{
			GfxMainForm.PlayASound (GfxMainForm.GFX_QUITTER);
			// The quit sound runs on its own thread, so it is started just before the form is
			// disposed.
			this.Dispose();
		}

		private void loupeItem_Click(object sender, System.EventArgs e)
		{
			reCollectMemory();
			// Each click creates a new loupe window and points the loupe field at it.
			loupe = new GfxLoupeForm() ; 
			loupe.MdiParent = this ;
			loupe.Show();  
			loupeEnable = true  ;
		}

		private void outilsItem_Click(object sender, System.EventArgs e)
		{
		// Works as a toggle: a second click disposes the tool window. initSelection runs in both
		// cases.
		if (outils != null) {
			outils.Dispose();
			outils = null ; 
		  } else {
			outils = new GfxSelectionToolsForm (this) ; 
			outils.MdiParent = this ; 
			outils.Show ();
		  }
		  initSelection();
		}

		private void histoItem_Click(object sender, System.EventArgs e)
		{
			reCollectMemory();
			HistogrammeForm histoFrm = new HistogrammeForm (this) ; 
			histoFrm.setImage (imageAffichee);
			histoFrm.Show () ; 
		}

		private void carteItem_Click(object sender, System.EventArgs e)
		{
			reCollectMemory();
			// The map window receives the displayed image at the moment it opens.
			analyse = new GfxAnalyseForm (this.imageAffichee);
			analyse.MdiParent = this ; 
			analyse.Show();
		}

		private void aProposItem_Click(object sender, System.EventArgs e)
		{
			AProposForm apropos = new AProposForm() ; 
			apropos.Show() ; 
			GfxMainForm.PlayASound (GfxMainForm.GFX_LANCEMENT);
		}

		private void textureItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new TexturePrevForm(), "de texturation");
		}

		private void gradientItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new WarpPrevForm(), "de déformation selon les gradients");
		}

		private void palierItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new palierPrevForm(), "Palier");
		}

		private void flouItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new FlouPrevForm(), "Flou");
		}

		private void contrasteItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new ContrastePrevForm(), "de règlage du contraste");
		}

		private void NetBItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new NBPrevForm(), "Noir et Blanc");
		}

		private void skeletonItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new SkeletonPrevForm(), "Skeleton");
		}

		private void impressionistItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new PeinturePrevForm(), "Impressionniste");
		}

		private void contourItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new ContourPrevForm(), "Contours");
		}

		private void esquisseItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new EsquissePrevForm(), "Esquisse");
		}

		private void simplexItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new SimplexPrevForm(), "Simplex");
		}

		private void ratioItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new RatioPrevForm(), "Ratio");
		}
		
		private void multiLayerItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new MultiLayerPrevForm(), "MultiLayer");
		}

		private void limitationItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new CurbPrevForm(), "PsychoFuel");
		}

		private void conceptItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new ConceptPrevForm(), "Conceptuel (tout moisi...)");
		}

		private void tubicItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new TubicPrevForm(), "Tubique");
		}

		private void brushItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new BrushPrevForm(), "Brush");
		}

		private void fluideItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new FluidePrevForm(), "Fluide");
		}

		private void linerItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new LinerPrevForm(), "Liner");
		}

		private void customItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new CustomPrevForm(), "Custom");
		}

		private void couleuriZeurItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new CouleuriZeurPrevForm(), "CouleuriZeur");
		}

		private void PoileurItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new PoileurPrevForm(), "Poileur");
		}

		private void chromeItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new ChromePrevForm(), "Chrome");
		}

		private void splinerItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new SplinerPrevForm(), "Spliner");
		}

		private void splitItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new RGBSplitPrevForm(), "Splitter RGB");
		}

		private void fishEyeItem_Click(object sender, System.EventArgs e)
		{
			// Fish eye and pinch previews also receive the committed picture in their constructor,
			// in addition to the image initPreview gives them.
			this.initPreview (new FishEyePrevForm(imageCourante), "Fish Eye");
		}

		private void minMaxItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new MinMaxPrevForm(), "Min-Max");
		}

		private void pincementItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new PinchPrevForm(imageCourante), "Pincement");
		}

		private void patchWorkItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new PatchWorkPrevForm(), "Patch Work");
		}

		private void crazyTVItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new CrazyTVPrevForm(), "Crazy TV (inspiré de ma pauvre vieille téloche...)");
		}

		private void adaptateurItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new AdaptateurPrevForm(), "Adaptateur des couleurs");
		}

		private void vaguelettesItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new VaguelettesPrevForm(), "des vaguelettes");
		}

		private void fractaLinerItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new FractaLinerPrevForm(), "de fractalisation");
		}

		private void toucheItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview(new TouchePrevForm(), "de peinturluration par touches");
		}

		private void GfxMainForm_Load(object sender, System.EventArgs e)
		{
		  // On recupere les registres
		  RegistryKey currentHome = Registry.LocalMachine ; 
		  // Setup data is read from the LocalMachine hive; without the key the program reports a
		  // broken installation and exits.
		  RegistryKey root = currentHome.OpenSubKey ("SOFTWARE\\Gfx") ; 
		  if (root != null){ 
			try {
				string path = (string)root.GetValue("BASEPATH");
				// Removes the last character of BASEPATH; a missing value makes the cast give
				// null, Substring then throws, and the catch shows the error message.
				path = path.Substring(0, path.Length - 1);
				currentDirectory = path ;
			} catch (Exception exc) {
				GfxMessageForm mess = new GfxMessageForm();
				mess.showNow("Impossible de trouver la clé\n\n" + exc, GfxMessageForm.ErrorMessage);
			}
			// Both registry keys are closed before the start sound plays; PlayASound only needs
			// currentDirectory.
			root.Close();
			currentHome.Close () ; 
		    GfxMainForm.PlayASound (GfxMainForm.GFX_LANCEMENT);
		  } else {
		    GfxMessageForm mess = new GfxMessageForm();
			mess.showNow("Gfx à été mal installé ou endommagé, veuillez le réinstaller", GfxMessageForm.ErrorMessage);
		    this.Dispose ();
		    System.Windows.Forms.Application.Exit();
		  }
		  
		}
	
		private void GfxMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// An open selection is torn down before closing: the tool reference is cleared and the
			// image area is cleaned up.
			if (SelectionOn == true){
			this.outilsKilled();
			cleanUp ();
			}
		}

		private void gradMapItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new GradMapPrevForm(), " de couches de gradients");
		}

		private void gradSimplexItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new GradSimplexPrevForm(), " de couches de gradients simplifiées");
		}

		private void DegradeItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new DegradePrevForm(), " de dégradé");
		}

		private void sharpItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new SharpPrevForm(), " d'accentuation de la netteté");
		}

		private void AdoucisseurItem_Click(object sender, System.EventArgs e)
		{
			this.initPreview (new AdoucisseurPrevForm(), " d'adoucissement des contours");
		}
	}
}
