using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Gfx2.Tests.Outils;

namespace Gfx2.Tests
{
	/// <summary>
	/// Déformations et Stylisation : chaque fenêtre ouverte du menu, un réglage, l'image qui
	/// change comme le dit le filtre.
	/// </summary>
	public class DeformationsEtStylisationTests : AvecFenetres
	{
		/// <summary>
		/// Le rouge de chaque pixel dit sa colonne, le vert sa ligne.
		/// </summary>
		static Bitmap Repere(int w, int h)
		{
			Bitmap b = new Bitmap(w, h);
			for (int x = 0; x < w; x++)
				for (int y = 0; y < h; y++)
					b.SetPixel(x, y, Color.FromArgb(x * 6, y * 6, 0));
			return b;
		}

		[Fact]
		public void Fluide_FaitOndulerLesLignes()
		{
			GfxMainForm main = DemarrerAvec(Repere(40, 40));
			FluidePrevForm fluide = Filtre<FluidePrevForm>(main, "Déformations", "Fluide");
			Champ<CheckBox>(fluide, "horizontalCB").Checked = true;
			Glisser(fluide, "hBar", 1000, "bar_MouseUp");
			Assert.Equal(0, Affichee(main).GetPixel(20, 0).R - 20 * 6);
			// Au quart de la première vague, la ligne glisse d'un quart de la largeur.
			Assert.Equal((20 - 10) * 6, Affichee(main).GetPixel(20, 5).R);
			Assert.Equal(5 * 6, Affichee(main).GetPixel(20, 5).G);
		}

		[Fact]
		public void FishEye_GrossitAutourDuCentreChoisiALaSouris()
		{
			GfxMainForm main = DemarrerAvec(Repere(41, 41));
			FishEyePrevForm fish = Filtre<FishEyePrevForm>(main, "Déformations", "Fish eye");
			Glisser(fish, "forceBar", 50);
			Assert.Equal(25 * 6, Affichee(main).GetPixel(30, 20).R);
			Assert.Equal(20 * 6, Affichee(main).GetPixel(20, 20).R);

			// Un clic aux trois quarts de la largeur et au quart de la hauteur de la vignette.
			PictureBox centre = Champ<PictureBox>(fish, "centerPicBox");
			MouseEventArgs clic = Souris(centre.Width * 3 / 4, centre.Height / 4);
			Appeler(fish, "centerPicBox_MouseDown", centre, clic);
			Appeler(fish, "centerPicBox_MouseMove", centre, clic);
			Appeler(fish, "centerPicBox_MouseUp", centre, clic);
			Assert.InRange(Champ<TrackBar>(fish, "xBar").Value, 45, 50);
			Assert.InRange(Champ<TrackBar>(fish, "yBar").Value, 45, 50);
			// Le centre est vers (30, 10) : il ne bouge presque pas, l'ancien centre s'en écarte.
			Assert.InRange(Affichee(main).GetPixel(30, 10).R, 29 * 6, 31 * 6);
			Assert.InRange(Affichee(main).GetPixel(30, 10).G, 9 * 6, 11 * 6);
			Assert.NotEqual(20 * 6, Affichee(main).GetPixel(20, 20).R);
			// Une force négative tapée dans la case est ramenée à 0, comme sur la barre.
			Saisir(fish, "forceUpDown", "-10");
			Assert.Equal(0, Champ<TrackBar>(fish, "forceBar").Value);
		}

		[Fact]
		public void Pincement_ResserreVersLeCentre()
		{
			GfxMainForm main = DemarrerAvec(Repere(41, 41));
			PinchPrevForm pinch = Filtre<PinchPrevForm>(main, "Déformations", "Pincement");
			Saisir(pinch, "forceUpDown", "-10");
			Assert.Equal(0, Champ<TrackBar>(pinch, "forceBar").Value);
			Glisser(pinch, "forceBar", 50);
			Assert.Equal(34 * 6, Affichee(main).GetPixel(30, 20).R);
			Cliquer(pinch, "appliquerBut_Click");
			Assert.Equal(34 * 6, Courante(main).GetPixel(30, 20).R);
		}

