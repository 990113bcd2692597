/*
 * These tests call the filter classes directly on small colour arrays, stored row by row as width
 * × height, and check the static helpers that the filter windows depend on. Several filters keep
 * cached tables between calls. The tests check that the same array object comes back until the
 * matching clean method runs, and that it is rebuilt afterwards. The selection-zone and resize
 * tests also build forms without a main window.
 */
using System;
using System.Drawing;
using Xunit;

namespace Gfx2.Tests
{
	/// <summary>
	/// Les règles sur lesquelles reposent les fenêtres de filtres.
	/// </summary>
	public class ReglesTests
	{
		/// <summary>
		/// For (200,100,50): components 0, 1 and 2 give red, green and blue. Mode 4 gives 125,
		/// midway between the largest and smallest components. Mode 6 gives 100.
		/// </summary>
		[Theory]
		[InlineData(0, 200)]
		[InlineData(1, 100)]
		[InlineData(2, 50)]
		[InlineData(4, 125)]
		[InlineData(6, 100)]
		public void FiltreNB_ChaqueComposanteDonneSonGris(int compo, int gris)
		{
			Color c = Color.FromArgb(200, 100, 50);
			Assert.Equal(gris, FiltreNB.niveauDeGris(c, compo));
		}

		[Fact]
		public void FiltreNB_SaturationEtTeinteRameneesA255_VideResteVide()
		{
			// Saturation (mode 3) is rescaled so that pure red gives 255 and grey gives 0. Hue
			// (mode 5) gives 170 for blue, since 240/360 × 255 = 170.
			Assert.Equal(255, FiltreNB.niveauDeGris(Color.FromArgb(255, 0, 0), 3));
			Assert.Equal(0, FiltreNB.niveauDeGris(Color.FromArgb(90, 90, 90), 3));
			Assert.Equal(170, FiltreNB.niveauDeGris(Color.FromArgb(0, 0, 255), 5));
			// An empty colour passes through the filter unchanged, while (10,20,30) becomes grey
			// taken from its red value.
			Color[] sortie = new FiltreNB(0).filterSeq(new Color[] { Color.Empty, Color.FromArgb(10, 20, 30) }, 2, 1);
			Assert.Equal(Color.Empty, sortie[0]);
			Assert.Equal(Color.FromArgb(10, 10, 10), sortie[1]);
		}

		/// <summary>
		/// Subclass that exposes the protected integer parser so it can be called without the
		/// window's text boxes.
		/// </summary>
		class Saisie : GfxPreviewForm
		{
			public int Lire(string t, int min, int max, int lg) { return checkTextIntValue(t, min, max, lg); }
		}

		[Fact]
		public void SaisieDEntiers_RefusNegatifOuValeurRameneeEntreLesBornes()
		{
			Saisie s = new Saisie();
			// A result of -1 means the input was refused. Here that covers text that isn't a
			// number, "123" being longer than the limit of 2 characters, and an empty string. A
			// value out of range is clamped: 35→20 and 0→1. The second parser gives 0 for text
			// that isn't a number, and clamps 5000 to 1000.
			Assert.Equal(-1, s.Lire("abc", 1, 20, 2));
			Assert.Equal(-1, s.Lire("123", 1, 20, 2));
			Assert.Equal(-1, s.Lire("", 1, 20, 2));
			Assert.Equal(20, s.Lire("35", 1, 20, 2));
			Assert.Equal(1, s.Lire("0", 1, 20, 2));
			Assert.Equal(-250, s.checkTextIntValue2("-250", -1000, 1000, 5));
			Assert.Equal(1000, s.checkTextIntValue2("5000", -1000, 1000, 5));
			Assert.Equal(0, s.checkTextIntValue2("x", -1000, 1000, 5));
			s.Dispose();
		}

