using System;
using System.Drawing;

namespace Gfx2
{
	public partial class PatchWorkPrevForm
	{
		/// <summary>
		/// Constructeur : les valeurs de départ sont celles des contrôles (tailles 10 et 2, alpha
		/// 100, rectangle, ordre normal).
		/// </summary>
		public PatchWorkPrevForm()
		{
			InitializeComponent();
			max = new Size(maxBar.Value, maxBar.Value);
			min = new Size(minBar.Value, minBar.Value);
			alpha = alphaBar.Value;
			motif = 0;
			ordre = 0;
		}

		/// <summary>
		/// Chaque barre et son compteur restent d'accord, et donnent la taille des motifs.
		/// </summary>
		private void maxBar_Scroll(object sender, EventArgs e)
		{
			max = new Size(maxBar.Value, maxBar.Value);
			maxUpDown.Value = maxBar.Value;
		}

		private void minBar_Scroll(object sender, EventArgs e)
		{
			min = new Size(minBar.Value, minBar.Value);
			minUpDown.Value = minBar.Value;
		}

		private void maxUpDown_ValueChanged(object sender, EventArgs e)
		{
			maxBar.Value = (int)maxUpDown.Value;
			max = new Size(maxBar.Value, maxBar.Value);
		}

		private void minUpDown_ValueChanged(object sender, EventArgs e)
		{
			minBar.Value = (int)minUpDown.Value;
			min = new Size(minBar.Value, minBar.Value);
		}
	}
}