		[Fact]
		public void Gradient_DeplaceLesPixelsSelonLaTexture()
		{
			GfxMainForm main = DemarrerAvec(Repere(40, 10));
			WarpPrevForm warp = Filtre<WarpPrevForm>(main, "Déformations", "Gradient");
			Bitmap rampe = new Bitmap(40, 10);
			for (int x = 0; x < 40; x++)
				for (int y = 0; y < 10; y++)
					rampe.SetPixel(x, y, Color.FromArgb(x * 5, x * 5, x * 5));
			Assert.True((bool)Appeler(warp, "loadTexFile", Fichier(rampe, ".bmp"), 1));
			ComboBox textures = Champ<ComboBox>(warp, "texCombo");
			textures.SelectedIndex = textures.Items.Count - 1;
			Glisser(warp, "forceBar", 51);
			// Gradient de la rampe : 4 x 2 x 5 = 40, déplacement 51 x 40 / 1020 = 2 pixels.
			Assert.Equal(12 * 6, Affichee(main).GetPixel(10, 5).R);
			Glisser(warp, "iterationBar", 3);
			Assert.Equal(16 * 6, Affichee(main).GetPixel(10, 5).R);
			// Sans texture chargée, la barre relâchée ne fait rien.
			WarpPrevForm.CleanAllUp();
			Glisser(warp, "forceBar", 20);
			Assert.Equal(16 * 6, Affichee(main).GetPixel(10, 5).R);
		}

		[Fact]
		public void Liner_TireDesTraitsDansLesZonesDeCouleurVoisine()
		{
			GfxMainForm main = DemarrerAvec(Moities(40, 40, Color.Red, Color.Blue));
			LinerPrevForm liner = Filtre<LinerPrevForm>(main, "Stylisation", "Liner");
			Glisser(liner, "alphaBar", 255);
			Champ<CheckBox>(liner, "fondCB").Checked = true;
			HashSet<int> c = Couleurs(Affichee(main));
			Assert.Contains(Color.Black.ToArgb(), c);
			Assert.Contains(Color.Red.ToArgb(), c);
			Assert.Subset(new HashSet<int> { Color.Black.ToArgb(), Color.Red.ToArgb(), Color.Blue.ToArgb() }, c);
			Glisser(liner, "limBar", 10);
			Assert.Equal(new HashSet<int> { Color.Black.ToArgb() }, Couleurs(Affichee(main)));
		}

		[Fact]
		public void FractaLiner_FaitPousserDesBranchesDesPixelsQuiPassentLeSeuil()
		{
			GfxMainForm main = DemarrerAvec(Moities(60, 30, Color.Black, Color.White));
			FractaLinerPrevForm fracta = Filtre<FractaLinerPrevForm>(main, "Stylisation", "FractaLiner");
			Champ<CheckBox>(fracta, "fondCB").Checked = true;
			Bitmap b = Affichee(main);
			Assert.Contains(Color.White.ToArgb(), Couleurs(b));
			// Les traits partent de la moitié blanche, et ne vont pas plus loin que la limite.
			for (int y = 0; y < 30; y++)
				Assert.Equal(Color.Black.ToArgb(), b.GetPixel(2, y).ToArgb());
			// Les cases du seuil, de la limite et de l'opacité règlent le filtre comme les barres.
			Champ<NumericUpDown>(fracta, "seuilUpDown").Value = 40;
			Champ<NumericUpDown>(fracta, "limitUpDown").Value = 30;
			Champ<NumericUpDown>(fracta, "alphaUpDown").Value = 100;
			Assert.Equal(40, Champ<TrackBar>(fracta, "seuilBar").Value);
			Assert.Equal(30, Champ<TrackBar>(fracta, "limitBar").Value);
			Assert.Equal(100, Champ<TrackBar>(fracta, "alphaBar").Value);
		}

		[Fact]
		public void GradLiner_NePoseDesTraitsQueSurLesContours()
		{
			GfxMainForm main = DemarrerAvec(Moities(40, 20, Color.FromArgb(200, 0, 0), Color.FromArgb(20, 0, 0)));
			GradLinerPrevForm grad = Filtre<GradLinerPrevForm>(main, "Stylisation", "GradLiner");
			Champ<CheckBox>(grad, "fondCB").Checked = true;
			Glisser(grad, "densityBar", 50);
			Bitmap b = Affichee(main);
			Assert.NotEqual(Color.Black.ToArgb(), b.GetPixel(19, 10).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), b.GetPixel(5, 10).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), b.GetPixel(35, 10).ToArgb());
		}
	}
}
