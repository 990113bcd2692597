/*
 * Holds the settings for one filter and turns them into readable text. The constructor only stores
 * the values it is given. The fillInfoValues override then builds five display lines from them
 * into infoValues.
 */
using System.Drawing;


namespace Gfx2
{
	public class EsquisseFilterParams : FilterParams
	{
		public int nbLayer;
		public int seuilMin;
		public int seuilMax;
		public int invert;
		public int compo;
		public Color[] colors;

		public EsquisseFilterParams(string l, int co, int inv, int nbl, int smax, int smin, Color[] cols) : base (l)
		{
			compo = co;
			invert = inv;
			seuilMax = smax;
			seuilMin = smin;
			nbLayer = nbl;
			colors = cols;
		}

		public override void fillInfoValues() {
			string nomCompo;
			// Channel index 0 to 5 stands for red, green, blue, saturation, brightness and hue;
			// any other value is shown as red.
			switch(compo)
			{
				case 0: nomCompo = "Composante : Rouge"; break;
				case 1: nomCompo = "Composante : Verte"; break;
				case 2: nomCompo = "Composante : Bleue"; break;
				case 3: nomCompo = "Composante : Saturation"; break;
				case 4: nomCompo = "Composante : Brillance"; break;
				case 5: nomCompo = "Composante : Teinte"; break;
				default: nomCompo = "Composante : Rouge"; break;
			}

			// colors needs at least three entries, read as background, horizontal and vertical
			// colour; fewer throws IndexOutOfRangeException.
			this.infoValues = new string[] {"Invert : "+invert+" - Nombre de couches : "+nbLayer, "Seuil minimal : "+seuilMin+" - Seuil maximal : "+seuilMax, nomCompo, "Couleurs : ", "Fond: "+colors[0].ToString()+" - Horizontales: "+colors[1].ToString()+" - Verticales: "+colors[2].ToString()};
		}
	}
}
