/*
 * Tests for the main window's basic paths: startup with and without installation, opening good and
 * bad files, and saving as JPEG or uncompressed. They also cover quitting, the Noir et blanc
 * filter with apply and cancel, undo and redo with zoom, and the About box. Each test keeps its
 * started window in main. Dispose reinstalls before the base cleanup, so a test that ran
 * Installer(false) does not affect the next one. Modal dialogs are closed by helpers or by timers
 * while the test waits on them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Gfx2.Tests.Outils;

namespace Gfx2.Tests
{
	/// <summary>
	/// Les premiers pas : démarrer, ouvrir, enregistrer, quitter, noir et blanc, annuler, A propos.
	/// </summary>
	public class DemarrageTests : AvecFenetres
	{
		GfxMainForm main;

		public override void Dispose()
		{
			// This runs before base.Dispose, so the installation is restored even when a test
			// removed it.
			Installer(true);
			base.Dispose();
		}

		[Fact]
		public void Demarrer_LaBarreDeMenusEtLesMenusImageEteints()
		{
			main = Demarrer();
			Assert.Equal("Gfx", main.Text);
			// The base directory has its trailing slashes trimmed and one added back, so
			// currentDirectory must end in exactly one '/'.
			Assert.Equal(GfxMainForm.currentDirectory, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/");
			// Menu order is checked by index, so inserting a menu shifts every later check.
			string[] attendus = { "Edition", "Effets", "Déformations", "Stylisation", "Actions", "Analyse", "Fenêtres", "A propos" };
			for (int i = 0; i < attendus.Length; i++)
				Assert.Equal(attendus[i], main.Menu.MenuItems[i].Text);
			Assert.True(Menu(main, "Edition", "Ouvrir").Enabled);
			Assert.False(Menu(main, "Effets").Enabled);
			Assert.False(Menu(main, "Edition", "Enregistrer sous").Enabled);
		}

		[Fact]
		public void Demarrer_SansInstallation_ditMalInstalleEtQuitte()
		{
			Installer(false);
			main = new GfxMainForm();
			// Mono échoue à finir d'afficher la fenêtre que Load vient de fermer.
			var messages = FermerDialogues<GfxMessageForm>(() => Record.Exception(() => main.Show()));
			// Show may throw once Load has closed the window, so Record.Exception absorbs it.
			// Exactly one message, containing "mal installé", must have been shown.
			Assert.Contains("mal installé", Assert.Single(messages));
			Assert.True(main.IsDisposed);
		}

		[Fact]
		public void Ouvrir_MontreLImageDansUneSeuleFenetreImage()
		{
			main = DemarrerAvecImage(40, 30);
			GfxImageForm image = main.getMainImage();
			Assert.StartsWith("Gfx -- ", image.Text);
			Assert.Same(main, image.MdiParent);
			Assert.True(Menu(main, "Effets").Enabled);
			Assert.Equal(40, main.imageWidth);
			// Montrée à sa taille dès l'ouverture, sans l'échelle de la police de la fenêtre.
			Assert.Equal(new Size(40, 30), Champ<PictureBox>(image, "imagePicBox").Size);

			// A second file opened in the same session reuses the same image window and updates
			// its title to the new path.
			string autre = Fichier(Image(20, 10), ".jpg");
			Ouvrir(main, autre);
			Assert.Same(image, main.getMainImage());
			Assert.Equal("Gfx -- " + autre, image.Text);
			Assert.Equal(new Size(20, 10), Courante(main).Size);
		}

		[Fact]
		public void Ouvrir_UnFichierQuiNEstPasUneImage_MontreLErreurSansRienChanger()
		{
			main = Demarrer();
			string texte = Path.GetTempFileName();
			// A temp file holding plain text cannot load as an image. One message is expected,
			// with no image window and Effets still disabled.
			File.WriteAllText(texte, "pas une image");
			var messages = FermerDialogues<GfxMessageForm>(() => Ouvrir(main, texte));
			Assert.Single(messages);
			Assert.Null(main.getMainImage());
			Assert.False(Menu(main, "Effets").Enabled);
		}

		/// <summary>
		/// Edition > Ouvrir comme l'utilisateur : le nom tapé dans la boîte puis son bouton Ouvrir.
		/// Après le message d'erreur fermé par son bouton, la boîte s'ouvre encore.
		/// </summary>
		[Fact]
		public void Ouvrir_ApresLeMessageDErreur_LaBoiteSOuvreEncore()
		{
			main = Demarrer();
			string texte = Path.GetTempFileName();
			File.WriteAllText(texte, "pas une image");
			string[] fichiers = { texte, Fichier(Image(20, 10), ".bmp") };
			int n = 0, messages = 0;
			OpenFileDialog dlg = Champ<OpenFileDialog>(main, "openFileDialog1");
			// Both timers run at 100 ms while the modal open dialog or error message blocks the
			// test. boite types the next name and clicks Open, and message closes any visible
			// GfxMessageForm.
			Timer boite = new Timer(), message = new Timer();
			boite.Interval = message.Interval = 100;
			boite.Tick += delegate
			{
				Form f = Champ<Form>(dlg, "form");
				// The dialog is used only once it is visible and enabled. Once both names are
				// used, the timer does nothing more.
				if (f == null || !f.Visible || !f.Enabled || n == fichiers.Length) return;
				Champ<ComboBox>(dlg, "fileNameComboBox").Text = fichiers[n++];
				Champ<Button>(dlg, "openSaveButton").PerformClick();
			};
			message.Tick += delegate
			{
				// The open forms are copied into a list before iterating, because clicking a close
				// handler can change Application.OpenForms.
				foreach (Form f in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast()))
					if (f is GfxMessageForm && f.Visible) { messages++; Cliquer(f, "closeBut_Click"); }
			};
			boite.Start(); message.Start();
			try
			{
				Cliquer(main, "ouvrirItem_Click");
				Assert.Equal(1, messages);
				Assert.Null(main.getMainImage());
				Cliquer(main, "ouvrirItem_Click");
			}
			finally { boite.Dispose(); message.Dispose(); }
			// n at 2 shows the dialog opened a second time after the error, and the second name
			// then loaded the 20x10 bitmap.
			Assert.Equal(2, n);
			Assert.Equal(new Size(20, 10), Courante(main).Size);
		}

		[Fact]
		public void EnregistrerSous_EcritLImageAfficheeEnJpegOuSansCompression()
		{
			main = DemarrerAvecImage(40, 30);
			string chemin = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
			SaveFileDialog dlg = Champ<SaveFileDialog>(main, "saveFileDialog1");
			dlg.FileName = chemin;
			// FileOk is called directly, and the JPEG options window it opens is then found among
			// the open forms.
			Appeler(main, "saveFileDialog1_FileOk", dlg, new CancelEventArgs());
			JpegSaveOptionForm options = null;
			foreach (Form f in Application.OpenForms.Cast())
				if (f is JpegSaveOptionForm) options = (JpegSaveOptionForm)f;
			Cliquer(options, "OkBut_Click");
			using (Bitmap lu = new Bitmap(chemin))
				Assert.Equal(new Size(40, 30), lu.Size);

			string brut = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
			options = new JpegSaveOptionForm(Affichee(main), brut);
			// With noCompressCB ticked, the PNG read back must match the displayed bitmap pixel
			// for pixel.
			Champ<CheckBox>(options, "noCompressCB").Checked = true;
			Cliquer(options, "OkBut_Click");
			using (Bitmap lu = new Bitmap(brut))
				Assert.True(Identiques(Affichee(main), lu));
		}

		[Fact]
		public void Quitter_FermeLeProgramme()
		{
			main = Demarrer();
			Menu(main, "Edition", "Quitter Gfx").PerformClick();
			Assert.True(main.IsDisposed);
		}

		/// <summary>
		/// Noir et blanc : chaque option prévisualise, Appliquer valide, Annuler remet l'image.
		/// </summary>
		[Fact]
		public void NoirEtBlanc_PrevisualiseAppliqueEtAnnule()
		{
			main = DemarrerAvecImage(20, 10);
			// new Bitmap copies the pixels, so origine keeps the colours from before the filter is
			// applied.
			Bitmap origine = new Bitmap(Courante(main));
			Menu(main, "Effets", "Couleurs", "Noir et blanc").PerformClick();
			NBPrevForm nb = (NBPrevForm)main.getPreview();
			Assert.Equal("Gfx - filtre Noir et Blanc", nb.Text);

			Champ<RadioButton>(nb, "greenRB").Checked = true;
			Color c = Affichee(main).GetPixel(10, 5);
			// With the green option, R and B both take the source's green value.
			Assert.Equal(origine.GetPixel(10, 5).G, c.R);
			Assert.Equal(c.R, c.B);
			// The preview PictureBox shows the form's own courante bitmap.
			Assert.Same(Champ<Bitmap>(nb, "courante"), Champ<PictureBox>(nb, "picBox").Image);

			Cliquer(nb, "appliquerBut_Click");
			Assert.True(nb.IsDisposed);
			Assert.Equal(origine.GetPixel(10, 5).G, Courante(main).GetPixel(10, 5).B);
			// Applying adds exactly one history entry, titled "Filtre noir & blanc".
			Assert.Equal(1, main.getMainImage().getHistorique().getActionNumber());
			Assert.Equal("Filtre noir & blanc", main.getMainImage().getHistorique().getAction(0));

			Bitmap validee = Courante(main);
			Menu(main, "Effets", "Couleurs", "Noir et blanc").PerformClick();
			nb = (NBPrevForm)main.getPreview();
			Champ<RadioButton>(nb, "hueRB").Checked = true;
			Assert.NotSame(validee, Affichee(main));
			Cliquer(nb, "annulerBut_Click");
			// Cancel restores the same bitmap object that was validated before, and adds nothing
			// to the history.
			Assert.Same(validee, Affichee(main));
			Assert.Equal(1, main.getMainImage().getHistorique().getActionNumber());
		}

		[Fact]
		public void AnnulerRefaireEtZoom()
		{
			main = DemarrerAvecImage(20, 10);
			Bitmap origine = Courante(main);
			Menu(main, "Effets", "Couleurs", "Noir et blanc").PerformClick();
			NBPrevForm nb = (NBPrevForm)main.getPreview();
			Champ<RadioButton>(nb, "blueRB").Checked = true;
			Cliquer(nb, "appliquerBut_Click");
			Bitmap filtree = Courante(main);
			Assert.True(Menu(main, "Actions", "Annuler").Enabled);

			Menu(main, "Actions", "Annuler").PerformClick();
			// Undo is expected to bring back the very same bitmap object, not a copy, and Refaire
			// the filtered one.
			Assert.Same(origine, Courante(main));
			Assert.Equal(0, main.getMainImage().getHistorique().getActionNumber());
			Assert.True(Menu(main, "Actions", "Refaire").Enabled);
			Menu(main, "Actions", "Refaire").PerformClick();
			Assert.Same(filtree, Courante(main));
			Assert.Equal(1, main.getMainImage().getHistorique().getActionNumber());

			PictureBox vue = Champ<PictureBox>(main.getMainImage(), "imagePicBox");
			Menu(main, "Actions", "Zoom +").PerformClick();
			// Zoom + doubles the 20x10 view to 40x20, and two Zoom -- halve it twice to 10x5.
			Assert.Equal(new Size(40, 20), vue.Size);
			Menu(main, "Actions", "Zoom --").PerformClick();
			Menu(main, "Actions", "Zoom --").PerformClick();
			Assert.Equal(new Size(10, 5), vue.Size);
		}

		[Fact]
		public void APropos_OuvreLaBoiteDuProgramme()
		{
			main = Demarrer();
			Menu(main, "A propos").PerformClick();
			AProposForm apropos = null;
			foreach (Form f in Application.OpenForms.Cast())
				if (f is AProposForm) apropos = (AProposForm)f;
			Assert.Contains("Gfx", Champ<Label>(apropos, "nomLbl").Text);
			Cliquer(apropos, "closeBut_Click");
			// The close button leaves the About box not visible.
			Assert.False(apropos.Visible);
		}
	}
}
