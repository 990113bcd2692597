/*
 * Minimal FilterParams subclass whose fillInfoValues always sets one fixed line.
 */
namespace Gfx2
{
	public class ModelFP: FilterParams
	{
		public ModelFP(string l) : base (l)
		{
		}

		public override void fillInfoValues()
		{
			this.infoValues = new string[] {"Infos à afficher"};
		}
	}
}
