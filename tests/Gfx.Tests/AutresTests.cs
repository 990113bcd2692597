/*
 * Tests for the Effets > Autres filter windows and the Conceptuel preview. Each test starts the
 * main window on a small generated image and opens one filter window through its menu path. It
 * then changes a control and reads pixels of the displayed bitmap to check the result. Controls
 * and handlers are reached by their field and method names through the Outils helpers, so renaming
 * a field or handler in a form breaks these tests. Expected colours are either exact values or
 * coarse checks such as "changed", "mixed" or "not transparent".
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Gfx2.Tests.Outils;

namespace Gfx2.Tests
{
	/// <summary>
	/// Effets > Autres (et Conceptuel) : chaque fenêtre ouverte du menu, un réglage, l'image qui
	/// change comme le dit le filtre.
	/// </summary>
	public class AutresTests : AvecFenetres
	{
		[Fact]
		public void CrazyTV_LignesDeBalayageEtNoirEtBlanc()
		{
			GfxMainForm main = DemarrerAvec(Point(6, 6, Color.FromArgb(200, 100, 0), 0, 0, Color.FromArgb(200, 100, 0)));
			CrazyTVPrevForm tv = Filtre<CrazyTVPrevForm>(main, "Effets", "Autres", "Crazy TV");
			Glisser(tv, "bruitBar", 0, "bruitBar_MouseUp");
			// With noise at 0, the source colour (200,100,0) is expected to stay on row 2 and to
			// drop to three quarters, (150,75,0), on row 3. That alternation is the scan-line
			// pattern.
			Assert.Equal(Color.FromArgb(200, 100, 0).ToArgb(), Affichee(main).GetPixel(2, 2).ToArgb());
			Assert.Equal(Color.FromArgb(150, 75, 0).ToArgb(), Affichee(main).GetPixel(2, 3).ToArgb());
			Champ<RadioButton>(tv, "nbRB").Checked = true;
			// Ticking the black-and-white radio is enough to recompute the preview, with no bar
			// moved, and row 2 is then expected as grey 119.
			Assert.Equal(Color.FromArgb(119, 119, 119).ToArgb(), Affichee(main).GetPixel(2, 2).ToArgb());
			// Un bruit tapé dans sa case déplace la barre et relance le filtre.
			int sansBruit = Affichee(main).GetPixel(2, 3).ToArgb();
			// The reference pixel was read before typing, so the NotEqual below compares against
			// the noise-free result of the same row.
			Saisir(tv, "bruitUpDown", "50");
			Assert.Equal(50, Champ<TrackBar>(tv, "bruitBar").Value);
			Assert.NotEqual(sansBruit, Affichee(main).GetPixel(2, 3).ToArgb());
		}

		[Fact]
		public void Skeleton_UnTraitVerticalOuLaComposanteFranchitLeSeuil()
		{
			GfxMainForm main = DemarrerAvec(Moities(20, 10, Color.Black, Color.White));
			SkeletonPrevForm sk = Filtre<SkeletonPrevForm>(main, "Effets", "Autres", "Skeleton");
			Champ<CheckBox>(sk, "VCB").Checked = true;
			Glisser(sk, "epaisseurBar", 5);
			// On the two-halves image, only the boundary column 10 is expected to take ForestGreen
			// with a thickness of 5. Column 15, inside a flat half, is expected black.
			Assert.Equal(Color.ForestGreen.ToArgb(), Affichee(main).GetPixel(10, 5).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(15, 5).ToArgb());
			// Appliquer : l'action entre dans l'historique, que la liste relit, puis se ferme.
			Cliquer(sk, "appliquerBut_Click");
			// Applying disposes the filter window, which is why the history is read from the
			// history window afterwards.
			Assert.True(sk.IsDisposed);
			ListBox liste = Champ<ListBox>(main.getHistoriqueDBox(), "histoLBox");
			// Item 0 holds the numbered action title, and the thickness line is expected at item
			// 2, so the order of the lines written for an action matters.
			Assert.Equal("1 Filtre Skeleton", liste.Items[0].ToString());
			Assert.Contains("Epaisseur : 5", liste.Items[2].ToString());
		}

		[Fact]
		public void Touches_LaToucheChoisieImprimeSonGrain()
		{
			GfxMainForm main = DemarrerAvec(Point(12, 12, Color.White, 0, 0, Color.White));
			TouchePrevForm touches = Filtre<TouchePrevForm>(main, "Effets", "Autres", "Touches");
			OpenFileDialog dlg = Champ<OpenFileDialog>(touches, "openToucheFileDialog1");
			// The key is a 4x4 two-halves bitmap written to a file by Fichier. Its name is put in
			// the dialog and the FileOk handler is called directly, as a user confirming the
			// dialog would.
			dlg.FileName = Fichier(Moities(4, 4, Color.Black, Color.White), ".bmp");
			Appeler(touches, "openToucheFileDialog1_FileOk_1", dlg, new System.ComponentModel.CancelEventArgs());
			Glisser(touches, "dimBar", 4);
			Glisser(touches, "texBar", 10);
			// La moitié noire de chaque touche assombrit le blanc, l'autre le laisse.
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(4, 4).ToArgb());
			Assert.Equal(Color.White.ToArgb(), Affichee(main).GetPixel(6, 4).ToArgb());
			// Sans touche chargée, la barre relâchée ne fait rien.
			TouchePrevForm.CleanAllUp();
			// CleanAllUp is static, so it drops the loaded key for every TouchePrevForm. The black
			// still expected at (4,4) shows that the preview was not recomputed.
			Glisser(touches, "dimBar", 5);
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(4, 4).ToArgb());
		}

		[Fact]
		public void Tubique_DesTubesSurLesContoursSeulement()
		{
			GfxMainForm main = DemarrerAvec(Moities(20, 20, Color.Black, Color.White));
			TubicPrevForm tubic = Filtre<TubicPrevForm>(main, "Effets", "Autres", "Tubique");
			Glisser(tubic, "epaisseurBar", 5);
			// The boundary pixel (10,10) must change, while (2,10) and (17,10), away from the
			// edge, keep the source black and white.
			Assert.NotEqual(Color.White.ToArgb(), Affichee(main).GetPixel(10, 10).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(2, 10).ToArgb());
			Assert.Equal(Color.White.ToArgb(), Affichee(main).GetPixel(17, 10).ToArgb());
			// La couleur de fond choisie remplace l'image sous les tubes.
			Champ<CheckBox>(tubic, "fondCB").Checked = true;
			// fondCB is ticked before the colour is chosen, so the red from the dialog is already
			// in use when the picture-box click handler recomputes.
			ChoisirCouleur(tubic, "fColorDialog", Color.Red, "fondPicBox_Click");
			Assert.Equal(Color.Red.ToArgb(), Affichee(main).GetPixel(2, 10).ToArgb());
		}

		[Fact]
		public void PatchWork_BarresEtCompteursDAccordEtMotifsPoses()
		{
			GfxMainForm main = DemarrerAvecImage(30, 30);
			PatchWorkPrevForm patch = Filtre<PatchWorkPrevForm>(main, "Effets", "Autres", "PatchWork");
			Glisser(patch, "maxBar", 20);
			Assert.Equal(20, Champ<NumericUpDown>(patch, "maxUpDown").Value);
			Champ<NumericUpDown>(patch, "minUpDown").Value = 5;
			Assert.Equal(5, Champ<TrackBar>(patch, "minBar").Value);
			// The private Size field min follows the minimum as a square of that side, 5 gives
			// 5x5.
			Assert.Equal(new Size(5, 5), Champ<Size>(patch, "min"));
			// Image(30,30) is rebuilt for the comparison, which relies on Image producing the same
			// pixels on every call.
			Assert.False(Identiques(Image(30, 30), Affichee(main)));
			// Dans l'ordre normal, chaque pixel reçoit son motif : aucun ne reste transparent.
			foreach (int c in Couleurs(Affichee(main)))
				Assert.NotEqual(0, Color.FromArgb(c).A);
		}

		[Fact]
		public void MinMax_LeMaximumEtaleLePointClair()
		{
			GfxMainForm main = DemarrerAvec(Point(9, 9, Color.Black, 4, 4, Color.White));
			MinMaxPrevForm minmax = Filtre<MinMaxPrevForm>(main, "Effets", "Autres", "MinMax");
			Glisser(minmax, "rayonBar", 3);
			// With radius 3, (5,5) next to the white point is expected at 255, while (7,7) is
			// expected to stay 0.
			Assert.Equal(255, Affichee(main).GetPixel(5, 5).R);
			Assert.Equal(0, Affichee(main).GetPixel(7, 7).R);
		}

		[Fact]
		public void Poileur_LesPoilsAnarchiquesTraversentLaFrontiere()
		{
			GfxMainForm main = DemarrerAvec(Moities(30, 20, Color.Red, Color.Blue));
			PoileurPrevForm poileur = Filtre<PoileurPrevForm>(main, "Effets", "Autres", "Poileur");
			// Dans les zones uniformes, les poils restent couchés dans leur couleur.
			Glisser(poileur, "seuilBar", 10);
			Assert.False(Melangee(Affichee(main)));
			Champ<CheckBox>(poileur, "anarcoCB").Checked = true;
			// The same seuil value is dragged again after ticking anarcoCB, so the checkbox is the
			// only difference between the two Melangee checks.
			Glisser(poileur, "seuilBar", 10);
			Assert.True(Melangee(Affichee(main)));
		}

		[Fact]
		public void Chrome_ChangeLImage()
		{
			GfxMainForm main = DemarrerAvecImage(20, 20);
			ChromePrevForm chrome = Filtre<ChromePrevForm>(main, "Effets", "Autres", "Chrome");
			// Au-delà du dernier seuil, le pixel prend la dernière couleur au lieu de rester transparent.
			Glisser(chrome, "liquidBar", 150);
			Glisser(chrome, "detailsBar", 2);
			// With liquid 150 and details 2, (0,9) is expected black.
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(0, 9).ToArgb());
			Glisser(chrome, "detailsBar", 20);
			Assert.False(Identiques(Image(20, 20), Affichee(main)));
			Cliquer(chrome, "appliquerBut_Click");
			// After Appliquer, the displayed bitmap and the current image must hold the same
			// pixels.
			Assert.True(Identiques(Affichee(main), Courante(main)));
		}

		[Fact]
		public void ContoursPolarises_LeBordVerticalPrendLaCouleurHorizontale()
		{
			GfxMainForm main = DemarrerAvec(Moities(20, 10, Color.Black, Color.White));
			GradMapPrevForm gradMap = Filtre<GradMapPrevForm>(main, "Effets", "Autres", "Contours polarisés");
			Glisser(gradMap, "levelBar", 100);
			// At level 100, the vertical boundary at column 10 is expected to be (150,0,0), while
			// column 3 in a flat half stays black.
			Assert.Equal(Color.FromArgb(150, 0, 0).ToArgb(), Affichee(main).GetPixel(10, 5).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(3, 5).ToArgb());
		}

		[Fact]
		public void Conceptuel_NegatifEtSyntheseSoustractive()
		{
			GfxMainForm main = DemarrerAvec(Point(3, 3, Color.FromArgb(200, 100, 50), 0, 0, Color.FromArgb(200, 100, 50)));
			ConceptPrevForm concept = new ConceptPrevForm();
			// Conceptuel is not opened through a menu here. The form is built directly and passed
			// with its title to the main window's private initPreview.
			Appeler(main, "initPreview", concept, "Conceptuel");
			Champ<RadioButton>(concept, "negColRB").Checked = true;
			// The negative is 255 minus each source channel: 255-200=55, 255-100=155, 255-50=205.
			Assert.Equal(Color.FromArgb(55, 155, 205).ToArgb(), Affichee(main).GetPixel(1, 1).ToArgb());
			Champ<RadioButton>(concept, "synSouRB").Checked = true;
			// Each expected channel equals the mean of the two other source channels:
			// (100+50)/2=75, (200+50)/2=125, (200+100)/2=150.
			Assert.Equal(Color.FromArgb(75, 125, 150).ToArgb(), Affichee(main).GetPixel(1, 1).ToArgb());
		}
	}
}
