using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gfx2
{
	public class RGBLayers : PictureBox
	{
		protected int[]		layerOrder;					//Layer 1 slot in layerOrder[0], layer 2 slot in layerOrder[1] and layer 3 slot in layerOrder[2] . Layer numbering is from 0 to 2

		protected Size		cadreSize;					//Size of one layer 
		protected Point		cadreFinLocation;			//The top left corner (in Panel space) where the user should move the image
		protected Point[]	cadresLocation;				//Location of each layer (in Panel space)
		protected Point		mousePosOld;				//Previous mouse position
		protected Point		mousePosCur;				//Current mouse position

		protected int		couche;						//Layer being dragged, -1 when none

		/*constructor: the control at p with size s; the three layers start stacked on the target, a frame of 100 by 100 in its middle*/
		public RGBLayers(Point p, Size s)
		{
			Location= p;
			Size= s;
			layerOrder= new int[] {0,1,2};
			cadreSize= new Size(100,100);
			cadreFinLocation= new Point((s.Width-cadreSize.Width)/2,(s.Height-cadreSize.Height)/2);
			cadresLocation= new Point[3];
			for(int i=0;i<3;i++)
				cadresLocation[i]= new Point(s.Width/2,s.Height/2);
			couche= -1;
			MouseDown+= new MouseEventHandler(rgbLayers_MouseDown);
			MouseMove+= new MouseEventHandler(rgbLayers_MouseMove);
			MouseUp+= new MouseEventHandler(rgbLayers_MouseUp);
		}

		/*function rgbLayers_MouseDown: takes the highest layer under the mouse*/
		protected void rgbLayers_MouseDown(object sender, MouseEventArgs e)
		{
			mousePosOld= new Point(e.X,e.Y);
			couche= -1;
			for(int i=0;i<3 && couche==-1;i++)		//layerOrder[0] is drawn last, so it is the highest
			{
				Point loc= cadresLocation[layerOrder[i]];
				if(Math.Abs(e.X-loc.X)<=cadreSize.Width/2 && Math.Abs(e.Y-loc.Y)<=cadreSize.Height/2)
					couche= layerOrder[i];
			}
		}

		/*function rgbLayers_MouseMove: the layer taken follows the mouse*/
		protected void rgbLayers_MouseMove(object sender, MouseEventArgs e)
		{
			if(couche==-1) return;
			mousePosCur= new Point(e.X,e.Y);
			cadresLocation[couche].Offset(mousePosCur.X-mousePosOld.X,mousePosCur.Y-mousePosOld.Y);
			mousePosOld= mousePosCur;
			Invalidate();
		}

		protected void rgbLayers_MouseUp(object sender, MouseEventArgs e)
		{
			couche= -1;
		}

		/*function getRGBLocation: returns the location of the layers defined by the user in the image space*/
		public Point[] getRGBLocation()
		{
			Point[] loc= new Point[3];

			// Layer locations are centres, so half the size is subtracted to get the top-left
			// corner before measuring from the target. The distance is multiplied by the image
			// size before dividing by the layer size. With a 100-wide layer and a 250-wide image, a
			// centre X of 160 and a target X of 50 give (160-50-50)*250/100 = 150. Y is negated so
			// that upward moves come out positive.
			loc[0]= new Point((cadresLocation[0].X-cadreSize.Width/2-cadreFinLocation.X)*GfxMainForm.mainForm.imageWidth/cadreSize.Width,-(cadresLocation[0].Y-cadreSize.Height/2-cadreFinLocation.Y)*GfxMainForm.mainForm.imageHeight/cadreSize.Height);
			loc[1]= new Point((cadresLocation[1].X-cadreSize.Width/2-cadreFinLocation.X)*GfxMainForm.mainForm.imageWidth/cadreSize.Width,-(cadresLocation[1].Y-cadreSize.Height/2-cadreFinLocation.Y)*GfxMainForm.mainForm.imageHeight/cadreSize.Height);
			loc[2]= new Point((cadresLocation[2].X-cadreSize.Width/2-cadreFinLocation.X)*GfxMainForm.mainForm.imageWidth/cadreSize.Width,-(cadresLocation[2].Y-cadreSize.Height/2-cadreFinLocation.Y)*GfxMainForm.mainForm.imageHeight/cadreSize.Height);

			return loc;
		}

		/*function getLayerOrder: returns the layer order each slot represents the order of the corresponding layer with 0 as the lowest layer and 2 the highest layer*/
		public int[] getLayerOrder()
		{
			// This returns the control's own array, so changes the caller makes to it also change
			// the drawing order.
			return layerOrder;
		}

		/* function drawCadreFin: Draws the place indicator where the layers should be placed*/
		protected void drawCadreFin(Graphics g)
		{
			System.Drawing.Drawing2D.HatchBrush hatch= new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.ZigZag,Color.Black,Color.White);
			Pen p= new Pen(hatch);
			g.DrawRectangle(p,cadreFinLocation.X,cadreFinLocation.Y,cadreSize.Width,cadreSize.Height);		
			p.Dispose();
			hatch.Dispose();
		}

		/* function drawCadres: Draws the layers current location in the Panel */
		protected void drawCadres(Graphics g)
		{
			int	i;
			Point	loc;
			SolidBrush 	brush= null;
			string txt= null;
			Font	font= new Font("acidic",10);

			// The value held in each slot picks the colour and the location. Any value other than
			// 0 or 1 is drawn as blue.
			for(i=2;i>=0;i--)				//Draw the layers in the correct layer order. The lowest layer first and the highest the last.	
			{
				switch(layerOrder[i])
				{
					case 0:
						brush= new SolidBrush(Color.FromArgb(50,Color.Red));
						loc= cadresLocation[0];
					break;

					case 1:
						brush= new SolidBrush(Color.FromArgb(50,Color.Green));
						loc= cadresLocation[1];
					break;

					default:
						brush= new SolidBrush(Color.FromArgb(50,Color.Blue));
						loc= cadresLocation[2];
					break;
				}
				// The 50 alpha keeps the lower layers visible through the upper ones.
				g.FillRectangle(brush,loc.X-cadreSize.Width/2,loc.Y-cadreSize.Height/2,cadreSize.Width,cadreSize.Height);		
				brush.Dispose();
			}

			for(i=2;i>=0;i--)						//Draw the Red,Green or Blue labels on top of the layers
			{
				switch(layerOrder[i])
				{
					case 0:
						loc= cadresLocation[0];
						brush= new SolidBrush(Color.Red);
						txt="R";
					break;

					case 1:
						loc= cadresLocation[1];
						brush= new SolidBrush(Color.Green);
						txt="G";
					break;

					default:
						loc= cadresLocation[2];
						brush= new SolidBrush(Color.Blue);
						txt="B";
					break;
				}
				// The label sits in a 20x20 box centred on the layer centre.
				g.DrawString(txt,font,brush,new RectangleF(loc.X-10,loc.Y-10,20,20));
				brush.Dispose();
			}

			font.Dispose();
		}

		protected override void	OnPaint(PaintEventArgs	pe)
		{
			drawCadres(pe.Graphics);
			// The target outline is drawn after the layers so that no layer covers it.
			drawCadreFin(pe.Graphics);
		}
	}
}
