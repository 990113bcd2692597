using System.Drawing;
using System.Text;


namespace Gfx2
{
	public class SobelFilterParams : FilterParams
	{
		public int compo;
		public int invert;
		public int epaisseur;
		public float errorLevel;
		public Color[] colors;

		/// <summary>
		/// cols is kept as given, not copied, and fillInfoValues reads indexes 0 to 2.
		/// </summary>
		public SobelFilterParams(string l, int co, int inv, int ep, float err, Color[] cols) : base (l)
		{
			compo = co;
			invert = inv;
			epaisseur = ep;
			errorLevel = err;
			colors = cols;
		}

		public override void fillInfoValues()
		{
			StringBuilder param1 = new StringBuilder();
			StringBuilder str;
			switch(compo)
			{
				case 0: str = new StringBuilder("Rouge"); break;
				case 1: str = new StringBuilder("Verte"); break;
				case 2: str = new StringBuilder("Bleue"); break;
				case 3: str = new StringBuilder("Saturation"); break;
				case 4: str = new StringBuilder("Brillance"); break;
				case 5: str = new StringBuilder("Teinte"); break;
				// Out-of-range channel indexes display as red.
				default: str = new StringBuilder("Rouge"); break;
			}
			param1.Append("Seuil = " + errorLevel + " - Epaisseur = " + epaisseur + " - Invert = "+invert+ " - Composante = "+str.ToString());
			// Three lines: settings, a heading, then background, horizontal and vertical colours
			// from colors[0..2]; fewer than three colours throws.
			this.infoValues = new string[] {param1.ToString(), new StringBuilder("Couleurs utilisées : ").ToString(), new StringBuilder("Fond: "+colors[0].ToString()+" - Horizontales: "+colors[1].ToString()+" - Verticales: "+colors[2].ToString()).ToString()};
		}
	}
}
