// Stand-in for UtilityLibrary.WinControls.HSkinnedSlider, a third-party skinned slider control:
// a small working horizontal slider with the members CouleuriZeurPrevForm uses. The background
// bitmap is drawn behind the track and the first image of the tracker list marks the value.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UtilityLibrary.WinControls
{
	public class HSkinnedSlider : Control
	{
		private int minimum = 0;
		private int maximum = 100;
		private int valeur = 0;
		private ImageList trackerImageList;

		public event EventHandler ValueChanged;

		public HSkinnedSlider(Bitmap background, ImageList trackerImages)
		{
			BackgroundImage = background;
			trackerImageList = trackerImages;
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public int Minimum
		{
			get { return minimum; }
			set { minimum = value; Value = valeur; Invalidate(); }
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; Value = valeur; Invalidate(); }
		}

		public int Value
		{
			get { return valeur; }
			set
			{
				int v = Math.Max(minimum, Math.Min(maximum, value));
				if (v != valeur)
				{
					valeur = v;
					Invalidate();
					if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		public ImageList TrackerImageList
		{
			get { return trackerImageList; }
			set { trackerImageList = value; Invalidate(); }
		}

		private int trackerX()
		{
			if (maximum <= minimum) return 0;
			return (valeur - minimum) * (Width - 1) / (maximum - minimum);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int x = trackerX();
			if (trackerImageList != null && trackerImageList.Images.Count > 0)
			{
				Image tracker = trackerImageList.Images[0];
				e.Graphics.DrawImage(tracker, x - tracker.Width / 2, (Height - tracker.Height) / 2);
			}
			else
			{
				e.Graphics.FillRectangle(Brushes.DarkGreen, x - 2, 0, 5, Height);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left) suivre(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left) suivre(e.X);
		}

		private void suivre(int x)
		{
			if (Width > 1)
				Value = minimum + (int)Math.Round((double)x * (maximum - minimum) / (Width - 1));
		}
	}
}
