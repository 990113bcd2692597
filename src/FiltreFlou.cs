using System;
using System.Drawing;

namespace Gfx2
{
	/// <summary>
	/// Filtre flou : le filtre par noyau avec les noyaux de la fenêtre de flou (uniforme, gaussien,
	/// quadrillage) et sa correction de luminosité.
	/// </summary>
	public class FiltreFlou : FiltreCustom
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="ks">Côté du noyau (3, 5 ou 7 ; un autre côté laisse l'image telle quelle)</param>
		/// <param name="flouType">0 uniforme, 1 gaussien, 2 quadrillage</param>
		/// <param name="lumi">Correction de luminosité, ajoutée au facteur de division</param>
		/// <param name="rgb">Composantes visées</param>
		public FiltreFlou(int ks, int flouType, int lumi, int[] rgb) : base(1, 1, rgb, new int[] {1})
		{
			int[] kern = FlouPrevForm.makeKernel(flouType, ks, ref division);
			division += lumi;
			if (division <= 0) division = 1;
			kernelSide = (int)Math.Sqrt(kern.Length);
			setKernel(kern);
		}
	}
}
