namespace Gfx2
{
using System.Drawing;

// ici sont regroupé les classes servant au constructeur des filtres ( structure de données )

    // classe de base
	public abstract class FilterParams
	{
		public string libelle;			// libelle du filtre utilisé
		public string[] infoValues;		// tableau de chaine de caractère, chaine qui sera imprimé
		                                // dans la fenetre d'affichage des informations sur l'image
		                                // ici pas d'implémentation, ce sera fait dans les classes dérivées

		public abstract void fillInfoValues();
		
		// constructeur
		public FilterParams(string l) 
		{ 
			this.libelle = l; 
		}
	}

	// classe pour le fish eye
	public class FishEyeFP : FilterParams
	{
		// le centre de la distortion
		public Point centre;
		// et la force
		public double force;

		/// <summary>
		/// force is taken as an int and widened to the double field.
		/// </summary>
		public FishEyeFP(string l, Point centre, int force) : base(l)
		{
			this.centre = centre;
			this.force = force;
		}
		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{ "Infos sur le fish eye" };
		}
	}

	// classe pour le filtre pinch
	public class PinchFp : FilterParams
	{
		// le centre de la distortion
		public Point centre;
		// et la force
		public double force;

		/// <summary>
		/// This is the same conversion of the int force to double as in FishEyeFP.
		/// </summary>
		public PinchFp(string l, Point centre, int force) : base (l)
		{
			this.centre = centre;
			this.force = force;
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{"Infos sur le filtre pinch"} ; 
		}
	}

	// classe pour le noir et blanc
	public class NBFP : FilterParams
	{
		// composante
		public int composante;

		public NBFP(string l, int composante) : base(l)
		{
			this.composante = composante;
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{"Infos sue le noir et blanc"} ;
		}
	}

	// classe du filtre ratio 
	public class RatioFP : FilterParams
	{
		// le trois niveau opérateurs pour les couleurs primaires
		public float rLevel, gLevel, bLevel;

		public RatioFP(string l, float rLevel, float gLevel, float bLevel) : base(l)
		{
			this.rLevel = rLevel;
			this.gLevel = gLevel;
			this.bLevel = bLevel;
		}
		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{ "Infos le filtre ratio" };
		}
	}

	// classe du filtre palier
	public class PalierFP : FilterParams
	{
		// seuil
		public int seuil;
		// inversion des zones
		public bool invert;
		// composante travaillée
		public int compo;
		// couleur de remplacement
		public Color color;
		// alpha du filtre pour les zones à seuil
		public int alpha;

		public PalierFP(string l, int compo, int seuil, int alpha, bool invert, Color color) : base(l)
		{
			this.compo = compo;
			this.seuil = seuil;
			this.alpha = alpha;
			this.invert = invert;
			this.color = color;
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{"Infos sur le palier"};
		}
	}