		/// <summary>
		/// Builds an array of n copies of one colour, used as a uniform image.
		/// </summary>
		static Color[] Uni(Color c, int n)
		{
			Color[] t = new Color[n];
			for (int i = 0; i < n; i++) t[i] = c;
			return t;
		}

		[Fact]
		public void FiltreCustom_ComposantesNonViseesGardeesEtSommesBornees()
		{
			// The kernel is 3 at the centre and 0 elsewhere. On a uniform (100,50,20) image with
			// red and blue selected: red 300 is capped at 255, blue becomes 60, and green stays at
			// 50 because it isn't selected. With -1 instead of 1 the red sum is clamped to 0.
			int[] noyau = { 0, 0, 0, 0, 3, 0, 0, 0, 0 };
			Color[] sortie = new FiltreCustom(3, 1, new int[] { 1, 0, 1 }, noyau).filterSeq(Uni(Color.FromArgb(100, 50, 20), 9), 3, 3);
			Assert.Equal(Color.FromArgb(255, 50, 60), sortie[4]);
			sortie = new FiltreCustom(3, -1, new int[] { 1, 1, 1 }, noyau).filterSeq(Uni(Color.FromArgb(100, 50, 20), 9), 3, 3);
			Assert.Equal(0, sortie[0].R);
			// La somme sur une image Bitmap parcourt la même fenêtre que sur un tableau.
			Bitmap b = new Bitmap(3, 3);
			using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.FromArgb(100, 50, 20));
			// On a uniform bitmap, the window summed around (1,1) gives (150,75,30).
			Assert.Equal(new int[] { 150, 75, 30 }, new FiltreCustom(3, 1, new int[] { 1, 1, 1 }, noyau).sumKernel(1, 1, b));
		}

