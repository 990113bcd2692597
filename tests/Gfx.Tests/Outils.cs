using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Les fenêtres de Windows Forms partagent un seul fil : les tests passent l'un après l'autre.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gfx2.Tests
{
	/// <summary>
	/// Ce que les tests font comme l'utilisateur : le programme installé, une image ouverte, les
	/// clics sur les menus et les boutons (les gestionnaires sont privés, on les atteint par
	/// réflexion).
	/// </summary>
	public static class Outils
	{
		const BindingFlags TOUT = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// Le programme installé comme le fait gfx.sh : la clé HKLM\SOFTWARE\Gfx dans un registre
		/// de Mono propre aux tests.
		/// </summary>
		static Outils()
		{
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "gfx-registre-" + Guid.NewGuid().ToString("N")));
			Installer(true);
			// Les sons d'un test sans installation se cherchent aussi là.
			GfxMainForm.currentDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
		}

		public static void Installer(bool installe)
		{
			if (installe)
			{
				Microsoft.Win32.RegistryKey cle = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Gfx");
				cle.SetValue("BASEPATH", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "//");
				cle.Close();
			}
			else
			{
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Gfx", false);
			}
		}

		/// <summary>
		/// L'élément de menu au bout du chemin de textes, depuis la barre de menus.
		/// </summary>
		public static MenuItem Menu(Form fenetre, params string[] chemin)
		{
			Menu m = fenetre.Menu;
			foreach (string texte in chemin)
			{
				MenuItem trouve = null;
				foreach (MenuItem i in m.MenuItems)
					if (i.Text == texte) trouve = i;
				Assert.True(trouve != null, "pas de menu " + texte);
				m = trouve;
			}
			return (MenuItem)m;
		}

		public static object Champ(object o, string nom)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(nom, TOUT);
				if (f != null) return f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, nom);
		}

		public static T Champ<T>(object o, string nom)
		{
			return (T)Champ(o, nom);
		}

		public static object Appeler(object o, string nom, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(TOUT))
				{
					if (m.Name == nom && m.GetParameters().Length == args.Length)
					{
						try { return m.Invoke(o, args); }
						catch (TargetInvocationException e) { throw e.InnerException; }
					}
				}
			}
			throw new MissingMethodException(o.GetType().Name, nom);
		}

		/// <summary>
		/// Clic sur un élément de menu ou un bouton de la fenêtre.
		/// </summary>
		public static void Cliquer(object fenetre, string gestionnaire)
		{
			Appeler(fenetre, gestionnaire, null, EventArgs.Empty);
		}

		/// <summary>
		/// La fenêtre principale, comme Main la crée, installée dans le dossier des tests.
		/// </summary>
		public static GfxMainForm Demarrer()
		{
			GfxMainForm.SelectionOn = false;
			GfxSelectionToolsForm.CurrentTool = -1;
			GfxSelectionToolsForm.refColSelection = false;
			AdaptateurPrevForm.ColorSelecting = false;
			GfxMainForm main = new GfxMainForm();
			GfxMainForm.mainForm = main;
			main.Show();
			return main;
		}

		/// <summary>
		/// Une image de test : un dégradé du rouge au bleu, du vert croissant vers la droite.
		/// </summary>
		public static Bitmap Image(int w, int h)
		{
			Bitmap b = new Bitmap(w, h);
			for (int x = 0; x < w; x++)
				for (int y = 0; y < h; y++)
					b.SetPixel(x, y, Color.FromArgb(255 - 255 * y / h, 255 * x / w, 255 * y / h));
			return b;
		}

		public static string Fichier(Bitmap b, string extension)
		{
			string chemin = Path.Combine(Path.GetTempPath(), "gfx" + Guid.NewGuid().ToString("N") + extension);
			b.Save(chemin);
			return chemin;
		}

		/// <summary>
		/// Edition > Ouvrir, le fichier choisi dans la boîte de dialogue.
		/// </summary>
		public static void Ouvrir(GfxMainForm main, string chemin)
		{
			OpenFileDialog dlg = Champ<OpenFileDialog>(main, "openFileDialog1");
			dlg.FileName = chemin;
			Appeler(main, "openFileDialog1_FileOk", dlg, new CancelEventArgs());
		}

		public static GfxMainForm DemarrerAvecImage(int w, int h)
		{
			GfxMainForm main = Demarrer();
			Ouvrir(main, Fichier(Image(w, h), ".bmp"));
			return main;
		}

		/// <summary>
		/// Fait une action qui ouvre des boîtes modales et referme celles du type donné quand elles
		/// s'affichent ; rend les textes qu'elles montraient.
		/// </summary>
		public static List<string> FermerDialogues<T>(Action action) where T : Form
		{
			List<string> vus = new List<string>();
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += delegate
			{
				foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
				{
					if (f is T && f.Visible)
					{
						string texte = "";
						foreach (Control c in f.Controls) texte += c.Text + "\n";
						vus.Add(texte);
						f.Dispose();
					}
				}
			};
			t.Start();
			try { action(); }
			finally { t.Stop(); t.Dispose(); }
			return vus;
		}

		internal static IEnumerable<Form> Cast(this FormCollection fc)
		{
			foreach (Form f in fc) yield return f;
		}

		/// <summary>
		/// Ouvre la fenêtre de filtre du menu sur l'image ouverte.
		/// </summary>
		public static T Filtre<T>(GfxMainForm main, params string[] menu) where T : GfxPreviewForm
		{
			Menu(main, menu).PerformClick();
			return (T)main.getPreview();
		}

		/// <summary>
		/// Fait glisser une barre jusqu'à la valeur puis la relâche.
		/// </summary>
		/// <summary>
		/// Le clic qui ouvre la boîte de couleurs de la fenêtre, la couleur choisie, puis OK.
		/// </summary>
		public static void ChoisirCouleur(Form f, string boite, Color couleur, string gestionnaire)
		{
			ColorDialog dlg = Champ<ColorDialog>(f, boite);
			dlg.Color = couleur;
			Timer ok = new Timer();
			ok.Interval = 100;
			ok.Tick += delegate
			{
				Form d = Champ<Form>(dlg, "form");
				if (d != null && d.Visible) d.DialogResult = DialogResult.OK;
			};
			ok.Start();
			try { Cliquer(f, gestionnaire); }
			finally { ok.Dispose(); }
		}

		/// <summary>
		/// Un nombre tapé dans la case, validé comme en la quittant.
		/// </summary>
		public static void Saisir(Form f, string casse, string texte)
		{
			NumericUpDown n = Champ<NumericUpDown>(f, casse);
			n.Text = texte;
			Appeler(n, "ValidateEditText");
		}

		public static void Glisser(Form f, string barre, int valeur, string relache = "someBar_MouseUp")
		{
			TrackBar b = Champ<TrackBar>(f, barre);
			b.Value = valeur;
			Appeler(f, barre + "_Scroll", b, EventArgs.Empty);
			Appeler(f, relache, b, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		}

		/// <summary>
		/// Une image unie de la couleur fond, avec la couleur point en (x, y).
		/// </summary>
		public static Bitmap Point(int w, int h, Color fond, int x, int y, Color point)
		{
			Bitmap b = new Bitmap(w, h);
			using (Graphics g = Graphics.FromImage(b)) g.Clear(fond);
			b.SetPixel(x, y, point);
			return b;
		}

		/// <summary>
		/// Une image coupée en deux couleurs, à gauche et à droite du milieu.
		/// </summary>
		public static Bitmap Moities(int w, int h, Color gauche, Color droite)
		{
			Bitmap b = new Bitmap(w, h);
			for (int x = 0; x < w; x++)
				for (int y = 0; y < h; y++)
					b.SetPixel(x, y, x < w / 2 ? gauche : droite);
			return b;
		}

		/// <summary>
		/// Les couleurs que l'image contient.
		/// </summary>
		public static HashSet<int> Couleurs(Bitmap b)
		{
			HashSet<int> c = new HashSet<int>();
			for (int x = 0; x < b.Width; x++)
				for (int y = 0; y < b.Height; y++)
					c.Add(b.GetPixel(x, y).ToArgb());
			return c;
		}

		/// <summary>
		/// Vrai si l'image a une couleur qui mêle du rouge et du bleu.
		/// </summary>
		public static bool Melangee(Bitmap b)
		{
			foreach (int c in Couleurs(b))
				if (Color.FromArgb(c).R > 0 && Color.FromArgb(c).B > 0) return true;
			return false;
		}

		/// <summary>
		/// Un événement du bouton gauche de la souris en (x, y).
		/// </summary>
		public static MouseEventArgs Souris(int x, int y)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		}

		public static GfxMainForm DemarrerAvec(Bitmap image)
		{
			GfxMainForm main = Demarrer();
			Ouvrir(main, Fichier(image, ".bmp"));
			return main;
		}

		public static Bitmap Affichee(GfxMainForm main)
		{
			return Champ<Bitmap>(main, "imageAffichee");
		}

		public static Bitmap Courante(GfxMainForm main)
		{
			return Champ<Bitmap>(main, "imageCourante");
		}

		/// <summary>
		/// Vrai si les deux images ont les mêmes pixels.
		/// </summary>
		public static bool Identiques(Bitmap a, Bitmap b)
		{
			if (a.Width != b.Width || a.Height != b.Height) return false;
			for (int x = 0; x < a.Width; x++)
				for (int y = 0; y < a.Height; y++)
					if (a.GetPixel(x, y).ToArgb() != b.GetPixel(x, y).ToArgb()) return false;
			return true;
		}
	}

	/// <summary>
	/// Des tests qui ouvrent des fenêtres : toutes sont fermées après chaque test.
	/// </summary>
	public abstract class AvecFenetres : IDisposable
	{
		public virtual void Dispose()
		{
			foreach (Form f in new List<Form>(Application.OpenForms.Cast())) f.Dispose();
		}
	}
}
