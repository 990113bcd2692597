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
				case 6: str = new StringBuilder("Médiane"); break;
				// Any value outside 0 to 6 is shown as red rather than failing.
				default: str = new StringBuilder("Rouge"); break;
			}
			param1.Append("Composante = " + str.ToString());
			// Replaces the whole array with one line, so earlier text is dropped.
			this.infoValues = new string[] {param1.ToString()};
		}
	}
}