		[Fact]
		public void FiltreFlou_MemeFlouQueLaFenetre_UnAutreCoteLaisseLImage()
		{
			Color[] image = new Color[25];
			for (int i = 0; i < 25; i++) image[i] = Color.FromArgb(i * 10, 0, 250 - i * 10);
			int[] rgb = { 1, 1, 1 };
			int[] uns = { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
			// A 3×3 blur with parameter 2 must match a custom filter with an all-ones kernel and
			// 9+2 as its second argument. A blur with side 4 returns the image unchanged.
			Assert.Equal(new FiltreCustom(3, 9 + 2, rgb, uns).filterSeq(image, 5, 5), new FiltreFlou(3, 0, 2, rgb).filterSeq(image, 5, 5));
			Assert.Equal(image, new FiltreFlou(4, 0, 0, rgb).filterSeq(image, 5, 5));
		}

		[Fact]
		public void FiltreSobel_FondUniformeEtSeuil()
		{
			Color[] image = { Color.Black, Color.Black, Color.White, Color.White };
			Color[] couleurs = { Color.Blue, Color.Red, Color.Green };
			// Row black, black, white, white. At threshold 100, the two middle pixels on the edge
			// take the second colour and the uniform ends take the first. At threshold 255 no edge
			// passes, so all four are blue.
			Color[] sortie = new FiltreSobel(3, 100, 0, 1, 255, new bool[] { true, true, true }, couleurs).filterSeq(image, 4, 1);
			Assert.Equal(new int[] { Color.Blue.ToArgb(), Color.Red.ToArgb(), Color.Red.ToArgb(), Color.Blue.ToArgb() }, Array.ConvertAll(sortie, c => c.ToArgb()));
			sortie = new FiltreSobel(3, 255, 0, 1, 255, new bool[] { true, true, true }, couleurs).filterSeq(image, 4, 1);
			Assert.Equal(Uni(Color.Blue, 4), sortie);
		}

		[Fact]
		public void FiltreContraste_InverseRapprocheEtCirculaireFaiblitVersLeBord()
		{
			FiltreContraste inverse = new FiltreContraste(100, 100, 0, 0, true, true, true, true);
			// Inverse contrast brings 200 down to 150. In circular mode the factor is 11 at
			// distance 0 and 1 at distance 1, so the effect weakens towards the edge.
			Assert.Equal(150, inverse.filterSeq(Uni(Color.FromArgb(200, 200, 200), 1), 1, 1)[0].R);
			FiltreContraste circ = new FiltreContraste(100, 100, 1, 1, false, true, true, true);
			Assert.Equal(11.0, circ.facteur(0));
			Assert.Equal(1.0, circ.facteur(1));
		}

		[Fact]
		public void FiltreSimplex_BandesEtNuancesGardeesJusquAEffacement()
		{
			FiltreSimplex s = new FiltreSimplex(3, 0, new int[] { 40, 100, 200 }, false, true);
			// With limits {40,100,200}, both 10 and 99 fall in band 0, 100 in band 1 and 255 in
			// band 2.
			Assert.Equal(0, s.bande(10));
			Assert.Equal(0, s.bande(99));
			Assert.Equal(1, s.bande(100));
			Assert.Equal(2, s.bande(255));
			FiltreSimplex.eraseRandTab();
			Color[] image = Uni(Color.FromArgb(120, 120, 120), 50);
			// The random table survives between calls, so filtering twice gives the same result.
			// On grey 120 it changes at least one pixel. After eraseRandTab the table is drawn
			// again and the output differs.
			Color[] un = s.filterSeq(image, 10, 5);
			Assert.Equal(un, s.filterSeq(image, 10, 5));
			Assert.Contains(un, c => c.R != 120);
			FiltreSimplex.eraseRandTab();
			Assert.NotEqual(un, s.filterSeq(image, 10, 5));
		}

		[Fact]
		public void FiltreColorizer_TeinteSaturationLuminositeRendentLaCouleur()
		{
			Color c = Color.FromArgb(200, 100, 50);
			// Converting hue, saturation and brightness back to a colour returns each component
			// within 1 of its value, allowing for rounding.
			Color retour = FiltreColorizer.couleurTSL(c.GetHue(), c.GetSaturation(), c.GetBrightness());
			Assert.InRange(retour.R, 199, 200);
			Assert.InRange(retour.G, 99, 100);
			Assert.InRange(retour.B, 49, 50);
			Color grave = new FiltreColorizer(1, 100).filterSeq(new Color[] { Color.FromArgb(250, 220, 220) }, 1, 1)[0];
			Assert.True(grave.GetBrightness() < 0.7f);
		}

		[Fact]
		public void FiltrePalierEtAdaptateur_FondUniformeEtSensInverse()
		{
			Color[] image = { Color.FromArgb(10, 0, 0), Color.FromArgb(200, 0, 0) };
			// The first pixel has red 10, below the threshold of 100, so it takes the uniform
			// background colour blue. The second pixel, with red 200, becomes white.
			Color[] sortie = new FiltrePalier(0, 100, 255, false, Color.White, true, Color.Blue).filterSeq(image, 2, 1);
			Assert.Equal(new Color[] { Color.Blue, Color.FromArgb(255, 255, 255) }, sortie);
			// Reversed mapping from reference (0,0,0) to (50,0,0): red 10 gives 0 and red 200
			// gives 150.
			sortie = new FiltreAdaptateur(Color.FromArgb(0, 0, 0), Color.FromArgb(50, 0, 0), true, true, true, true).filterSeq(image, 2, 1);
			Assert.Equal(new Color[] { Color.FromArgb(0, 0, 0), Color.FromArgb(150, 0, 0) }, sortie);
		}

		[Fact]
		public void FiltreFluide_FormesDesVaguesEtDirectionsNonCocheesLaisseesTelles()
		{
			// Wave values for shapes 0, 1 and 2 at given phases, with and without inversion,
			// checked to six decimal places.
			Assert.Equal(1, FiltreFluide.vague(0, false, Math.PI / 2), 6);
			Assert.Equal(-1, FiltreFluide.vague(1, true, Math.PI), 6);
			Assert.Equal(0, FiltreFluide.vague(2, false, Math.PI / 2), 6);
			Assert.Equal(-1, FiltreFluide.vague(2, true, -Math.PI / 2), 6);
			Color[] image = new Color[16];
			for (int i = 0; i < 16; i++) image[i] = Color.FromArgb(i, 0, 0);
			// Both direction flags are false, so the image comes back unchanged.
			Assert.Equal(image, new FiltreFluide(100, 100, 0, 0, false, false).filterSeq(image, 4, 4));
		}

		[Fact]
		public void FiltreFishEyeEtPinch_HorsDuRayonRienNeBouge_SensInverse()
		{
			Color[] image = new Color[21 * 21];
			// Red is 10 × column and green is 10 × row. A smaller red value therefore means a
			// sample taken further left.
			for (int i = 0; i < image.Length; i++) image[i] = Color.FromArgb(i % 21 * 10, i / 21 * 10, 0);
			Color[] fish = new FiltreFishEye(new Point(0, 0), 50).filterSeq(image, 21, 21);
			Color[] pinch = new FiltrePinch(new Point(0, 0), 50).filterSeq(image, 21, 21);
			Assert.Equal(image[0], fish[0]);
			Assert.Equal(image[0], pinch[0]);
			// A mi-rayon à droite du centre, le fish eye montre un point plus proche du centre, le
			// pincement un point plus loin.
			Assert.True(fish[15 + 10 * 21].R < image[15 + 10 * 21].R);
			// Pixel (15,10) is tested: the fish eye samples further left (less red) and the pinch
			// further right (more red). Pixel 0, at the corner, is unchanged by both.
			Assert.True(pinch[15 + 10 * 21].R > image[15 + 10 * 21].R);
		}

		[Fact]
		public void FiltreSmartLiner_EtendueSArreteAuChangementDeCouleur_TropLongRaccourciOuSupprime()
		{
			Color[] ligne = new Color[10];
			for (int i = 0; i < 10; i++) ligne[i] = i < 6 ? Color.Red : Color.Blue;
			// On a row of 6 red then 4 blue, the extent found is {3,2}. With the option set to 0
			// over a uniform red area the lines are shortened and some red is left. With the
			// option set to 1 the red is removed entirely.
			Assert.Equal(new int[] { 3, 2 }, FiltreSmartLiner.etendue(ligne, 10, 1, 2, 0, 0));
			Color[] aplat = new Color[20 * 20];
			for (int i = 0; i < aplat.Length; i++) aplat[i] = Color.Red;
			Color[] raccourci = new FiltreSmartLiner(50, 0, 4, 255, 0, true, Color.Black).filterSeq(aplat, 20, 20);
			Color[] supprime = new FiltreSmartLiner(50, 0, 4, 255, 1, true, Color.Black).filterSeq(aplat, 20, 20);
			Assert.Contains(Color.Red.ToArgb(), Array.ConvertAll(raccourci, c => c.ToArgb()));
			Assert.DoesNotContain(Color.Red.ToArgb(), Array.ConvertAll(supprime, c => c.ToArgb()));
		}

		[Fact]
		public void FiltreGradLiner_GradientsGardesJusquACleanAllUpOuAutreComposante()
		{
			Color[] image = new Color[16];
			for (int i = 0; i < 16; i++) image[i] = Color.FromArgb(i % 4 * 60, 0, 0);
			// Gradients are cached per component: asking again for component 0 returns the same
			// array, component 1 returns a different one, and cleanAllUp forces a new array.
			int[][] premiers = FiltreGradLiner.gradientsGardes(image, 4, 4, 0);
			Assert.Same(premiers, FiltreGradLiner.gradientsGardes(image, 4, 4, 0));
			Assert.NotSame(premiers, FiltreGradLiner.gradientsGardes(image, 4, 4, 1));
			int[][] rouge = FiltreGradLiner.gradientsGardes(image, 4, 4, 0);
			FiltreGradLiner.cleanAllUp();
			Assert.NotSame(rouge, FiltreGradLiner.gradientsGardes(image, 4, 4, 0));
		}

		[Fact]
		public void FiltreImpressionniste_SansDirectionRienNeChange_MoyennesGardeesJusquACleanTabs()
		{
			Color[] image = { Color.FromArgb(0, 0, 0), Color.FromArgb(90, 0, 0), Color.FromArgb(30, 0, 0) };
			// With all four direction weights at zero the image is unchanged.
			FiltreImpressionniste f = new FiltreImpressionniste(3, 1, new int[4], false);
			Assert.Equal(image, f.filterSeq(image, 3, 1));
			// Mean red of (0,90,30) is 40. After pixel 2 changes to 120 the cached mean is still
			// 40. Only after cleanTabs is it computed again: (0+90+120)/3 = 70.
			Assert.Equal(40, f.moyenne(image, 3, 1, 1, 0, 1).R);
			image[2] = Color.FromArgb(120, 0, 0);
			Assert.Equal(40, f.moyenne(image, 3, 1, 1, 0, 1).R);
			f.cleanTabs();
			Assert.Equal(70, f.moyenne(image, 3, 1, 1, 0, 1).R);
		}

		[Fact]
		public void FiltreRGBSplitter_ForcesBorneesEtNoirHorsDeLImage()
		{
			Color[] image = { Color.FromArgb(200, 100, 50), Color.FromArgb(10, 20, 30) };
			Point[] decalages = { new Point(1, 0), new Point(0, 0), new Point(0, 0) };
			// The expected values match red being read one pixel to the left: pixel 0 reads
			// outside the image and gets black (0), while pixel 1 gets 200+100, capped at 255.
			// Green drops by 150 to 0, and blue keeps its value.
			Color[] sortie = new FiltreRGBSplitter(new int[] { 100, -150, 0 }, decalages).filterSeq(image, 2, 1);
			Assert.Equal(Color.FromArgb(0, 0, 50), sortie[0]);
			Assert.Equal(Color.FromArgb(255, 0, 30), sortie[1]);
		}

		[Fact]
		public void FiltreSpliner_LaCourbeSArreteSurUnAplatEtAuBord()
		{
			Color[] image = new Color[10 * 10];
			for (int i = 0; i < image.Length; i++) image[i] = i % 10 < 5 ? Color.Black : Color.White;
			FiltreSpliner f = new FiltreSpliner(10, 30, 255);
			// The image is black on the left half and white on the right. From (1,5), in the flat
			// area, the curve is a single point. From (5,0), on the edge, it has 4 points that all
			// stay at x = 5.
			int[][] grad = Filtre.gradients(image, 10, 10, 6);
			Assert.Single(f.courbe(grad, 10, 10, 1, 5));
			PointF[] courbe = f.courbe(grad, 10, 10, 5, 0);
			Assert.Equal(4, courbe.Length);
			Assert.All(courbe, p => Assert.Equal(5f, p.X));
		}

		[Fact]
		public void FiltreSkeletonEtTrait_SeuilInverseEtZonesATraiter()
		{
			FiltreSkeleton sk = new FiltreSkeleton(100, false, 0, 1, new Color[2], true, true);
			FiltreSkeleton inverse = new FiltreSkeleton(100, true, 0, 1, new Color[2], true, true);
			// Red exactly at the threshold of 100 passes. With the inverse flag it fails, and 99
			// passes.
			Assert.True(sk.passe(Color.FromArgb(100, 0, 0)));
			Assert.False(inverse.passe(Color.FromArgb(100, 0, 0)));
			Assert.True(inverse.passe(Color.FromArgb(99, 0, 0)));
			// With a limit of 150, mode 0 accepts 10 but not 100, mode 1 does the opposite, and
			// mode 2 accepts 10.
			Assert.True(new FiltreTrait(5, 5, 0, 150, false).dansLaZone(10));
			Assert.False(new FiltreTrait(5, 5, 0, 150, false).dansLaZone(100));
			Assert.True(new FiltreTrait(5, 5, 1, 150, false).dansLaZone(100));
			Assert.False(new FiltreTrait(5, 5, 1, 150, false).dansLaZone(10));
			Assert.True(new FiltreTrait(5, 5, 2, 150, false).dansLaZone(10));
		}

		[Fact]
		public void FiltreGradMap_LaToleranceEffaceLesGradientsFaibles_CleanAllUpOublieLesGradients()
		{
			Color[] image = { Color.FromArgb(0, 0, 0), Color.FromArgb(40, 0, 0), Color.FromArgb(40, 0, 0) };
			Color[] tout = new FiltreGradMap(0, 100, 0, 255, Color.Blue, Color.Red, Color.Green).filterSeq(image, 3, 1);
			Color[] fort = new FiltreGradMap(0, 50, 0, 255, Color.Blue, Color.Red, Color.Green).filterSeq(image, 3, 1);
			// With tolerance 100, pixel 1 gets red 160 × 255 / 1020. With tolerance 50 its
			// gradient is dropped and it takes blue. CleanAllUp on the gradient map also clears
			// the gradient cache held by Filtre.
			Assert.Equal(Color.FromArgb(160 * 255 / 1020, 0, 0), tout[1]);
			Assert.Equal(Color.Blue, fort[1]);
			int[][] gardes = Filtre.gradientsGardes(image, 3, 1, 0);
			FiltreGradMap.CleanAllUp();
			Assert.NotSame(gardes, Filtre.gradientsGardes(image, 3, 1, 0));
		}

		[Fact]
		public void ZonesDeSelection_RectangleCoupeAuBordEtBaguetteSurLeRouge()
		{
			GfxSelectionToolsForm outils = new GfxSelectionToolsForm(null);
			Color[] image = new Color[4 * 3];
			for (int i = 0; i < image.Length; i++) image[i] = Color.FromArgb(i % 4 < 2 ? 10 : 200, 0, 0);
			// The image is 4 wide: columns 0–1 have red 10 and columns 2–3 have red 200. Rectangle
			// (2,2,2,2) is cut at the bottom edge to indices 10 and 11, and its other two cells
			// are left at 0.
			Assert.Equal(new[] { 10, 11, 0, 0 }, outils.findRectangleZone(image, new Rectangle(2, 2, 2, 2), 4));
			// Autour du rouge 10 à 30 près : les deux colonnes de gauche, ligne par ligne.
			int[] zone = outils.findBaguetteZone(image, new Point(0, 1), 4);
			// The zone is sorted first because the order in which it is filled isn't checked.
			System.Array.Sort(zone);
			Assert.Equal(new[] { 0, 1, 4, 5, 8, 9 }, zone);
			outils.Dispose();
		}

		[Fact]
		public void ReDimForm_SansProportionLaHauteurNeSuitPas()
		{
			// Built without a main window. With the ratio box unchecked, width 30→60 gives 200%
			// width but leaves the height at 20.
			ReDimForm redim = new ReDimForm(null, new Size(30, 20));
			System.Windows.Forms.CheckBox proportion = Tests.Outils.Champ<System.Windows.Forms.CheckBox>(redim, "ratioCB");
			proportion.Checked = false;
			Tests.Outils.Champ<System.Windows.Forms.NumericUpDown>(redim, "lPixUpDown").Value = 60;
			Assert.Equal(20, Tests.Outils.Champ<System.Windows.Forms.NumericUpDown>(redim, "hPixUpDown").Value);
			Assert.Equal(200, Tests.Outils.Champ<System.Windows.Forms.NumericUpDown>(redim, "lPrcUpDown").Value);
			redim.Dispose();
		}
	}
}
