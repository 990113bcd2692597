/*
 * Each test starts the main form on a small synthetic image and opens one window from the Effets >
 * Artistiques menu. It reaches that window's private controls, fields and handlers by name through
 * the helpers of Outils and AvecFenetres. Then it compares pixels of the displayed image
 * (Affichee) or of the current image (Courante) with what the filter should give. A setting change
 * is followed by a bar drag or a handler call before the pixels are checked.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Gfx2.Tests.Outils;

namespace Gfx2.Tests
{
	/// <summary>
	/// Effets > Artistiques : chaque fenêtre ouverte du menu, un réglage, l'image qui change
	/// comme le dit le filtre.
	/// </summary>
	public class ArtistiquesTests : AvecFenetres
	{
		[Fact]
		public void Impressionniste_LesTouchesMelangentLesCouleursQuEllesTraversent()
		{
			GfxMainForm main = DemarrerAvec(Moities(30, 20, Color.Red, Color.Blue));
			PeinturePrevForm peinture = Filtre<PeinturePrevForm>(main, "Effets", "Artistiques", "Impressioniste");
			Champ<CheckBox>(peinture, "horizontalCB").Checked = false;
			Champ<CheckBox>(peinture, "diagDroiteCB").Checked = false;
			Champ<CheckBox>(peinture, "diagGaucheCB").Checked = false;
			// Des touches verticales ne traversent pas la frontière.
			Glisser(peinture, "longueurBar", 7);
			Assert.False(Melangee(Affichee(main)));
			Champ<CheckBox>(peinture, "horizontalCB").Checked = true;
			// The same drag is repeated after each setting change, and the assertion follows it.
			Glisser(peinture, "longueurBar", 7);
			Assert.True(Melangee(Affichee(main)));
			// Le style chaotique choisi passe au filtre.
			Champ<ComboBox>(peinture, "toucheCombo").SelectedIndex = 1;
			Glisser(peinture, "longueurBar", 7);
			// The combo choice is read from the filter object the form built (field Fimp), not
			// from the form itself.
			Assert.True(Champ<bool>(Champ(peinture, "Fimp"), "chaotique"));
			Cliquer(peinture, "appliquerBut_Click");
			// After appeler, the check is on the main form's current image, no longer only on the
			// displayed one.
			Assert.True(Melangee(Courante(main)));
		}

		[Fact]
		public void SeparationRGB_LeCadreRougeDeplaceLaCoucheRouge()
		{
			GfxMainForm main = DemarrerAvec(Point(100, 100, Color.Black, 50, 50, Color.White));
			RGBSplitPrevForm split = Filtre<RGBSplitPrevForm>(main, "Effets", "Artistiques", "Séparation RGB");
			SplitterForm splitter = Champ<SplitterForm>(split, "splitter");
			RGBLayers couches = Champ<RGBLayers>(splitter, "rgbLayers");
			// Les trois cadres sont empilés au milieu, le rouge dessus : on le tire de 10 vers la
			// droite et de 10 vers le haut.
			Appeler(couches, "rgbLayers_MouseDown", couches, new MouseEventArgs(MouseButtons.Left, 1, 125, 125, 0));
			Appeler(couches, "rgbLayers_MouseMove", couches, new MouseEventArgs(MouseButtons.Left, 0, 135, 115, 0));
			Appeler(couches, "rgbLayers_MouseUp", couches, new MouseEventArgs(MouseButtons.Left, 1, 135, 115, 0));
			// The splitter's own rgb_MouseUp comes after the three mouse handlers of the layer
			// control, with that control as the sender, and the assertions follow it.
			Appeler(splitter, "rgb_MouseUp", couches, new MouseEventArgs(MouseButtons.Left, 1, 135, 115, 0));
			// The drag is +10 on x and -10 on y, so the red part of the white pixel at (50, 50)
			// lands at (60, 40). Left with only green and blue, the pixel at (50, 50) becomes (0,
			// 255, 255).
			Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), Affichee(main).GetPixel(60, 40).ToArgb());
			Assert.Equal(Color.FromArgb(0, 255, 255).ToArgb(), Affichee(main).GetPixel(50, 50).ToArgb());
			// Sur une image de 150, le cadre tiré de 10 décale la couche de 15.
			Ouvrir(main, Fichier(Image(150, 150), ".bmp"));
			Assert.Equal(new Point(15, 15), couches.getRGBLocation()[0]);
		}

		[Fact]
		public void ReliefEtPalette_LesBordsPrennentDuRelief()
		{
			GfxMainForm main = DemarrerAvec(Moities(20, 10, Color.Black, Color.White));
			GradSimplexPrevForm relief = Filtre<GradSimplexPrevForm>(main, "Effets", "Artistiques", "relief et red. palette");
			// Compte changé aux flèches puis composante choisie : le filtre coupe aux marques.
			Champ<NumericUpDown>(relief, "detailUpDown").Value = 2;
			Champ<ComboBox>(relief, "compoCombo").SelectedIndex = 1;
			// (2, 5) and (17, 5) lie on either side of the middle of the 20-wide image.
			Assert.NotEqual(Affichee(main).GetPixel(2, 5), Affichee(main).GetPixel(17, 5));
			// Une seule marque ne se tire pas.
			Champ<NumericUpDown>(relief, "detailUpDown").Value = 1;
			// With detailUpDown at 1, the mark box is disabled.
			Assert.False(Champ<PictureBox>(relief, "simplexPicBox").Enabled);
			Champ<NumericUpDown>(relief, "detailUpDown").Value = 5;
			Glisser(relief, "forceBar", 200);
			Assert.Equal(Color.Black.ToArgb(), Affichee(main).GetPixel(2, 5).ToArgb());
			Assert.Equal(Color.White.ToArgb(), Affichee(main).GetPixel(17, 5).ToArgb());
			// Far from the edge both halves keep their colour, while x = 9, just left of the
			// middle, gains some red.
			Assert.True(Affichee(main).GetPixel(9, 5).R > 0);
		}

		[Fact]
		public void AttenuationDAmplitude_LimiteChaqueComposanteEtInverse()
		{
			GfxMainForm main = DemarrerAvec(Point(4, 4, Color.White, 0, 0, Color.Black));
			CurbPrevForm curb = Filtre<CurbPrevForm>(main, "Effets", "Artistiques", "Atténuation d'amplitude");
			Glisser(curb, "redBar", 100);
			// A white pixel becomes (100, 150, 150) with redBar at 100.
			Assert.Equal(Color.FromArgb(100, 150, 150).ToArgb(), Affichee(main).GetPixel(1, 1).ToArgb());
			Champ<CheckBox>(curb, "invertCB").Checked = true;
			// Inverting maps each component to 255 minus its value: 255 - 100 = 155 and 255 - 150
			// = 105.
			Assert.Equal(Color.FromArgb(155, 105, 105).ToArgb(), Affichee(main).GetPixel(1, 1).ToArgb());
			// The black pixel has 0 on each component, and inverting turns every 0 into 255.
			Assert.Equal(Color.White.ToArgb(), Affichee(main).GetPixel(0, 0).ToArgb());
		}

		[Fact]
		public void Spliner_UneCourbeSuitLeContour()
		{
			// Red fills x 0 to 13 and blue fills x 14 to 29, so the boundary lies between columns
			// 13 and 14.
			Bitmap image = new Bitmap(30, 30);
			for (int x = 0; x < 30; x++)
				for (int y = 0; y < 30; y++)
					image.SetPixel(x, y, x < 14 ? Color.Red : Color.Blue);
			GfxMainForm main = DemarrerAvec(image);
			SplinerPrevForm spliner = Filtre<SplinerPrevForm>(main, "Effets", "Artistiques", "Spliner");
			Glisser(spliner, "alphaBar", 255);
			bool bleuie = false;
			for (int y = 0; y < 30; y++)
			{
				// Column 13 must gain blue in at least one row, while column 2 must stay pure red
				// in every row.
				bleuie |= Affichee(main).GetPixel(13, y).B > 0;
				Assert.Equal(Color.Red.ToArgb(), Affichee(main).GetPixel(2, y).ToArgb());
			}
			Assert.True(bleuie);
		}

		[Fact]
		public void MultiLayer_LaDeuxiemeCoucheTraverseLaFrontiere()
		{
			GfxMainForm main = DemarrerAvec(Moities(30, 20, Color.Red, Color.Blue));
			// The window is built directly and handed to the main form's initPreview with the name
			// "MultiLayer", not opened from the menu.
			MultiLayerPrevForm multi = new MultiLayerPrevForm();
			Appeler(main, "initPreview", multi, "MultiLayer");
			// Une couche de touches verticales ne mêle pas les deux moitiés ; une seconde,
			// horizontale, les mêle.
			Champ<CheckBox>(multi, "c2CB").Checked = false;
			// The test leaves c1verticalCB untouched and clears the three other direction boxes of
			// layer 1.
			foreach (string d in new[] { "c1horizontalCB", "c1diagDroiteCB", "c1diagGaucheCB" })
				Champ<CheckBox>(multi, d).Checked = false;
			// Calling someTBox_KeyPress with '\r' runs the filter; the sender is null.
			Appeler(multi, "someTBox_KeyPress", null, new KeyPressEventArgs('\r'));
			Assert.False(Melangee(Affichee(main)));
			Champ<CheckBox>(multi, "c2CB").Checked = true;
			// For layer 2 the test leaves c2horizontalCB untouched and clears the three other
			// direction boxes.
			foreach (string d in new[] { "c2verticalCB", "c2diagDroiteCB", "c2diagGaucheCB" })
				Champ<CheckBox>(multi, d).Checked = false;
			Appeler(multi, "someTBox_KeyPress", null, new KeyPressEventArgs('\r'));
			Assert.True(Melangee(Affichee(main)));
		}
	}
}
