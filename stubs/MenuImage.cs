// Stand-in for Chris.Beckett.MenuImageLib.MenuImage, a third-party component that owner-draws
// menu items with icons. This small replacement draws each item it is given: its text and
// shortcut, separators ("-"), the disabled state, and the ImageList image whose index the string
// names.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Chris.Beckett.MenuImageLib
{
	public class MenuImage : Component
	{
		private const int MARGE = 24;
		private Hashtable indexImages = new Hashtable();
		private ImageList imageList;
		private Font police = SystemInformation.MenuFont;

		public MenuImage(IContainer container)
		{
			container.Add(this);
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		public void SetMenuImage(MenuItem item, string imageIndex)
		{
			indexImages[item] = imageIndex;
			item.MeasureItem += new MeasureItemEventHandler(mesurer);
			item.DrawItem += new DrawItemEventHandler(dessiner);
		}

		private static string texteRaccourci(MenuItem item)
		{
			if (!item.ShowShortcut || item.Shortcut == Shortcut.None)
				return "";
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut);
		}

		private void mesurer(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Text == "-")
			{
				e.ItemHeight = 8;
				e.ItemWidth = 20;
				return;
			}
			string texte = item.Text + "      " + texteRaccourci(item);
			SizeF taille = e.Graphics.MeasureString(texte, police);
			e.ItemWidth = (int)taille.Width + MARGE + 8;
			e.ItemHeight = Math.Max((int)taille.Height + 4, 22);
		}

		private void dessiner(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			Graphics g = e.Graphics;
			Rectangle r = e.Bounds;
			bool choisi = (e.State & DrawItemState.Selected) != 0 && item.Enabled;
			g.FillRectangle(choisi ? SystemBrushes.Highlight : SystemBrushes.Menu, r);
			if (item.Text == "-")
			{
				int y = r.Top + r.Height / 2;
				g.DrawLine(SystemPens.ControlDark, r.Left + MARGE, y, r.Right - 2, y);
				return;
			}
			string index = (string)indexImages[item];
			if (index != null && imageList != null)
			{
				int i = int.Parse(index);
				if (i >= 0 && i < imageList.Images.Count)
					g.DrawImage(imageList.Images[i], r.Left + 2, r.Top + (r.Height - imageList.ImageSize.Height) / 2);
			}
			Brush pinceau = !item.Enabled ? SystemBrushes.GrayText : (choisi ? SystemBrushes.HighlightText : SystemBrushes.MenuText);
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			RectangleF zone = new RectangleF(r.Left + MARGE, r.Top, r.Width - MARGE - 4, r.Height);
			g.DrawString(item.Text, police, pinceau, zone, format);
			format.Alignment = StringAlignment.Far;
			g.DrawString(texteRaccourci(item), police, pinceau, zone, format);
		}
	}
}