// classes pour les filtres avec thread ( lisible dans BackGround...), permet de sauvegarder les params
// utilisés dans la fenetre BackGroundOperation, affichage ensuite des paramètres
	// classe pour le flou
	public class FlouFP : FilterParams
	{
		// définition du type de noyau ( voir FlouFilter plus tard )
		public int typeFlou;
		// coefficient 
		public int correction;
		// dimension du noyau
		public int kerSide;
		// choix RGB different de 0 impératif
		public int[] rgbChoice;

		/// <summary>
		/// rgbchoice is stored as a reference without a copy, so later changes by the caller show
		/// up here.
		/// </summary>
		public FlouFP(string l, int kerSide, int typeFlou, int correction, int[] rgbchoice) : base(l)
		{
			this.kerSide = kerSide;
			this.typeFlou = typeFlou;
			this.correction = correction;
			this.rgbChoice = rgbchoice;
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{"Infos sur le flou"};
		}
	}
	// classe pour le sobel
	public class SobelFP : FilterParams
	{
		// la composante travaillée
		public int compo;
		// l'épaisseur du fond / trait ?
		public int epaisseur;
		// fond
		public bool fond;
		// dimension noyau
		public int kerSide;
		// tableau de couleur , traitHorizontale, traitVerticale, fond 
		public Color[] colors;
		// seuil
		public int seuil;
		
		/// <summary>
		/// The colours are in the order horizontal line, vertical line, background, and the array
		/// is stored as a reference, as given.
		/// </summary>
		public SobelFP ( string l, int kerSide, int seuil, bool fond, int compo, int epaisseur, Color[] colors) : base(l)
		{
			this.compo = compo;
			this.epaisseur = epaisseur;
			this.colors = colors;
			this.seuil = seuil;
			this.fond = fond;
			this.kerSide = kerSide;
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{"Infos sur le filtre contour"};
		}

	}

	// classe pour le coloriZeur
	public class ColoriZeurFP : FilterParams
	{
		// boost
		public int boostLevel;
		// boostHigher
		public int boostHigher;
		
		public ColoriZeurFP (string l, int boostLevel, int boostHigher) : base (l)
		{
			this.boostLevel = boostLevel;
			this.boostHigher = boostHigher;
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{"Infos sur le coloriZeur"};
		}

	}
	
	// classe pour le contraste
	public class ContrasteFP : FilterParams
	{
		// mid
		public int mid;
		// force
		public int force;
		// dispo
		public int dispo;
		// do RGB
		public bool[] doRGB;
		// invertion 
		public bool invert;
		// mode de conservation de la saturation
		public int satMode;

		/// <summary>
		/// The three flags become doRGB in R, G, B order.
		/// </summary>
		public ContrasteFP ( string l, int mid, int force, int dispo, int satMode, bool invert, bool rOpt, bool gOpt, bool bOpt) : base(l)
		{
			this.mid = mid;
			this.force = force;
			this.dispo = dispo;
			this.satMode = satMode;
			this.invert = invert;
			this.doRGB = new bool[3]{rOpt, gOpt, bOpt};
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[1]{"Infos sur le contraste"};
		}

	}

	// anciens params filtres
	// params flou filter
	public class FlouFilterParams : FilterParams
	{
		public int[] RGBChoice;
		public int kerSide;
		
		public FlouFilterParams(string l, int[] rgb, int ks) : base(l)
		{
			this.RGBChoice = rgb;
			this.kerSide = ks;
		}
		public override void fillInfoValues()
		{
			// This needs RGBChoice to hold at least three entries, or indexing throws. A null
			// array also throws here.
			this.infoValues = new string[2] { " Dimension du noyau = " + this.kerSide,
                                    " Composantes : - R = " + this.RGBChoice[0]+
                                                                   " - G = " + this.RGBChoice[1] + 
                                                                   " - B = " + this.RGBChoice[2] };
		}

	}

	// params filtre palier
	public class PalierFilterParams : FilterParams
	{
		public int seuil;
		public int invert;
		public int compo;

		public PalierFilterParams(string l, int se, int inv, int co) : base(l) 
		{
			this.seuil = se;
			this.invert = inv;
			this.compo = co;
		}

		public override void fillInfoValues()
		{
			string nomCompo;
			System.Text.StringBuilder message = new System.Text.StringBuilder();

			// Any code outside 0 to 5 is shown as "Rouge", the same as red.
			switch(this.compo)				// trouver le nom de la composante travaillée
			{
				case 0 :
					nomCompo = "Rouge";
					break;
				case 1 :
					nomCompo = "Verte";
					break;
				case 2:
					nomCompo = "Bleue";
					break;
				case 3:
					nomCompo = "Saturation";
					break;
				case 4:
					nomCompo = "Brillance";
					break;
				case 5:
					nomCompo = "Teinte";
					break;
				default :
					nomCompo = "Rouge";
					break;
			}
			message.Append("Seuil = " + this.seuil +
                           " - Invert = " + this.invert +
                           " - Composante = " + nomCompo );

			this.infoValues = new string[1]{message.ToString()};
		}
	}
}	// end of namespace
