using System.Drawing;
using Xunit;

namespace Gfx2.Tests
{
	/// <summary>
	/// Les règles sur lesquelles reposent les fenêtres de filtres.
	/// </summary>
	public class ReglesTests
	{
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
			Assert.Equal(255, FiltreNB.niveauDeGris(Color.FromArgb(255, 0, 0), 3));
			Assert.Equal(0, FiltreNB.niveauDeGris(Color.FromArgb(90, 90, 90), 3));
			Assert.Equal(170, FiltreNB.niveauDeGris(Color.FromArgb(0, 0, 255), 5));
			Color[] sortie = new FiltreNB(0).filterSeq(new Color[] { Color.Empty, Color.FromArgb(10, 20, 30) }, 2, 1);
			Assert.Equal(Color.Empty, sortie[0]);
			Assert.Equal(Color.FromArgb(10, 10, 10), sortie[1]);
		}

		class Saisie : GfxPreviewForm
		{
			public int Lire(string t, int min, int max, int lg) { return checkTextIntValue(t, min, max, lg); }
		}

		[Fact]
		public void SaisieDEntiers_RefusNegatifOuValeurRameneeEntreLesBornes()
		{
			Saisie s = new Saisie();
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
	}
}
