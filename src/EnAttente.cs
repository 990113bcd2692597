// Temporary: each class or member here stands with the signature its caller uses until the
// issue named in its exception writes it; none is left once those issues close.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	public class FiltreNegativeColors : Filtre
	{
		public FiltreNegativeColors() { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Bitmap filter(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Color[] filterSeq(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
	public class FiltreSwitchMode : Filtre
	{
		public FiltreSwitchMode() { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Bitmap filter(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Color[] filterSeq(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
	public class FiltreCrazyTV : Filtre
	{
		public FiltreCrazyTV(int bruit, int deformation, int force, bool colorTV) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Bitmap filter(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Color[] filterSeq(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
	public class FiltreGradMap : Filtre
	{
		public FiltreGradMap(int compo, int level, int lumi, int alpha, Color fond, Color h, Color v) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Bitmap filter(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Color[] filterSeq(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public static void CleanAllUp() { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
	public class FiltreTrait : Filtre
	{
		public FiltreTrait(float longueur, int seuil, int zone, int alpha, bool anarco) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Bitmap filter(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Color[] filterSeq(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public static void cleanGradInfo() { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
	public class FiltreSkeleton : Filtre
	{
		public FiltreSkeleton(int seuil, bool invert, int compo, int epaisseur, Color[] couleurs, bool vertical, bool horizontal) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Bitmap filter(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Color[] filterSeq(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
	public class FiltreTouche : Filtre
	{
		public FiltreTouche(Bitmap touche, int dim, int tex) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Bitmap filter(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Color[] filterSeq(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public static void cleanAllUp() { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
	public class FiltreContourMix : Filtre
	{
		public FiltreContourMix(int compo, int seuil, int epaisseur, bool invert, Color fond) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Bitmap filter(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
		public override Color[] filterSeq(Color[] colTab, int w, int h) { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
	public class GfxLoupeForm : Form
	{
		public GfxLoupeForm() { throw new NotImplementedException("Image window tools: selection, colour picking, magnifier, analysis, history, resize"); }
		public void updateCoords(int x, int y) { throw new NotImplementedException("Image window tools: selection, colour picking, magnifier, analysis, history, resize"); }
		public void updateMatrix(Color[] col) { throw new NotImplementedException("Image window tools: selection, colour picking, magnifier, analysis, history, resize"); }
	}
	public class KernelForm : Form
	{
		public int kernelDim;
		public double divVal;
		public CustomPrevForm parentForm;
		public KernelForm(CustomPrevForm p) { throw new NotImplementedException("Effets > Custom: the kernel editor KernelForm"); }
		public int[] getCurKernelVal() { throw new NotImplementedException("Effets > Custom: the kernel editor KernelForm"); }
		public void doCoeffChange(int coeff, int operation, int choix, int index, int[] niveaux) { throw new NotImplementedException("Effets > Custom: the kernel editor KernelForm"); }
		public void saveKernel(string fileName) { throw new NotImplementedException("Effets > Custom: the kernel editor KernelForm"); }
	}
	public partial class PatchWorkPrevForm
	{
		private void maxBar_Scroll(object sender, EventArgs e) { throw new NotImplementedException("Filters: Effets > Autres"); }
		private void minBar_Scroll(object sender, EventArgs e) { throw new NotImplementedException("Filters: Effets > Autres"); }
		private void maxUpDown_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException("Filters: Effets > Autres"); }
		private void minUpDown_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException("Filters: Effets > Autres"); }
	}
}
