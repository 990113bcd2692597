/*
 * Stores the channel, inversion flag, thickness, threshold and colours for one filter.
 * fillInfoValues turns them into three display lines in infoValues.
 */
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
			StringBuilder message = new StringBuilder();
			string nomCompo;
			// Channel index 0 to 5 stands for red, green, blue, saturation, brightness and hue;
			// other values are shown as red.
			switch(compo)
			{
				case 0: nomCompo = "Rouge"; break;
				case 1: nomCompo = "Verte"; break;
				case 2: nomCompo = "Bleue"; break;
				case 3: nomCompo = "Saturation"; break;
				case 4: nomCompo = "Brillance"; break;
				case 5: nomCompo = "Teinte"; break;
				default: nomCompo = "Rouge"; break;
			}
			message.Append("Seuil = " + errorLevel + " - Epaisseur = " + epaisseur + " - Invert = "+invert+ " - Composante = "+nomCompo);
			// colors needs at least three entries, shown as background, horizontal and vertical
			// colour.
			this.infoValues = new string[] {message.ToString(), "Couleurs utilisées : ", "Fond: "+colors[0].ToString()+" - Horizontales: "+colors[1].ToString()+" - Verticales: "+colors[2].ToString()};
		}
	}
}
