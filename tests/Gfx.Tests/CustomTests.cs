/*
 * Tests for the Effets > Custom window and its kernel editor. The editor is opened from the custom
 * preview and changed through its operations window or doCoeffChange. The kernel is then saved to
 * and reloaded from a .ker file in KernelForm.kernelDir(), and used to filter a 9x9 image with one
 * white point. getCurKernelVal returns the kernel as a flat array read row by row. Files get
 * unique Guid names and are deleted inside the test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Gfx2.Tests.Outils;

namespace Gfx2.Tests
{
	/// <summary>
	/// Effets > Custom : l'éditeur de noyau, ses opérations, l'enregistrement et le chargement
	/// d'un noyau, le test et l'application.
	/// </summary>
	public class CustomTests : AvecFenetres
	{
		/// <summary>
		/// Simulates Enter in a text box by calling its KeyPress handler with '\r' and a null
		/// sender.
		/// </summary>
		static void Entree(object fenetre, string gestionnaire)
		{
			Appeler(fenetre, gestionnaire, null, new KeyPressEventArgs('\r'));
		}

		/// <summary>
		/// Opens Custom on the 9x9 point image, clicks the kernel button and returns the editor
		/// from the private kerForm field. The custom window comes back through out.
		/// </summary>
		static KernelForm Editeur(out CustomPrevForm custom)
		{
			GfxMainForm main = DemarrerAvec(Point(9, 9, Color.Black, 4, 4, Color.White));
			custom = Filtre<CustomPrevForm>(main, "Effets", "Custom");
			Cliquer(custom, "noyauBut_Click");
			return Champ<KernelForm>(custom, "kerForm");
		}

		[Fact]
		public void Custom_NoyauModifieEnregistreRechargeTesteEtApplique()
		{
			CustomPrevForm custom;
			KernelForm noyau = Editeur(out custom);
			// Editeur does not return the main window, so it is taken from the static
			// GfxMainForm.mainForm.
			GfxMainForm main = GfxMainForm.mainForm;
			Assert.True(noyau.Visible);

			// Opérations : + 1 sur tout le noyau, qui laisse le centre à 2 ; le diviseur suit la somme.
			Cliquer(noyau, "operationBut_Click");
			MultiplyKernelForm operations = Champ<MultiplyKernelForm>(noyau, "multiplyForm");
			Champ<ComboBox>(operations, "operationCombo").SelectedIndex = 2;
			Champ<TextBox>(operations, "coeffTBox").Text = "1";
			Entree(operations, "coeffTBox_KeyPress");
			Assert.Equal(new[] { 1, 1, 1, 1, 2, 1, 1, 1, 1 }, noyau.getCurKernelVal());
			// The divisor 10 is the new sum: 8 cells at 1 plus 2 at the centre.
			Assert.Equal(10, noyau.divVal);

			// Enregistré sous un nom, effacé, puis rechargé depuis la liste.
			string nom = "essai" + Guid.NewGuid().ToString("N");
			Cliquer(noyau, "saveBut_Click");
			SaveKernelForm enregistrer = Champ<SaveKernelForm>(noyau, "saveForm");
			Champ<TextBox>(enregistrer, "textBox1").Text = nom;
			Cliquer(enregistrer, "button1_Click");
			string fichier = Path.Combine(KernelForm.kernelDir(), nom + ".ker");
			// The file name is the typed name plus ".ker", placed in kernelDir.
			Assert.True(File.Exists(fichier));
			Champ<ComboBox>(operations, "operationCombo").SelectedIndex = 0;
			Champ<TextBox>(operations, "coeffTBox").Text = "0";
			Entree(operations, "coeffTBox_KeyPress");
			// Operation 0 with coefficient 0 is expected to zero all nine cells.
			Assert.Equal(new int[9], noyau.getCurKernelVal());
			Champ<ComboBox>(noyau, "loadCombo").SelectedItem = nom;
			// The file is deleted right after the selection, so the values checked next prove that
			// selecting the name loaded the kernel at once.
			File.Delete(fichier);
			Assert.Equal(new[] { 1, 1, 1, 1, 2, 1, 1, 1, 1 }, noyau.getCurKernelVal());

			Cliquer(custom, "testBut_Click");
			// Kernel sum 10: the centre gives 255*2/10 = 51 and each neighbour 255/10 = 25.
			Assert.Equal(255 * 2 / 10, Affichee(main).GetPixel(4, 4).R);
			Assert.Equal(255 / 10, Affichee(main).GetPixel(3, 5).G);
			Cliquer(custom, "appliquerBut_Click");
			Assert.Equal(255 / 10, Courante(main).GetPixel(5, 5).B);
		}

		/// <summary>
		/// Sous Mono, un bouton de moins de 23 pixels de haut, une fois la fenêtre mise à l'échelle,
		/// est dessiné sans son texte ; le libellé du noyau se lit en entier. Touches aussi.
		/// </summary>
		[Fact]
		public void BoutonsEtLibelle_AssezGrandsPourLeurTexte()
		{
			GfxMainForm main = DemarrerAvecImage(10, 10);
			CustomPrevForm custom = Filtre<CustomPrevForm>(main, "Effets", "Custom");
			Assert.InRange(Champ<Button>(custom, "noyauBut").Height, 23, 100);
			Assert.InRange(Champ<Button>(custom, "testBut").Height, 23, 100);
			Label libelle = Champ<Label>(custom, "noyauLbl");
			// The label's height must be at least that of its text measured with word wrapping at
			// its own width.
			Assert.InRange(libelle.Height, TextRenderer.MeasureText(libelle.Text, libelle.Font, new Size(libelle.Width, 0), TextFormatFlags.WordBreak).Height, 100);
			TouchePrevForm touches = Filtre<TouchePrevForm>(main, "Effets", "Autres", "Touches");
			Assert.InRange(Champ<Button>(touches, "touchePersoBut").Height, 23, 100);
		}

		[Fact]
		public void Editeur_FermeIlEstARefaire()
		{
			CustomPrevForm custom;
			KernelForm noyau = Editeur(out custom);
			noyau.Close();
			// Closing the editor sets kerFormKilled, and the next click on the kernel button
			// builds a new KernelForm.
			Assert.True(custom.kerFormKilled);
			Cliquer(custom, "noyauBut_Click");
			Assert.NotSame(noyau, Champ<KernelForm>(custom, "kerForm"));
		}

		[Fact]
		public void DoCoeffChange_LignesColonnesCarresEtDivisionParZero()
		{
			CustomPrevForm custom;
			KernelForm noyau = Editeur(out custom);
			// Index 1 gives a 5x5 kernel, so k[12] is the centre and k[6] lies on the inner 3x3
			// ring.
			Champ<ComboBox>(noyau, "dimCombo").SelectedIndex = 1;
			noyau.doCoeffChange(0, 0, 0, 1, new int[3]);
			noyau.doCoeffChange(1, 2, 0, 1, new int[3]);
			// L'anneau du carré 5 est multiplié, le carré 3 du centre ne l'est pas.
			noyau.doCoeffChange(3, 0, 3, 1, new[] { 0, 1, 0 });
			int[] k = noyau.getCurKernelVal();
			Assert.Equal(3, k[0]);
			Assert.Equal(1, k[6]);
			Assert.Equal(1, k[12]);
			// La ligne 2 et la colonne 5 seules.
			noyau.doCoeffChange(10, 2, 1, 2, new int[3]);
			noyau.doCoeffChange(1, 3, 2, 5, new int[3]);
			k = noyau.getCurKernelVal();
			// Indices 5 to 9 are the second row of the 5x5 kernel, and k[4] is the last cell of
			// the first row.
			Assert.Equal(new[] { 13, 11, 11, 11, 12 }, new[] { k[5], k[6], k[7], k[8], k[9] });
			Assert.Equal(2, k[4]);
			noyau.doCoeffChange(0, 1, 0, 1, new int[3]);
			// This call is expected to leave every cell as it was.
			Assert.Equal(k, noyau.getCurKernelVal());
		}

		[Fact]
		public void FichierKer_AllerRetourAvecLeDiviseurSaisi()
		{
			CustomPrevForm custom;
			KernelForm noyau = Editeur(out custom);
			// Index 2 gives a 7x7 kernel, which lu.kerDim checks after the reload.
			Champ<ComboBox>(noyau, "dimCombo").SelectedIndex = 2;
			noyau.doCoeffChange(-2, 2, 1, 7, new int[3]);
			Champ<CheckBox>(noyau, "divCB").Checked = true;
			Champ<TextBox>(noyau, "divTBox").Text = "-4";
			Assert.Equal(-4, noyau.divVal);
			string nom = "essai" + Guid.NewGuid().ToString("N") + ".ker";
			// saveKernel gets a bare file name and writes it under kernelDir, as the path given to
			// loadKernel shows.
			noyau.saveKernel(nom);
			KernelParam lu = KernelForm.loadKernel(Path.Combine(KernelForm.kernelDir(), nom));
			File.Delete(Path.Combine(KernelForm.kernelDir(), nom));
			Assert.Equal(7, lu.kerDim);
			Assert.True(lu.div);
			// The divisor is used only with divCB ticked. The negative value -4 typed in divTBox
			// must survive the file round trip.
			Assert.Equal(-4, lu.divVal);
			Assert.Equal(noyau.getCurKernelVal(), lu.coeffs);
		}
	}
}
