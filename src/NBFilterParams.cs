using System.Text;


namespace Gfx2
{
	// noir et blanc
	public class NBFilterParams : FilterParams
	{
		/// <summary>
		/// Channel index, 0 to 6: red, green, blue, saturation, brightness, hue, median in that order.
		/// </summary>
		public int compo;

		public NBFilterParams(string l, int co) : base (l)
		{
			compo = co;
		}

		public override void fillInfoValues()
		{
			StringBuilder message = new StringBuilder();
			string nomCompo;
			switch(compo)
			{
				case 0: nomCompo = "Rouge"; break;
				case 1: nomCompo = "Verte"; break;
				case 2: nomCompo = "Bleue"; break;
				case 3: nomCompo = "Saturation"; break;
				case 4: nomCompo = "Brillance"; break;
				case 5: nomCompo = "Teinte"; break;
				case 6: nomCompo = "Médiane"; break;
				// Any value outside 0 to 6 is shown as red rather than failing.
				default: nomCompo = "Rouge"; break;
			}
			message.Append("Composante = " + nomCompo);
			// Replaces the whole array with one line, so earlier text is dropped.
			this.infoValues = new string[] {message.ToString()};
		}
	}
}
