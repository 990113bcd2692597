/*
 * Tests for the Effets > Classiques and Effets > Couleurs windows, driven as a user would. Each
 * test opens a window from the menu and moves a bar, ticks a box or picks a colour. It then reads
 * pixels of the displayed preview or, after Appliquer, of the current image. Most inputs are a
 * flat colour with one different point, or two halves, so expected values can be written as the
 * filter's arithmetic, such as a kernel average or a contrast factor. Where exact values would
 * depend on rounding inside a filter, only a property is checked, such as grey output or higher
 * saturation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Gfx2.Tests.Outils;

namespace Gfx2.Tests
{
	/// <summary>
	/// Effets > Classiques et Effets > Couleurs : chaque fenêtre ouverte du menu, un réglage,
	/// l'image qui change comme le dit le filtre.
	/// </summary>
	public class ClassiquesEtCouleursTests : AvecFenetres
	{
		[Fact]
		public void Flou_EtaleUnPointSurSesVoisinsEtSAppliqueALImage()
		{
			GfxMainForm main = DemarrerAvec(Point(9, 9, Color.Black, 4, 4, Color.White));
			FlouPrevForm flou = Filtre<FlouPrevForm>(main, "Effets", "Classiques", "Flou");
			Glisser(flou, "kerBar", 3);
			// With a box of 3, the point at (4,4) gives 255/9 = 28 to its diagonal neighbour
			// (3,3), while (2,2), outside the 3x3 window, stays 0.
			Assert.Equal(255 / 9, Affichee(main).GetPixel(3, 3).R);
			Assert.Equal(0, Affichee(main).GetPixel(2, 2).R);

			Champ<ComboBox>(flou, "typeCombo").SelectedIndex = 1;
			// Blur type 1 is expected to weight the centre by 31 and the diagonal by 20 out of
			// 235. That gives 255*31/235 = 33 at the point and, after applying, 255*20/235 = 21 at
			// (3,3).
			Assert.Equal(255 * 31 / 235, Affichee(main).GetPixel(4, 4).G);
			Cliquer(flou, "appliquerBut_Click");
			// Appliquer writes the filtered result into the current image, which is read here
			// instead of the preview.
			Assert.Equal(255 * 20 / 235, Courante(main).GetPixel(3, 3).B);
		}

		[Fact]
		public void Accentuation_CreuseLEcartAutourDUnPoint()
		{
			GfxMainForm main = DemarrerAvec(Point(9, 9, Color.FromArgb(100, 100, 100), 4, 4, Color.FromArgb(150, 150, 150)));
			SharpPrevForm sharp = Filtre<SharpPrevForm>(main, "Effets", "Classiques", "Accentuation");
			// La barre de force à 0 vaut une force de 50, dès la première case décochée.
			Champ<CheckBox>(sharp, "rougeCB").Checked = false;
			// Worked value with force 50: 7*100+150 = 850, times 8 is 6800, minus 4*16*100 = 6400,
			// plus 5000, gives 5400/50 = 108.
			Assert.Equal((50 * 100 + 8 * (7 * 100 + 150) - 4 * 16 * 100) / 50, Affichee(main).GetPixel(3, 4).G);
			Champ<CheckBox>(sharp, "rougeCB").Checked = true;
			Glisser(sharp, "forceBar", 30);
			// Le point s'étend sur l'anneau intérieur, l'anneau extérieur s'assombrit.
			Assert.Equal((20 * 100 + 8 * (7 * 100 + 150) - 4 * 16 * 100) / 20, Affichee(main).GetPixel(3, 4).R);
			Assert.True(Affichee(main).GetPixel(2, 4).R < 100);
			// The corner (0,8) is far from the point and keeps its source red of 100.
			Assert.Equal(100, Affichee(main).GetPixel(0, 8).R);
			// Une luminosité négative au-delà de la force éclaircit au lieu de noircir.
			Glisser(sharp, "forceBar", 50);
			Glisser(sharp, "lumiBar", -3);
			// With force 50 and lumiBar at -3, red at (3,4) is expected to clip at 255.
			Assert.Equal(255, Affichee(main).GetPixel(3, 4).R);
		}

		[Fact]
		public void Contours_MarqueLeBordVerticalDeLaCouleurChoisie()
		{
			// The halves are built by hand here: columns 0 to 4 are black and 5 to 9 are white.
			Bitmap moitie = new Bitmap(10, 6);
			for (int x = 0; x < 10; x++)
				for (int y = 0; y < 6; y++)
					moitie.SetPixel(x, y, x < 5 ? Color.Black : Color.White);
			GfxMainForm main = DemarrerAvec(moitie);
			ContourPrevForm contour = Filtre<ContourPrevForm>(main, "Effets", "Classiques", "Contours");
			Glisser(contour, "seuilBar", 100);
			Champ<CheckBox>(contour, "hCB").Checked = true;
			Color bord = Affichee(main).GetPixel(5, 3);
			// The boundary pixel must equal exactly the colour Filtre.melange gives for white and
			// YellowGreen at 150.
			Assert.Equal(Filtre.melange(Color.White, Color.YellowGreen, 150), bord);
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(1, 3).ToArgb());
			// La pastille à côté de « Horizontale » montre et change la couleur horizontale.
			PictureBox pastille = Champ<PictureBox>(contour, "hPicBox");
			Assert.Equal(Champ<CheckBox>(contour, "hCB").Top, pastille.Top);
			// The swatch sits on the same row as hCB and shows the current colour of hColorDialog.
			Assert.Equal(Champ<ColorDialog>(contour, "hColorDialog").Color, pastille.BackColor);
		}

		[Fact]
		public void Texture_DonneDuReliefAuxBordsSansToucherAuxAplats()
		{
			GfxMainForm main = DemarrerAvec(Point(9, 9, Color.FromArgb(100, 100, 100), 4, 4, Color.FromArgb(140, 140, 140)));
			TexturePrevForm texture = Filtre<TexturePrevForm>(main, "Effets", "Classiques", "Texture");
			Assert.Equal("Gfx - filtre de texturation", texture.Text);
			Glisser(texture, "forceBar", 2, "forceBar_MouseUp");
			// With force 2 and a step of 40 between point and background, (5,5) is expected at
			// 100-80 = 20 and (3,3) at 100+80 = 180. Only the point's surroundings are lit on one
			// side and shaded on the other.
			Assert.Equal(100 - 2 * 40, Affichee(main).GetPixel(5, 5).R);
			Assert.Equal(100 + 2 * 40, Affichee(main).GetPixel(3, 3).R);
			// The corner (0,0) is in the flat area and keeps 100.
			Assert.Equal(100, Affichee(main).GetPixel(0, 0).R);
		}

		[Fact]
		public void Contraste_EloigneDeLExposition()
		{
			GfxMainForm main = DemarrerAvec(Point(4, 4, Color.FromArgb(200, 100, 127), 0, 0, Color.Black));
			ContrastePrevForm contraste = Filtre<ContrastePrevForm>(main, "Effets", "Couleurs", "Contraste");
			Glisser(contraste, "forceBar", 50);
			Color c = Affichee(main).GetPixel(2, 2);
			// Force 50 scales the distance to 127 by 1.5. R: 127 + (int)109.5 = 236. G: (int)86.5
			// = 86. B, already at 127, is unchanged.
			Assert.Equal(127 + (int)(73 * 1.5), c.R);
			Assert.Equal((int)(127 - 27 * 1.5), c.G);
			Assert.Equal(127, c.B);
		}

		[Fact]
		public void ReductionPalette_NeGardeQueLesCouleursDesBandes()
		{
			GfxMainForm main = DemarrerAvecImage(40, 30);
			SimplexPrevForm simplex = Filtre<SimplexPrevForm>(main, "Effets", "Couleurs", "Réduction palette");
			// Une composante choisie avant tout glissement coupe déjà aux marques montrées.
			Champ<ComboBox>(simplex, "compoCombo").SelectedIndex = 2;
			// compoCombo is set before any bar is moved, and the preview must already have more
			// than one colour.
			Assert.True(Couleurs(Affichee(main)).Count > 1);
			// Le nombre changé aux flèches redispose les marques que le filtre suit.
			Champ<NumericUpDown>(simplex, "detailUpDown").Value = 2;
			Appeler(simplex, "detailUpDown_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			// With 2 levels, after the up-down's MouseUp handler runs, the preview is expected to
			// hold exactly two colours.
			Assert.Equal(2, Couleurs(Affichee(main)).Count);
			Champ<NumericUpDown>(simplex, "detailUpDown").Value = 5;
			Champ<ComboBox>(simplex, "compoCombo").SelectedIndex = 0;
			// The level count was set on the up-down, but the bar's MouseUp handler is the one
			// called. The colours are then counted by hand and 2 to 5 are accepted for 5 levels.
			Appeler(simplex, "detailBar_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			HashSet<int> couleurs = new HashSet<int>();
			for (int x = 0; x < 40; x++)
				for (int y = 0; y < 30; y++)
					couleurs.Add(Affichee(main).GetPixel(x, y).ToArgb());
			Assert.InRange(couleurs.Count, 2, 5);
			Champ<CheckBox>(simplex, "progressifCB").Checked = true;
			// Progressive mode must give different colours on rows 14 and 16 of column 0.
			Assert.True(Affichee(main).GetPixel(0, 14).ToArgb() != Affichee(main).GetPixel(0, 16).ToArgb());
		}

		[Fact]
		public void Coloration_DuNoirEtBlancAuxCouleursVives()
		{
			GfxMainForm main = DemarrerAvec(Point(4, 4, Color.FromArgb(200, 100, 50), 0, 0, Color.Black));
			CouleuriZeurPrevForm col = Filtre<CouleuriZeurPrevForm>(main, "Effets", "Couleurs", "Coloration");
			Glisser(col, "forceBar", -100);
			Color gris = Affichee(main).GetPixel(2, 2);
			// At -100, all three channels are expected to be equal.
			Assert.True(gris.R == gris.G && gris.G == gris.B);
			Glisser(col, "forceBar", 100);
			// At +100, the saturation must rise above the source's own saturation.
			Assert.True(Affichee(main).GetPixel(2, 2).GetSaturation() > Color.FromArgb(200, 100, 50).GetSaturation());
		}

		[Fact]
		public void ReglageRGB_MultiplieLeRouge()
		{
			GfxMainForm main = DemarrerAvec(Point(4, 4, Color.FromArgb(60, 60, 60), 0, 0, Color.Black));
			RatioPrevForm ratio = Filtre<RatioPrevForm>(main, "Effets", "Couleurs", "Réglage RGB");
			Glisser(ratio, "rBar", 20);
			// rBar at 20 is expected to turn 60 into 120, and gBar at -30 to turn 60 into 30.
			Assert.Equal(120, Affichee(main).GetPixel(2, 2).R);
			Glisser(ratio, "gBar", -30);
			Assert.Equal(30, Affichee(main).GetPixel(2, 2).G);
		}

		[Fact]
		public void Palier_ColoreCeQuiPasseLePalier()
		{
			GfxMainForm main = DemarrerAvec(Point(4, 4, Color.FromArgb(200, 0, 0), 0, 0, Color.FromArgb(50, 0, 0)));
			palierPrevForm palier = Filtre<palierPrevForm>(main, "Effets", "Couleurs", "Palier");
			Glisser(palier, "alphaBar", 255);
			// At alpha 255, the (200,0,0) pixel is expected black while the (50,0,0) corner keeps
			// 50.
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(2, 2).ToArgb());
			Assert.Equal(50, Affichee(main).GetPixel(0, 0).R);
			Champ<CheckBox>(palier, "invertCB").Checked = true;
			Assert.Equal(0, Affichee(main).GetPixel(0, 0).R);
			// invertCB swaps the outcome: the corner goes to 0 and the brighter pixel keeps its
			// 200.
			Assert.Equal(200, Affichee(main).GetPixel(2, 2).R);
		}

		[Fact]
		public void Adaptateur_DeplaceLesCouleursDeLEcartEntreLesDeux()
		{
			GfxMainForm main = DemarrerAvec(Point(4, 4, Color.FromArgb(100, 100, 100), 0, 0, Color.Black));
			AdaptateurPrevForm ad = Filtre<AdaptateurPrevForm>(main, "Effets", "Couleurs", "Adaptateur");
			ad.setColor(Color.FromArgb(100, 100, 100), false, AdaptateurPrevForm.RefColor);
			ad.setColor(Color.FromArgb(150, 80, 100), true, AdaptateurPrevForm.NewColor);
			// The source equals the reference colour, so it is expected to become exactly the new
			// colour.
			Assert.Equal(Color.FromArgb(150, 80, 100).ToArgb(), Affichee(main).GetPixel(2, 2).ToArgb());
			Champ<CheckBox>(ad, "vertCB").Checked = false;
			// With green unticked, G stays at the source 100.
			Assert.Equal(100, Affichee(main).GetPixel(2, 2).G);
			// La couleur que les barres ne montrent pas, prise à la boîte, relance aussi le filtre.
			ChoisirCouleur(ad, "newColorDialog", Color.FromArgb(200, 80, 100), "newColorPicBox_Click");
			Assert.Equal(200, Affichee(main).GetPixel(2, 2).R);
			Champ<RadioButton>(ad, "newColRB").Checked = true;
			ChoisirCouleur(ad, "refColorDialog", Color.FromArgb(50, 100, 100), "refColorPicBox_Click");
			// With newColRB checked, changing the reference to (50,100,100) gives R = 100 +
			// (200-50) = 250.
			Assert.Equal(250, Affichee(main).GetPixel(2, 2).R);
		}

		[Fact]
		public void Degrade_PoseUnDegradeDUneCouleurALAutre()
		{
			GfxMainForm main = DemarrerAvec(Point(11, 5, Color.Red, 0, 0, Color.Red));
			DegradePrevForm deg = Filtre<DegradePrevForm>(main, "Effets", "Couleurs", "Dégradé");
			// The expected title contains two spaces after "filtre".
			Assert.Equal("Gfx - filtre  de dégradé", deg.Text);
			Glisser(deg, "alphaBar", 255, "alphaBar_MouseUp");
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(0, 2).ToArgb());
			Assert.Equal(Color.White.ToArgb(), Affichee(main).GetPixel(10, 2).ToArgb());
			Champ<RadioButton>(deg, "verticalRB").Checked = true;
			// In vertical mode, the top row must be uniform across x.
			Assert.Equal(Affichee(main).GetPixel(0, 0).ToArgb(), Affichee(main).GetPixel(10, 0).ToArgb());
			Cliquer(deg, "appliquerBut_Click");
			// After applying, (3,4) on the last row of the 11x5 image is expected white.
			Assert.Equal(Color.White.ToArgb(), Courante(main).GetPixel(3, 4).ToArgb());
		}
	}
}
