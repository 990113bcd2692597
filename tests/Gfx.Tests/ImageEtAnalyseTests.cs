/*
 * These tests drive the image window with the mouse and open the analysis, history and resize
 * windows. Mouse events go straight to the image window's private picture-box handlers through the
 * reflection helpers. Each test then reads state back from private fields and from static fields
 * of the main form, tool window and adapter window. Some expected values come from the gradient
 * image: red falls with y, green rises with x and blue rises with y. The base class disposes every
 * open form after each test.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Gfx2.Tests.Outils;

namespace Gfx2.Tests
{
	/// <summary>
	/// La fenêtre de l'image à la souris (sélection, couleurs, loupe) et les fenêtres d'analyse,
	/// d'historique et de redimensionnement.
	/// </summary>
	public class ImageEtAnalyseTests : AvecFenetres
	{
		/// <summary>
		/// Calls the private handler named imagePicBox_ plus the event name, with the image's own
		/// picture box as sender, so the handler runs as it would for a real mouse event.
		/// </summary>
		static void Agir(GfxImageForm image, string evenement, MouseEventArgs e)
		{
			Appeler(image, "imagePicBox_" + evenement, Champ<PictureBox>(image, "imagePicBox"), e);
		}

		/// <summary>
		/// Returns the first open form of type T, or null if none is open, for windows that the
		/// menu handlers open without handing them back.
		/// </summary>
		static T Ouverte<T>() where T : Form
		{
			foreach (Form f in Application.OpenForms)
				if (f is T) return (T)f;
			return null;
		}

		[Fact]
		public void Outils_LeRectangleTraceDevientLaSelectionQueLeFiltreTraite()
		{
			GfxMainForm main = DemarrerAvecImage(12, 10);
			// The copy is taken before any change, so later checks compare against the pixels as
			// they were first loaded.
			Bitmap origine = new Bitmap(Courante(main));
			Cliquer(main, "outilsItem_Click");
			Assert.True(main.outils.Visible);
			Cliquer(main.outils, "RectangleBut_Click");
			GfxImageForm image = main.getMainImage();
			// Dragging from (5,6) to (2,3) gives a selection at the top-left corner (2,3) of size
			// 4×4, so both end points are inside the rectangle (5−2+1 = 4).
			Agir(image, "MouseDown", Souris(5, 6));
			Agir(image, "MouseMove", Souris(3, 4));
			Agir(image, "MouseUp", Souris(2, 3));
			Assert.True(GfxMainForm.SelectionOn);
			Assert.Equal(new Point(2, 3), GfxMainForm.SelectionLocation);
			Assert.Equal(new Size(4, 4), Champ<Bitmap>(main, "SelectionBitmap").Size);
			// Selection colours are stored row by row: index 5 in a 4-wide selection is row 1,
			// column 1, which is image pixel (2+1, 3+1) = (3,4).
			Assert.Equal(origine.GetPixel(3, 4).ToArgb(), GfxMainForm.SelectionColors[5].ToArgb());

			NBPrevForm nb = Filtre<NBPrevForm>(main, "Effets", "Couleurs", "Noir et blanc");
			Assert.Equal(new Size(4, 4), Champ<Bitmap>(nb, "originale").Size);
			Champ<RadioButton>(nb, "greenRB").Checked = true;
			Cliquer(nb, "appliquerBut_Click");
			Color dedans = Courante(main).GetPixel(3, 4);
			// With the green component chosen, a pixel inside the selection turns grey, so its red
			// equals its blue. Pixel (1,1) lies outside the selection and must keep its original
			// colour.
			Assert.Equal(dedans.R, dedans.B);
			Assert.Equal(origine.GetPixel(1, 1).ToArgb(), Courante(main).GetPixel(1, 1).ToArgb());

			// Le filtre suivant part des pixels que l'image a maintenant, puis de ceux d'avant
			// après un Annuler.
			nb = Filtre<NBPrevForm>(main, "Effets", "Couleurs", "Noir et blanc");
			// Pixel (1,1) of the filter's input is image pixel (3,4), because (1,1) is offset from
			// the selection corner (2,3).
			Assert.Equal(dedans.ToArgb(), Champ<Bitmap>(nb, "originale").GetPixel(1, 1).ToArgb());
			Cliquer(nb, "annulerBut_Click");
			Cliquer(main, "undoItem_Click");
			nb = Filtre<NBPrevForm>(main, "Effets", "Couleurs", "Noir et blanc");
			Assert.Equal(origine.GetPixel(3, 4).ToArgb(), Champ<Bitmap>(nb, "originale").GetPixel(1, 1).ToArgb());
			Cliquer(nb, "annulerBut_Click");

			// A second click on the rectangle tool turns the selection off. A second click on the
			// tools menu item closes the window and sets the field to null.
			Cliquer(main.outils, "RectangleBut_Click");
			Assert.False(GfxMainForm.SelectionOn);
			Cliquer(main, "outilsItem_Click");
			Assert.Null(main.outils);
		}

		[Fact]
		public void Outils_SansRectangleMontreLeFiltrePrendToutLImage()
		{
			GfxMainForm main = DemarrerAvecImage(12, 10);
			Cliquer(main, "outilsItem_Click");
			// With the lasso chosen and nothing drawn, the filter receives the whole 12×10 image,
			// and the far corner (11,9) is turned grey as well.
			Cliquer(main.outils, "lassoBut_Click");
			NBPrevForm nb = Filtre<NBPrevForm>(main, "Effets", "Couleurs", "Noir et blanc");
			Assert.Equal(new Size(12, 10), Champ<Bitmap>(nb, "originale").Size);
			Champ<RadioButton>(nb, "greenRB").Checked = true;
			Cliquer(nb, "appliquerBut_Click");
			Assert.Equal(Courante(main).GetPixel(11, 9).R, Courante(main).GetPixel(11, 9).B);

			// Le rectangle effacé par un second clic sur Rect. n'est plus la sélection.
			Cliquer(main.outils, "RectangleBut_Click");
			GfxImageForm image = main.getMainImage();
			Agir(image, "MouseDown", Souris(5, 6));
			Agir(image, "MouseUp", Souris(2, 3));
			// The first of these two clicks clears the traced rectangle and the second turns the
			// tool back on. The filter still gets the whole image, and the stored location is
			// empty.
			Cliquer(main.outils, "RectangleBut_Click");
			Cliquer(main.outils, "RectangleBut_Click");
			nb = Filtre<NBPrevForm>(main, "Effets", "Couleurs", "Noir et blanc");
			Assert.Equal(new Size(12, 10), Champ<Bitmap>(nb, "originale").Size);
			Assert.True(GfxMainForm.SelectionLocation.IsEmpty);
			// Lasso puis Rect. : c'est le rectangle qui est choisi.
			Cliquer(main.outils, "lassoBut_Click");
			Cliquer(main.outils, "RectangleBut_Click");
			// Index 0 is the rectangle tool, so clicking Rect. after the lasso changes the current
			// tool and turns the selection back on.
			Assert.Equal(0, GfxSelectionToolsForm.CurrentTool);
			Assert.True(GfxMainForm.SelectionOn);
		}

		[Fact]
		public void CouleurDeReference_UnClicSurLImageLaPrend()
		{
			GfxMainForm main = DemarrerAvec(Point(5, 5, Color.Black, 2, 2, Color.Orange));
			Cliquer(main, "outilsItem_Click");
			// After the reference box is clicked, the next mouse-down on the image takes the
			// colour under the pointer. The pick also turns the picking flag off.
			Cliquer(main.outils, "refPicBox_Click");
			Agir(main.getMainImage(), "MouseDown", Souris(2, 2));
			Assert.Equal(Color.Orange.ToArgb(), GfxSelectionToolsForm.RefCol.ToArgb());
			Assert.Equal(Color.Orange.ToArgb(), Champ<PictureBox>(main.outils, "refPicBox").BackColor.ToArgb());
			Assert.False(GfxSelectionToolsForm.refColSelection);
		}

		[Fact]
		public void Adaptateur_LesDeuxBoutonsPrennentLesDeuxCouleurs()
		{
			GfxMainForm main = DemarrerAvec(Point(5, 5, Color.Black, 2, 2, Color.FromArgb(200, 50, 0)));
			AdaptateurPrevForm adaptateur = Filtre<AdaptateurPrevForm>(main, "Effets", "Couleurs", "Adaptateur");
			Agir(main.getMainImage(), "MouseDown", Souris(2, 2));
			Assert.Equal(Color.FromArgb(200, 50, 0).ToArgb(), Champ<Color>(adaptateur, "refColor").ToArgb());
			// A left click sets the reference colour and a right click sets the new colour. The
			// right click is at (0,0), on the black background, so the new colour is black.
			Agir(main.getMainImage(), "MouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
			Assert.Equal(Color.Black.ToArgb(), Champ<Color>(adaptateur, "newColor").ToArgb());
		}

		[Fact]
		public void Loupe_MontreLesCoordonneesEtLesCouleursAutourDuPointeur()
		{
			GfxMainForm main = DemarrerAvec(Point(9, 9, Color.Black, 4, 5, Color.Red));
			Cliquer(main, "loupeItem_Click");
			GfxLoupeForm loupe = Ouverte<GfxLoupeForm>();
			Agir(main.getMainImage(), "MouseMove", Souris(4, 5));
			Assert.Equal("x : 4  y : 5", Champ<Label>(loupe, "coordLbl").Text);
			Bitmap grossie = (Bitmap)Champ<PictureBox>(loupe, "loupePicBox").Image;
			// This is the centre of the magnified cell for the pixel under the pointer: COTE/2
			// cells in, plus half a cell. Pixel (2,2) lies in the top-left cell, which shows a
			// black pixel near the pointer.
			int milieu = GfxLoupeForm.COTE / 2 * GfxLoupeForm.GROSSISSEMENT + GfxLoupeForm.GROSSISSEMENT / 2;
			Assert.Equal(Color.Red.ToArgb(), grossie.GetPixel(milieu, milieu).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), grossie.GetPixel(2, 2).ToArgb());
		}

		[Fact]
		public void Carte_MontreLaCarteDeLaComposanteEtLaValide()
		{
			GfxMainForm main = DemarrerAvec(Point(4, 4, Color.FromArgb(0, 250, 0), 0, 0, Color.Black));
			Menu(main, "Analyse", "Carte").PerformClick();
			GfxAnalyseForm carte = Ouverte<GfxAnalyseForm>();
			// Valider tout de suite prend la carte du rouge, la composante cochée d'emblée.
			Cliquer(carte, "anaBut_Click");
			Assert.Equal(Color.DarkBlue.ToArgb(), Courante(main).GetPixel(2, 2).ToArgb());
			Champ<RadioButton>(carte, "greenRB").Checked = true;
			// Checking green changes only the displayed image. The shown pixel must differ from
			// the source colour and from the black pixel at (0,0). Validating then copies it into
			// the current image.
			Color vert = Affichee(main).GetPixel(2, 2);
			Assert.NotEqual(Color.FromArgb(0, 250, 0).ToArgb(), vert.ToArgb());
			Assert.NotEqual(vert.ToArgb(), Affichee(main).GetPixel(0, 0).ToArgb());
			Cliquer(carte, "anaBut_Click");
			Assert.Equal(vert.ToArgb(), Courante(main).GetPixel(2, 2).ToArgb());
		}

		[Fact]
		public void Histogrammes_CompteLesPixelsParValeur()
		{
			GfxMainForm main = DemarrerAvec(Point(4, 3, Color.FromArgb(10, 20, 30), 1, 1, Color.FromArgb(10, 99, 30)));
			Menu(main, "Analyse", "Histogrammes").PerformClick();
			HistogrammeForm histo = Ouverte<HistogrammeForm>();
			// The image has 12 pixels. Every pixel has red 10, so histoR[10] is 12. Green is 20
			// for 11 pixels and 99 for the single point. coucheB has one entry per pixel.
			Assert.Equal(12, Champ<int[]>(histo, "histoR")[10]);
			Assert.Equal(11, Champ<int[]>(histo, "histoG")[20]);
			Assert.Equal(1, Champ<int[]>(histo, "histoG")[99]);
			Assert.Equal(12, Champ<int[]>(histo, "coucheB").Length);
			Assert.NotNull(Champ<PictureBox>(histo, "globalPicBox").Image);
			Champ<Button>(histo, "okBut").PerformClick();
			Assert.True(histo.IsDisposed);
		}

		[Fact]
		public void Historique_SuitAppliquerAnnulerEtRefaire()
		{
			GfxMainForm main = DemarrerAvecImage(6, 6);
			ListBox liste = Champ<ListBox>(main.getHistoriqueDBox(), "histoLBox");
			Cliquer(Filtre<NBPrevForm>(main, "Effets", "Couleurs", "Noir et blanc"), "appliquerBut_Click");
			int lignes = liste.Items.Count;
			// The history list gains lines when the filter is applied, loses lines on undo, and
			// gets back to the same count on redo.
			Assert.Contains("Filtre noir & blanc", liste.Items[0].ToString());
			Cliquer(main, "undoItem_Click");
			Assert.True(liste.Items.Count < lignes);
			Cliquer(main, "redoItem_Click");
			Assert.Equal(lignes, liste.Items.Count);
			// Une action refaite ne se refait pas deux fois, ni après une remise à zéro.
			Historique historique = main.getMainImage().getHistorique();
			// Redo of an action that was already redone leaves the count at 1. After an undo and
			// resetAll, redo has nothing left to restore, so the count stays at 0.
			historique.redoLastAction();
			Assert.Equal(1, historique.getActionNumber());
			historique.undoLastAction();
			historique.resetAll();
			historique.redoLastAction();
			Assert.Equal(0, historique.getActionNumber());
		}

		[Fact]
		public void Redimensionner_LaProportionSuitEtLImageChangeDeTaille()
		{
			GfxMainForm main = DemarrerAvecImage(30, 20);
			ReDimForm redim = new ReDimForm(main, new Size(main.imageWidth, main.imageHeight));
			// With the ratio kept, width 30→60 doubles the height: 20→40, so the height percentage
			// is 200.
			Champ<NumericUpDown>(redim, "lPixUpDown").Value = 60;
			Assert.Equal(40, Champ<NumericUpDown>(redim, "hPixUpDown").Value);
			Assert.Equal(200, Champ<NumericUpDown>(redim, "hPrcUpDown").Value);
			Cliquer(redim, "okBut_Click");
			Assert.Equal(new Size(60, 40), Courante(main).Size);
			// Une proportion choisie de 3 pour 1 se garde quel que soit le pourcentage modifié.
			redim = new ReDimForm(main, new Size(30, 20));
			// A ratio of 300 (3 to 1) with width 30 gives height 10. Width 200% gives width 60 and
			// height 20. Height 50% of 20 gives 10, and the width follows at 3 × 10 = 30.
			Champ<NumericUpDown>(redim, "ratioUpDown").Value = 300;
			Assert.Equal(10, Champ<NumericUpDown>(redim, "hPixUpDown").Value);
			Champ<NumericUpDown>(redim, "lPrcUpDown").Value = 200;
			Assert.Equal(20, Champ<NumericUpDown>(redim, "hPixUpDown").Value);
			Champ<NumericUpDown>(redim, "hPrcUpDown").Value = 50;
			Assert.Equal(30, Champ<NumericUpDown>(redim, "lPixUpDown").Value);
			redim.Dispose();
		}
	}
}
