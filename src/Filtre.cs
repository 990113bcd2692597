/*
 * Filter helpers that work on a square window of side kernelSide centred on pixel (x, y) of a
 * row-major Color array (index x + y*w); one overload reads a Bitmap instead. setKernel must run
 * after kernelSide is set. The sum* families weight each in-image neighbour by kernel, then either
 * average over a count of nonzero weights or divide by a caller's divisor. The score family
 * reduces the window to one number, and the give*Max/Min family picks one neighbour colour against
 * a threshold. Merge methods turn colour arrays into alpha layers stacked with SourceOver,
 * reporting progress through an optional dialog mapped by setProgressInterval. Static helpers
 * build bitmaps from arrays, blend colours, draw lines and compute Sobel gradients cached between
 * calls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using QuartzTypeLib;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Gfx2
{
	/// <summary>
	/// Filtre est une classe contenant des outils permettant de réaliser des algorithmes de traitements d'images.
	/// Elle est surtout utilisé pour créer des filtres dans le logiciel Photo Numérique, qui n'est déjà plus un jeune logiciel...
	/// </summary>
	public abstract class Filtre
	{
		/// <summary>
		/// RED to RGB (0 to 6) are the channel codes that sumRGBKernel and sumRGBKernel2 switch on,
		/// with 3 meaning red+green, 4 green+blue and 5 red+blue. The score and min/max dispatchers
		/// read 3, 4 and 5 as saturation, brightness and hue instead, so SATURATION, BRIGHTNESS and
		/// HUE (7 to 9) are not the codes those methods expect.
		/// </summary>
		public const int RED=0;
		public const int GREEN=1;
		public const int BLUE=2;
		public const int RG=3;
		public const int GB=4;
		public const int RB=5;
		public const int RGB=6;
		public const int SATURATION=7;
		public const int BRIGHTNESS=8;
		public const int HUE=9;
		/// <summary>
		/// These mode codes reuse the values 0 to 3 of the channel codes, so a bare int only has
		/// meaning through the parameter it is passed to.
		/// </summary>
		public const int ADD_VAL=0;
		public const int SUB_VAL=1;
		public const int TAKE_UP=2;
		public const int TAKE_DOWN=3;
		protected GfxMainForm mainForm;
		/// <summary>
		/// Flattened row-major weights, kernelSide*kernelSide long, filled by setKernel; the sum
		/// and score methods index it by b, the position of the neighbour in the window scan.
		/// </summary>
		protected int[] kernel;
		/// <summary>
		/// Side of the square window. Odd sides centre on the pixel; every window loop derives its
		/// half-size from it as (kernelSide+1)/2.
		/// </summary>
		protected int kernelSide;
		protected int endProg;
		/// <summary>
		/// Three flags for red, green and blue read by the sumKernel overloads; a channel is
		/// convolved only when its flag is 1, otherwise the centre pixel's value is returned for
		/// it.
		/// </summary>
		protected int[] RGBchoice;
		protected int[] TSLchoice;
		protected StopEvent signalStop;
		/// <summary>
		/// Set by setStopMe or by the stop signal, for subclasses to poll during long loops.
		/// </summary>
		protected bool stopMe;
		/// <summary>
		/// Filter that receives the stop request forwarded by signal_StopEvent.
		/// </summary>
		protected Filtre filtreCourant;
		/// <summary>
		/// Current progress in the 0..100 scale before interval mapping; mergeMultiLayers starts
		/// its own count from this value.
		/// </summary>
		protected double progressVal;
		/// <summary>
		/// initProgressVal and maxProgressVal bound the slice of the dialog bar that this filter's
		/// 0..100 progress is mapped into.
		/// </summary>
		protected double maxProgressVal;
		protected double initProgressVal;
		/// <summary>
		/// Width, in progress points, that mergeMultiLayers adds to progressVal while it builds its
		/// layers.
		/// </summary>
		protected int mergingProgress;
		/// <summary>
		/// Optional progress dialog; while it is null, the progress setters only pump window
		/// messages.
		/// </summary>
		protected GfxProgressDBoxForm pdbf;
		#region filtres de base
		/// <summary>
		/// Construteur. Récupère la frame principale.
		/// </summary>
		public Filtre()
		{
			// Takes the form from a static field on GfxMainForm, so each filter shares the one
			// main form.
			mainForm=GfxMainForm.mainForm;
			new StopEvent();
			stopMe=false;
			// The default interval 0..100 makes setProgressDialogVal pass its value through
			// unchanged until a caller narrows it.
			setProgressInterval(0,100);
		}
		/// <summary>
		/// filter returns a finished Bitmap, while filterSeq returns the colour array, in the same
		/// row-major w by h layout as its input, so results can be chained.
		/// </summary>
		public abstract Bitmap filter(Color[] colTab,int w,int h);
		public abstract Color[] filterSeq(Color[] colTab,int w,int h);
		public void setProgressDialog(GfxProgressDBoxForm pdf)
		{
			pdbf=pdf;
		}
		/// <summary>
		/// Maps p from 0..100 into the current interval. With init 20, max 60 and p 50 the dialog
		/// gets 20 + 50*40/100 = 40.
		/// </summary>
		public void setProgressDialogVal(double p)
		{
			if(pdbf != null)
			{
				pdbf.setProgression(initProgressVal+(p*(maxProgressVal-initProgressVal)/100));
				// Lets the UI repaint and handle a stop click while the filter keeps the UI thread
				// busy.
				Application.DoEvents();
			}
		}
		/// <summary>
		/// Unlike setProgressDialogVal, p goes to the dialog without interval mapping, and messages
		/// are pumped even when no dialog is set.
		/// </summary>
		public void setProgressVal(double p)
		{
			if(pdbf != null)
			{
				pdbf.setProgression(p);
			}
			Application.DoEvents();
		}
		public void setProgressInterval(double init,double max)
		{
			initProgressVal=init;
			maxProgressVal=max;
		}
		/// <summary>
		/// Envoyer au filtre l'ordre de stopper l'opération en cours.
		/// </summary>
		public void setStopMe(bool b)
		{
			stopMe=b;
		}
		/// <summary>
		/// Quand le signal StopEvent est déclenché, le filtre courant doit arrêter son travail et faire les dernières opérations pour terminer correctement (et rapidement) son travail...
		/// </summary>
		public void signal_StopEvent(Object sender, StopEventArgs e)
		{
			// Sets the own flag first, so the stop still holds if forwarding fails.
			stopMe=true;
			try
			{
				// The catch also swallows the NullReferenceException raised when no current filter
				// has been set.
				filtreCourant.setStopMe(true);
			}
			catch(Exception) {}
		}
		public void setEndProg(int e)
		{
			endProg=e;
		}
		/// <summary>
		/// Choisir la picto-matrice du filtre. C'est un peu l'essence de ces algos matriciels, les multiples factorisations de kern réussissent de plus en plus à décliner des combinaisons inédites différentes des kern de base, permettant de lisser, flouter, exagérer des contrastes de couleurs, etc...
		/// </summary>
		public void setKernel(int[] kern)
		{
			// Copies kern rather than keeping a reference, so the caller may reuse its array; kern
			// needs at least kernelSide*kernelSide entries or the copy throws.
			int i=0;
			// kernelSide must be set before calling, since it sizes the array; the loop copies
			// all kernelSide*kernelSide weights.
			kernel = new int[kernelSide*kernelSide];
			for(;i<kernelSide*kernelSide;i++){ kernel[i]=kern[i]; }
		}
		/// <summary>
		/// Weighted neighbourhood average on a Bitmap. n starts at 1 and gains one per in-image
		/// neighbour with a nonzero weight, so a 3x3 all-ones kernel on an interior pixel whose red
		/// values are all 90 gives 810 / 10 = 81. Results are not clamped, so negative weights can
		/// yield values outside 0..255.
		/// </summary>
		public int[] sumKernel(int x, int y, Bitmap im)
		{
			int n=1;
			// The half-size x2 makes the window run from -(x2-1) to x2-1. An even side such as 4
			// gives x2 = 2, a 3x3 window in which only the first nine weights are read.
			int x2=(kernelSide+1)/2;
			int[] s={0,0,0};
			int maxW=im.Width;
			int maxH=im.Height;
			int a;
			int b=0;
			s[0]=0;
			s[1]=0;
			s[2]=0;
			// The window runs from -(x2-1) to x2-1 as in the Color[] overloads, e.g. kernelSide 3
			// gives -1..1 and index b reaches 8.
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					// Neighbours outside the image are skipped and not counted in n, so edge
					// pixels are averaged over fewer terms.
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < maxW && (y+i) < maxH)
					{
						Color c=im.GetPixel(x+a,y+i);
						if(RGBchoice[0]==1){s[0]=s[0]+(kernel[b]*c.R);}
						if(RGBchoice[1]==1){s[1]=s[1]+(kernel[b]*c.G);}
						if(RGBchoice[2]==1){s[2]=s[2]+(kernel[b]*c.B);}
						// n counts only nonzero weights, so zero entries in the kernel change
						// neither the sum nor the divisor.
						if(kernel[b] != 0){n++;}
					}
					a++;
					b++;
				}
			}
			// A channel left out of RGBchoice keeps the centre pixel's own value instead of a sum.
			if(RGBchoice[0]==1)
			{
				s[0]=(int)((double)s[0]/(double)n);
			}
			else
			{
				s[0]=im.GetPixel(x,y).R;
			}
			if(RGBchoice[1]==1)
			{
				s[1]=(int)((double)s[1]/(double)n);
			}
			else
			{
				s[1]=im.GetPixel(x,y).G;
			}
			if(RGBchoice[2]==1)
			{
				s[2]=(int)((double)s[2]/(double)n);
			}
			else
			{
				s[2]=im.GetPixel(x,y).B;
			}
			return s;
		}
		/// <summary>
		/// Returns the window's colours as a kernelSide*kernelSide array in the same row-by-row
		/// order used to index kernel, so entry k matches weight k.
		/// </summary>
		public Color[] giveKernel(int x,int y,Color[] cTab,int w,int h)
		{
			int x2=(kernelSide+1)/2;
			int iValue;
			int nn=kernelSide*kernelSide;
			Color[] colTab=new Color[nn];
			// Positions that fall outside the image keep this red fill, which marks them as out of
			// bounds.
			for(iValue=0;iValue<nn;) {colTab[iValue++]=Color.Red;}
			try
			{
				iValue=0;
				for(int i=-(x2-1);i<x2;i++)
				{
					int a=-(x2-1);
					while(a < x2)
					{
						if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
						{
							colTab[iValue]=cTab[x+a+(y+i)*w];
						}
						a++;
						iValue++;
					}
				}
			}
			catch(Exception) {}
			return colTab;
		}
		/// <summary>
		/// Same average as the Bitmap overload, but reads the row-major array at x + y*w, which
		/// must have at least w*h entries.
		/// </summary>
		public int[] sumKernel(int x, int y, Color[] cTab,int w,int h)
		{
			int n=1;
			int x2=(kernelSide+1)/2;
			int[] s={0,0,0};
			int a;
			int b=0;
			int mult=0;
			s[0]=0;
			s[1]=0;
			s[2]=0;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							// For an odd side, b stays below kernelSide*kernelSide, so the modulo
							// leaves the index unchanged.
							mult=kernel[b%(kernelSide*kernelSide)];
							if(RGBchoice[0]==1){s[0]=s[0]+(mult*c.R);}
							if(RGBchoice[1]==1){s[1]=s[1]+(mult*c.G);}
							if(RGBchoice[2]==1){s[2]=s[2]+(mult*c.B);}
							if(mult != 0){n++;}
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			if(RGBchoice[0]==1)
			{
				s[0]=(int)((double)s[0]/(double)n);
			}
			else
			{
				// Channels not selected come from the centre pixel at index x + y*w.
				s[0]=cTab[x+y*w].R;
			}
			if(RGBchoice[1]==1)
			{
				s[1]=(int)((double)s[1]/(double)n);
			}
			else
			{
				s[1]=cTab[x+y*w].G;
			}
			if(RGBchoice[2]==1)
			{
				s[2]=(int)((double)s[2]/(double)n);
			}
			else
			{
				s[2]=cTab[x+y*w].B;
			}
			return s;
		}

		/// <summary>
		/// Dispatches on the RED..RGB codes; any value outside 0 to 6 falls back to red only.
		/// correction is passed through unchanged.
		/// </summary>
		public int[] sumRGBKernel(int x,int y,Color[] cTab,int w,int h,int choix,int correction)
		{
			switch(choix)
			{
				case 0:
					return sumRKernel(x,y,cTab,w,h,correction);
				case 1:
					return sumGKernel(x,y,cTab,w,h,correction);
				case 2:
					return sumBKernel(x,y,cTab,w,h,correction);
				case 3:
					return sumRGKernel(x,y,cTab,w,h,correction);
				case 5:
					return sumRBKernel(x,y,cTab,w,h,correction);
				case 4:
					return sumGBKernel(x,y,cTab,w,h,correction);
				case 6:
					return sumGRBKernel(x,y,cTab,w,h,correction);			
				default:
					return sumRKernel(x,y,cTab,w,h,correction);
			}
		}

		/// <summary>
		/// Averages red alone over the window and copies green and blue from the centre pixel. The
		/// divisor is 1 + correction + the count of nonzero in-image weights. With correction -1
		/// and a full 3x3 window of nonzero weights, n is 9, the true mean of the nine products.
		/// </summary>
		public int[] sumRKernel(int x, int y, Color[] cTab,int w,int h,int correction)
		{
			int n=1;
			int sommeR=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;
			int[] colTab={0,0,0};

			// correction shifts the divisor before counting; a negative value can push n to 0 or
			// below, which the guard after the loop raises back to 1.
			n=n+correction;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								sommeR=sommeR+(mult*c.R);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			// Keeps the division defined when correction is very negative or every weight is zero;
			// for example correction -1 with no nonzero weight leaves n at 0, raised to 1.
			if(n<1){n=1;};
			colTab[0]=(int)((double)sommeR/(double)n);
			colTab[1]=cTab[x+y*w].G;
			colTab[2]=cTab[x+y*w].B;

			// Clamps every channel to 0..255, so a sharpening kernel with negative weights gives 0
			// rather than a negative value.
			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Green-only twin of sumRKernel: red and blue come from the centre pixel and the same n,
		/// correction and clamping rules apply.
		/// </summary>
		public int[] sumGKernel(int x, int y, Color[] cTab,int w,int h,int correction)
		{
			int n=1;
			int sommeG=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;
			int[] colTab={0,0,0};

			n=n+correction;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								sommeG=sommeG+(mult*c.G);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			if(n<1){n=1;};
			colTab[0]=cTab[x+y*w].R;
			colTab[1]=(int)((double)sommeG/(double)n);
			colTab[2]=cTab[x+y*w].B;

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Blue-only twin of sumRKernel, with red and green copied from the centre pixel.
		/// </summary>
		public int[] sumBKernel(int x, int y, Color[] cTab,int w,int h,int correction)
		{
			int n=1;
			int sommeB=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;
			int[] colTab={0,0,0};

			n=n+correction;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								sommeB=sommeB+(mult*c.B);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			if(n<1){n=1;};
			colTab[0]=cTab[x+y*w].R;
			colTab[1]=cTab[x+y*w].G;
			colTab[2]=(int)((double)sommeB/(double)n);

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Averages red and green with one shared divisor n, so both channels are scaled alike;
		/// blue is copied from the centre.
		/// </summary>
		public int[] sumRGKernel(int x, int y, Color[] cTab,int w,int h,int correction)
		{
			int n=1;
			int sommeR=0;
			int sommeG=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;
			int[] colTab={0,0,0};

			colTab[0]=0;
			colTab[1]=0;

			n=n+correction;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								sommeR=sommeR+(mult*c.R);
								sommeG=sommeG+(mult*c.G);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			if(n<1){n=1;};
			colTab[0]=(int)((double)sommeR/(double)n);
			colTab[1]=(int)((double)sommeG/(double)n);
			colTab[2]=cTab[x+y*w].B;

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Averages green and blue with a shared divisor and copies red from the centre pixel.
		/// </summary>
		public int[] sumGBKernel(int x, int y, Color[] cTab,int w,int h,int correction)
		{
			int n=1;
			int sommeG=0;
			int sommeB=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;
			int[] colTab={0,0,0};

			colTab[1]=0;
			colTab[2]=0;

			n=n+correction;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								sommeG=sommeG+(mult*c.G);
								sommeB=sommeB+(mult*c.B);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			if(n<1){n=1;};
			colTab[0]=cTab[x+y*w].R;
			colTab[1]=(int)((double)sommeG/(double)n);
			colTab[2]=(int)((double)sommeB/(double)n);

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
			return colTab;
		}

		/// <summary>
		/// Averages red and blue with a shared divisor and copies green from the centre pixel.
		/// </summary>
		public int[] sumRBKernel(int x, int y, Color[] cTab,int w,int h,int correction)
		{
			int n=1;
			int sommeR=0;
			int sommeB=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;
			int[] colTab={0,0,0};

			colTab[0]=0;
			colTab[2]=0;

			n=n+correction;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								sommeR=sommeR+(mult*c.R);
								sommeB=sommeB+(mult*c.B);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			if(n<1){n=1;};
			colTab[0]=(int)((double)sommeR/(double)n);
			colTab[1]=cTab[x+y*w].G;
			colTab[2]=(int)((double)sommeB/(double)n);

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Averages all three channels with one divisor, so with an all-ones kernel this is a box
		/// blur that also counts the extra 1 in n.
		/// </summary>
		public int[] sumGRBKernel(int x, int y, Color[] cTab,int w,int h,int correction)
		{
			int n=1;
			int sommeR=0;
			int sommeG=0;
			int sommeB=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;
			int[] colTab={0,0,0};

			colTab[0]=0;
			colTab[1]=0;
			colTab[2]=0;

			n=n+correction;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								sommeR=sommeR+(mult*c.R);
								sommeG=sommeG+(mult*c.G);
								sommeB=sommeB+(mult*c.B);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			if(n<1){n=1;};
			colTab[0]=(int)((double)sommeR/(double)n);
			colTab[1]=(int)((double)sommeG/(double)n);
			colTab[2]=(int)((double)sommeB/(double)n);

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Same channel dispatch as sumRGBKernel, but the methods it calls divide by the caller's
		/// div instead of counting weights, so div fixes the kernel's normalisation.
		/// </summary>
		public int[] sumRGBKernel2(int x,int y,Color[] cTab,int w,int h,int choix,int div)
		{
			switch(choix)
			{
				case 0:
					return sumRKernel2(x,y,cTab,w,h,div);
				case 1:
					return sumGKernel2(x,y,cTab,w,h,div);
				case 2:
					return sumBKernel2(x,y,cTab,w,h,div);
				case 3:
					return sumRGKernel2(x,y,cTab,w,h,div);
				case 5:
					return sumRBKernel2(x,y,cTab,w,h,div);
				case 4:
					return sumGBKernel2(x,y,cTab,w,h,div);
				case 6:
					return sumGRBKernel2(x,y,cTab,w,h,div);			
				default:
					return sumRKernel2(x,y,cTab,w,h,div);
			}
		}

		/// <summary>
		/// Divides the raw red sum by div with integer division, which truncates toward zero. A 3x3
		/// all-ones kernel with red 90 everywhere and div 9 gives 810 / 9 = 90. div must be
		/// nonzero, or the division throws.
		/// </summary>
		public int[] sumRKernel2(int x, int y, Color[] cTab,int w,int h,int div)
		{
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult;
			int[] colTab={0,0,0};

			colTab[0]=0;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{				
								colTab[0]=(colTab[0]+mult*c.R);
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			// Truncation happens before clamping, so a sum of -5 with div 2 gives -2, then 0.
			colTab[0]=colTab[0]/div;
			colTab[1]=cTab[x+y*w].G;
			colTab[2]=cTab[x+y*w].B;

			// Only the computed channel is clamped; the copied channels are already bytes in
			// 0..255.
			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Green-only version of sumRKernel2; red and blue come from the centre pixel.
		/// </summary>
		public int[] sumGKernel2(int x, int y, Color[] cTab,int w,int h,int div)
		{
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult;
			int[] colTab={0,0,0};

			colTab[1]=0;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{				
								colTab[1]=(colTab[1]+mult*c.G);
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			colTab[0]=cTab[x+y*w].R;
			colTab[1]=colTab[1]/div;
			colTab[2]=cTab[x+y*w].B;

			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Blue-only version of sumRKernel2; red and green come from the centre pixel.
		/// </summary>
		public int[] sumBKernel2(int x, int y, Color[] cTab,int w,int h,int div)
		{
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult;
			int[] colTab={0,0,0};

			colTab[2]=0;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{				
								colTab[2]=(colTab[2]+mult*c.B);
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			colTab[0]=cTab[x+y*w].R;
			colTab[1]=cTab[x+y*w].G;
			colTab[2]=colTab[2]/div;

			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Red and green are each divided by the same div and clamped; blue is copied from the
		/// centre.
		/// </summary>
		public int[] sumRGKernel2(int x, int y, Color[] cTab,int w,int h,int div)
		{
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult;
			int[] colTab={0,0,0};

			colTab[0]=0;
			colTab[1]=0;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{				
								colTab[0]=(colTab[0]+mult*c.R);
								colTab[1]=(colTab[1]+mult*c.G);
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			colTab[0]=colTab[0]/div;
			colTab[1]=colTab[1]/div;
			colTab[2]=cTab[x+y*w].B;

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Green and blue are divided by div and clamped; red is copied from the centre.
		/// </summary>
		public int[] sumGBKernel2(int x, int y, Color[] cTab,int w,int h,int div)
		{
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult;
			int[] colTab={0,0,0};

			colTab[1]=0;
			colTab[2]=0;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{				
								colTab[1]=(colTab[1]+mult*c.G);
								colTab[2]=(colTab[2]+mult*c.B);
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			colTab[0]=cTab[x+y*w].R;
			colTab[1]=colTab[1]/div;
			colTab[2]=colTab[2]/div;

			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// Red and blue are divided by div and clamped; green is copied from the centre.
		/// </summary>
		public int[] sumRBKernel2(int x, int y, Color[] cTab,int w,int h,int div)
		{
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult;
			int[] colTab={0,0,0};

			colTab[0]=0;
			colTab[2]=0;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{				
								colTab[0]=(colTab[0]+mult*c.R);
								colTab[2]=(colTab[2]+mult*c.B);
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			colTab[0]=colTab[0]/div;
			colTab[1]=cTab[x+y*w].G;
			colTab[2]=colTab[2]/div;

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		/// <summary>
		/// All three channels are summed, divided by div and clamped, so div should match the sum
		/// of the kernel's weights to keep brightness.
		/// </summary>
		public int[] sumGRBKernel2(int x, int y, Color[] cTab,int w,int h,int div)
		{
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult;
			int[] colTab={0,0,0};

			colTab[0]=0;
			colTab[1]=0;
			colTab[2]=0;
			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{				
								colTab[0]=(colTab[0]+mult*c.R);
								colTab[1]=(colTab[1]+mult*c.G);
								colTab[2]=(colTab[2]+mult*c.B);
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			colTab[0]=colTab[0]/div;
			colTab[1]=colTab[1]/div;
			colTab[2]=colTab[2]/div;

			if(colTab[0] < 0){colTab[0]=0;}
			if(colTab[0] > 255){colTab[0]=255;}
			if(colTab[1] < 0){colTab[1]=0;}
			if(colTab[1] > 255){colTab[1]=255;}
			if(colTab[2] < 0){colTab[2]=0;}
			if(colTab[2] > 255){colTab[2]=255;}
	
			return colTab;
		}

		#endregion

		#region filtre des "musique d'ambiance"
		/// <summary>
		/// Reduces the window to one score. The codes are 0 red, 1 green, 2 blue, 3 saturation, 4
		/// brightness and 5 hue; any other value gives intensity. This is the same order as
		/// composante.
		/// </summary>
		public int sumScoreKernel(int x, int y, Color[] cTab,int w,int h,int choix)
		{
			switch(choix)
			{
				case 0:
					return sumScoreRKernel(x,y,cTab,w,h);
				case 1:
					return sumScoreGKernel(x,y,cTab,w,h);
				case 2:
					return sumScoreBKernel(x,y,cTab,w,h);
				case 3:
					return sumScoreSatKernel(x,y,cTab,w,h);
				case 4:
					return sumScoreBriKernel(x,y,cTab,w,h);
				case 5:
					return sumScoreHueKernel(x,y,cTab,w,h);					
				default:
					return sumScoreIntensityKernel(x,y,cTab,w,h);
			}
		}

		/// <summary>
		/// Weighted mean of red over the window with n = 1 + the number of nonzero in-image
		/// weights. The result is truncated and not clamped.
		/// </summary>
		public int sumScoreRKernel(int x, int y, Color[] cTab,int w,int h)
		{
			int n=1;
			float s=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;

			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{							
								s=s+(mult*(c.R));
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			// The double quotient is truncated to int before being stored back in the float s, so
			// the return value carries no fraction.
			s=(int)((double)s/(double)n);
			return (int)s;
		}

		/// <summary>
		/// Same weighted mean as sumScoreRKernel, taken on green.
		/// </summary>
		public int sumScoreGKernel(int x, int y, Color[] cTab,int w,int h)
		{
			int n=1;
			float s=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;

			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								s=s+(mult*(c.G));
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			s=(int)((double)s/(double)n);
			return (int)s;
		}

		/// <summary>
		/// Same weighted mean as sumScoreRKernel, taken on blue.
		/// </summary>
		public int sumScoreBKernel(int x, int y, Color[] cTab,int w,int h)
		{
			int n=1;
			float s=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;

			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								s=s+(mult*(c.B));
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			s=(int)((double)s/(double)n);
			return (int)s;
		}
		/// <summary>
		/// Saturation from GetSaturation (0..1) is scaled by 255 before weighting, so the score
		/// uses the same 0..255 range as the colour channels.
		/// </summary>
		public int sumScoreSatKernel(int x, int y, Color[] cTab,int w,int h)
		{
			int n=1;
			float s=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;

			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								s=s+(mult*c.GetSaturation()*255);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			s=(int)((double)s/(double)n);
			return (int)s;
		}

		/// <summary>
		/// Brightness from GetBrightness (0..1) is scaled to 0..255 before weighting.
		/// </summary>
		public int sumScoreBriKernel(int x, int y, Color[] cTab,int w,int h)
		{
			int n=1;
			float s=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;

			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								s=s+(mult*c.GetBrightness()*255);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			s=(int)((double)s/(double)n);
			return (int)s;
		}


		/// <summary>
		/// Hue in degrees is scaled by 255/360, so 180 degrees counts as 127.5 before weighting.
		/// </summary>
		public int sumScoreHueKernel(int x, int y, Color[] cTab,int w,int h)
		{
			int n=1;
			float s=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;

			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								s=s+(mult*c.GetHue()*255/360);
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			s=(int)((double)s/(double)n);
			return (int)s;
		}

		/// <summary>
		/// Luma with weights 0.3, 0.59 and 0.11; each weighted product is truncated to int before
		/// it is added, so fractions are lost per neighbour.
		/// </summary>
		public int sumScoreIntensityKernel(int x, int y, Color[] cTab,int w,int h)
		{
			int n=1;
			float s=0;
			int x2=(kernelSide+1)/2;
			int a;
			int b=0;
			int mult=0;

			for(int i=-x2+1; i<x2;i++)
			{
				a=-x2+1;
				while(a < x2)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						try
						{
							Color c=cTab[x+a+(y+i)*w];
							mult=kernel[b%(kernelSide*kernelSide)];
							if(mult != 0)
							{
								s=s+(int)(mult*(c.R*0.3+c.G*0.59+c.B*0.11));
								n++;
							}							
						}
						catch(Exception) {}
					}
					a++;
					b++;
				}
			}
			s=(int)((double)s/(double)n);
			return (int)s;
		}

		#region Extraction des couleurs avec le filtre MUSIQUE
		/// <summary>
		/// Renvoie la couleur la plus élevée selon la composante R,G,B, Sat, Bri ou Hue de la "picto-matrice" et de la position x y du pixel
		/// </summary>
		public Color giveRGBMax(int x,int y,Color[] cTab,int w,int h,int choix,int seuil)
		{
			switch(choix)
			{
				case 0:
					return giveRMax(x,y,cTab,w,h,seuil);
				case 1:
					return giveGMax(x,y,cTab,w,h,seuil);
				case 2:
					return giveBMax(x,y,cTab,w,h,seuil);
				case 3:
					return giveSatMax(x,y,cTab,w,h,seuil);
				case 4:
					return giveBriMax(x,y,cTab,w,h,seuil);
				case 5:
					return giveHueMax(x,y,cTab,w,h,seuil);					
				default:
					return giveIntensityMax(x,y,cTab,w,h,seuil);
			}
		}

		/// <summary>
		/// Renvoie la couleur la moins élevée selon la composante R,G,B, Sat, Bri ou Hue de la "picto-matrice" et de la position x y du pixel
		/// </summary>
		public Color giveRGBMin(int x,int y,Color[] cTab,int w,int h,int choix,int seuil)
		{
			switch(choix)
			{
				case 0:
					return giveRMin(x,y,cTab,w,h,seuil);
				case 1:
					return giveGMin(x,y,cTab,w,h,seuil);
				case 2:
					return giveBMin(x,y,cTab,w,h,seuil);
				case 3:
					return giveSatMin(x,y,cTab,w,h,seuil);
				case 4:
					return giveBriMin(x,y,cTab,w,h,seuil);
				case 5:
					return giveHueMin(x,y,cTab,w,h,seuil);					
				default:
					return giveIntensityMin(x,y,cTab,w,h,seuil);
			}
		}
		/// <summary>
		/// Returns the centre colour unless a neighbour's red is strictly above seuil; the highest
		/// such neighbour wins, and a tie keeps the first one in row-by-row order. With seuil 100
		/// and neighbour reds 80, 150 and 200, the 200 pixel is returned. With none above 100, the
		/// centre comes back even if its own red is lower.
		/// </summary>
		public Color giveRMax(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int max=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.R > max){c1=c2;max=c2.R;}
						// 255 cannot be beaten, so the scan stops there.
						if(max == 255){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Green version of giveRMax, with the same threshold, tie and early-exit rules.
		/// </summary>
		public Color giveGMax(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int max=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.G > max){c1=c2;max=c2.G;}
						if(max == 255){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Blue version of giveRMax.
		/// </summary>
		public Color giveBMax(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int max=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.B > max){c1=c2;max=c2.B;}
						if(max == 255){return c1;}
					}
				}
			}
			return c1;
		}
		public Color giveSatMax(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int max=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						// The comparison uses the unrounded value but stores it truncated. A later
						// pixel with saturation 0.5 (127.5) still beats a stored 127, so equal
						// saturations can replace the first match.
						if(c2.GetSaturation()*255 > max){c1=c2;max=(int)(c2.GetSaturation()*255);}
						if(max == 255){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Brightness version of giveSatMax, scaled to 0..255 and with the same truncation when
		/// storing.
		/// </summary>
		public Color giveBriMax(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int max=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.GetBrightness()*255 > max){c1=c2;max=(int)(c2.GetBrightness()*255);}
						if(max == 255){return c1;}
					}
				}
			}
			return c1;
		}
		public Color giveHueMax(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int max=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						// GetHue is below 360, so the scaled hue stays under 255 and the early
						// return below never fires; the whole window is scanned.
						if(c2.GetHue()*255/360 > max){c1=c2;max=(int)(c2.GetHue()*255/360);}
						if(max == 255){return c1;}
					}
				}
			}
			return c1;
		}
		public Color giveIntensityMax(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int max=seuil;
			int intensity=0;
			Color c1=cTab[x+y*w];
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						// Intensity comes from the main form's map at the same index as cTab, so
						// the map must share the w by h row-major layout. The map is fetched for
						// every neighbour.
						intensity=GfxMainForm.getIntensityMap()[x+a+(y+i)*w];
						if(intensity > max){c1=cTab[x+a+(y+i)*w];max=intensity;}
						if(max == 255){return c1;}
					}
				}
			}
			return c1;
		}

		/// <summary>
		/// Returns the centre colour unless a neighbour's red is strictly below seuil; the lowest
		/// such neighbour wins. The scan stops as soon as 0 is reached.
		/// </summary>
		public Color giveRMin(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int min=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.R < min){c1=c2;min=c2.R;}
						if(min == 0){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Green version of giveRMin.
		/// </summary>
		public Color giveGMin(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int min=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.G < min){c1=c2;min=c2.G;}
						if(min == 0){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Blue version of giveRMin.
		/// </summary>
		public Color giveBMin(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int min=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.B < min){c1=c2;min=c2.B;}
						if(min == 0){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Saturation version of giveRMin, scaled by 255; the stored minimum is truncated, so equal
		/// values can replace an earlier match.
		/// </summary>
		public Color giveSatMin(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int min=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.GetSaturation()*255 < min){c1=c2;min=(int)(c2.GetSaturation()*255);}
						if(min == 0){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Brightness version of giveRMin, scaled by 255.
		/// </summary>
		public Color giveBriMin(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int min=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.GetBrightness()*255 < min){c1=c2;min=(int)(c2.GetBrightness()*255);}
						if(min == 0){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Hue version of giveRMin, scaled by 255/360; hue 0 ends the scan at once.
		/// </summary>
		public Color giveHueMin(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int min=seuil;
			Color c1=cTab[x+y*w];
			Color c2;
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						c2=cTab[x+a+(y+i)*w];
						if(c2.GetHue()*255/360 < min){c1=c2;min=(int)(c2.GetHue()*255/360);}
						if(min == 0){return c1;}
					}
				}
			}
			return c1;
		}
		/// <summary>
		/// Reads the main form's intensity map at the same index as cTab, like giveIntensityMax.
		/// </summary>
		public Color giveIntensityMin(int x,int y,Color[] cTab,int w,int h,int seuil)
		{
			int min=seuil;
			int intensity=0;
			Color c1=cTab[x+y*w];
			int x2=(kernelSide+1)/2;
			for(int i=-x2+1; i<x2;i++)
			{
				for(int a=-x2+1; a<x2;a++)
				{
					if( (x+a) >=0 && (y+i)>=0 && (x+a) < w && (y+i) < h)
					{
						intensity=GfxMainForm.getIntensityMap()[x+a+(y+i)*w];
						if(intensity < min){c1=cTab[x+a+(y+i)*w];min=intensity;}
						if(min == 0){return c1;}
					}
				}
			}
			return c1;
		}
		#endregion //Extraction des couleurs avec le filtre MUSIQUE

		#endregion

		#region Mixer 2 sources...
		/// <summary>
		/// Mixer deux tableaux de couleurs.
		/// </summary>
		public Color[] mixTabColor(Color[] c1,Color[] c2,int mixOption,int refValue)
		{
			if(c1 != null && c2 != null)
			{
				if(c1.Length >= c2.Length)
				{
					return c1;
				}
				else
				{
					return c1;
				}
			}
			return null;
		}
		/// <summary>
		/// Overlays c1 on c2 entry by entry: an entry of c1 equal to Color.Empty is taken from c2.
		/// A default Color equals Color.Empty, but a colour built with FromArgb(0,0,0,0) does not,
		/// so it is kept. The size comes from c1, so c2 needs at least as many entries.
		/// </summary>
		public Color[] mixTabSimple(Color[] c1,Color[] c2)
		{
			int iValue=0;
			int size=c1.Length;
			Color[] colors=new Color[size];

			for(;iValue<size;iValue++)
			{
				if(c1[iValue] == Color.Empty)
				{
					colors[iValue]=c2[iValue];
				}
				else
				{
					colors[iValue]=c1[iValue];
				}
			}
			return colors;
		}
		#endregion Mixer 2 sources...

		#region Mixer plusieurs calques
		/// <summary>
		/// Fusionne plusieurs calques de couleurs, chacun avec sa transparence.
		/// </summary>
		public Bitmap mergeMultiLayers(Color[][] colors, int[] alphas,int w,int h)
		{
			int maxPixel=0, i=0;
			int j=0, nbLayers=colors.Length;
			Bitmap[] bLayer;
			// The result starts fully transparent; layers are composited onto it with SourceOver,
			// so each layer's alpha blends with what lies below it.
			Bitmap cloud=new Bitmap(w,h);
			// Progress for the merge starts from the filter's current progressVal and grows by up
			// to mergingProgress.
			double cloudProgressVal=progressVal;
			Graphics gfx;

			gfx=Graphics.FromImage(cloud);
			gfx.CompositingMode=System.Drawing.Drawing2D.CompositingMode.SourceOver;
			
			GfxMessageForm gmf;

			if(colors != null)
			{							
				maxPixel=w*h;
				bLayer=new Bitmap[nbLayers];
				for(i=0;i<nbLayers;i++)
				{
					bLayer[i]=new Bitmap(w,h);
				}
				try
				{
					// Pixel i maps to (i % w, i / w), the same row-major order as the colour
					// arrays.
					for(i=0;i<maxPixel;i++)
					{
						// Integer arithmetic: with mergingProgress 40, a start of 10 and i at half
						// of maxPixel, progressVal becomes 30. The value is then mapped through
						// the progress interval.
						progressVal=(i*mergingProgress/maxPixel)+cloudProgressVal;
						for(j=0;j<nbLayers;j++)
						{
							// Each layer's own alpha replaces the alpha of its colours, so
							// alphas[j] sets layer j's opacity.
							bLayer[j].SetPixel(i%w,i/w,Color.FromArgb(alphas[j],colors[j][i]));									
						}
						// The dialog is updated only every 200 pixels to limit the cost of message
						// pumping.
						if(i%200 == 0)
						{
							setProgressDialogVal(progressVal);
						}
					}
				}
				catch(Exception)
				{
				}
				try
				{
					gfx.DrawImageUnscaled(cloud,0,0);
					// Layers are drawn in array order, so later layers lie on top.
					for(i=0;i<nbLayers;i++)
					{
						gfx.DrawImageUnscaled(bLayer[i],0,0);
					}					
				}
				catch(Exception e)
				{
					gmf=new GfxMessageForm();
					gmf.showNow("Impossible de fusionner toutes les images...\n\n"+e,GfxMessageForm.ErrorMessage);
				}
				return cloud;
			}
			gmf=new GfxMessageForm();
			gmf.showNow("Impossible de fusionner toutes les images...\n\n",GfxMessageForm.ErrorMessage);

			return cloud;
		}
		#endregion

		#region Mergin de deux calques selon une picto couleur...
		/// <summary>
		/// Fusionne deux sources de couleurs, chacune avec sa transparence.
		/// </summary>
		public Bitmap mergeLayers(Color[] c1,Color[] c2,int c1Alpha,int c2Alpha,int w,int h)
		{
			// Stacks two colour arrays as alpha layers, with c2 drawn over c1. Progress runs from
			// 50 to 100 and goes straight to setProgressVal without interval mapping.
			int maxPixel=0, i=0;
			Bitmap cloud=new Bitmap(w,h);
			Bitmap layer1, layer2;
			// This local hides the progressVal field, so the field is left unchanged by this
			// merge.
			double progressVal=0;
			Graphics gfx;

			gfx=Graphics.FromImage(cloud);
			gfx.CompositingMode=System.Drawing.Drawing2D.CompositingMode.SourceOver;
			
			GfxMessageForm gmf;

			if(c1!= null && c2 != null)
			{							
				maxPixel=w*h;
				layer1=new Bitmap(w,h);
				layer2=new Bitmap(w,h);
				try
				{
					for(i=0;i<maxPixel;i++)
					{
						progressVal=(i*50/maxPixel)+50;
						layer1.SetPixel(i%w,i/w,Color.FromArgb(c1Alpha,c1[i]));
						layer2.SetPixel(i%w,i/w,Color.FromArgb(c2Alpha,c2[i]));
						if(i%200 == 0)
						{
							setProgressVal(progressVal);
						}
					}
				}
				catch(Exception)
				{
				}
				try
				{
					gfx.DrawImageUnscaled(cloud,0,0);
					gfx.DrawImageUnscaled(layer1,0,0);
					gfx.DrawImageUnscaled(layer2,0,0);
				}
				catch(Exception e)
				{
					gmf=new GfxMessageForm();
					gmf.showNow("Impossible de fusionner toutes les images...\n\n"+e,GfxMessageForm.ErrorMessage);
				}
				return cloud;
			}
			gmf=new GfxMessageForm();
			gmf.showNow("Impossible de fusionner toutes les images...\n\n",GfxMessageForm.ErrorMessage);

			return cloud;
		}
	
		/// <summary>
		/// Draws the images in array order at the origin without scaling, so parts beyond w by h
		/// are cut off and later images cover earlier ones where they are opaque.
		/// </summary>
		public Bitmap mergeImages(Image[] images,int w, int h)
		{
			Bitmap cloud=new Bitmap(w,h);
			int i=0, nbLayers=images.Length;
			Graphics gfx;
			
			gfx=Graphics.FromImage(cloud);
			gfx.CompositingMode=System.Drawing.Drawing2D.CompositingMode.SourceOver;

			try
			{
				gfx.DrawImageUnscaled(cloud,0,0);
				for(i=0;i<nbLayers;i++)
				{
					gfx.DrawImageUnscaled(images[i],0,0);
				}
			}
			catch(Exception e)
			{
				GfxMessageForm gmf=new GfxMessageForm();
				gmf.showNow("Impossible de fusionner toutes les images...\n\n"+e,GfxMessageForm.ErrorMessage);
			}
			return cloud;
		}

		#endregion

		#region Outils communs aux filtres
		/// <summary>
		/// Valeur (0..255) d'une composante : 0 rouge, 1 verte, 2 bleue, 3 saturation, 4 brillance,
		/// 5 teinte, 6 intensité, l'ordre des outils de score et de min/max.
		/// </summary>
		public static int composante(Color c, int compo)
		{
			switch(compo)
			{
				case 0: return c.R;
				case 1: return c.G;
				case 2: return c.B;
				case 3: return (int)(c.GetSaturation()*255);
				case 4: return (int)(c.GetBrightness()*255);
				case 5: return (int)(c.GetHue()*255/360);
				// Luma with the same 0.3, 0.59 and 0.11 weights as the intensity score; for
				// example pure white gives 255.
				default: return (int)(0.3*c.R+0.59*c.G+0.11*c.B);
			}
		}

		/// <summary>
		/// Ramène une valeur entre 0 et 255.
		/// </summary>
		public static int borne(double v)
		{
			if(v < 0) return 0;
			if(v > 255) return 255;
			// Truncates rather than rounds, so 254.7 becomes 254 and -3 becomes 0.
			return (int)v;
		}

		/// <summary>
		/// Pose la couleur c sur la couleur fond avec l'opacité alpha (0..255).
		/// </summary>
		public static Color melange(Color fond,Color c,int alpha)
		{
			// Linear blend per channel with integer division: alpha 255 gives c and 0 gives fond.
			// With alpha 128, c.R 200 and fond.R 100, red is (25600 + 12700) / 255 = 150. The
			// background's own alpha is kept.
			return Color.FromArgb(fond.A,
				(c.R*alpha+fond.R*(255-alpha))/255,
				(c.G*alpha+fond.G*(255-alpha))/255,
				(c.B*alpha+fond.B*(255-alpha))/255);
		}

		/// <summary>
		/// L'image d'un tableau de couleurs rangé ligne par ligne.
		/// </summary>
		public static Bitmap colTabToBitmap(Color[] colTab,int w,int h)
		{
			// colTab must hold at least w*h colours in row-major order.
			Bitmap bmp=new Bitmap(w,h,PixelFormat.Format32bppArgb);
			int[] argb=new int[w*h];
			// ToArgb packs each colour as a 32-bit int, which the Format32bppArgb layout stores
			// the same way on a little-endian machine, so it can be copied as is.
			for(int i=0;i<w*h;i++){argb[i]=colTab[i].ToArgb();}
			BitmapData data=bmp.LockBits(new Rectangle(0,0,w,h),ImageLockMode.WriteOnly,PixelFormat.Format32bppArgb);
			for(int y=0;y<h;y++)
			{
				// Rows are copied one by one at Scan0 + y*Stride, because the bitmap's row pitch
				// is set by Stride and not by w.
				System.Runtime.InteropServices.Marshal.Copy(argb,y*w,new IntPtr(data.Scan0.ToInt64()+(long)y*data.Stride),w);
			}
			// UnlockBits commits the copied pixels; the bitmap must not be used before it.
			bmp.UnlockBits(data);
			return bmp;
		}

		/// <summary>
		/// Le fond des tracés : l'image, ou une couleur unie.
		/// </summary>
		public static Bitmap fondDesTraits(Color[] colTab,int w,int h,bool fond,Color fondColor)
		{
			// With fond false the image itself is the background; with true a solid fondColor fill
			// of the same size replaces it.
			if(!fond) return colTabToBitmap(colTab,w,h);
			Bitmap bmp=new Bitmap(w,h,PixelFormat.Format32bppArgb);
			Graphics g=Graphics.FromImage(bmp);
			g.Clear(fondColor);
			g.Dispose();
			return bmp;
		}

		/// <summary>
		/// Un trait de la couleur, avec l'opacité et l'épaisseur données.
		/// </summary>
		public static void trait(Graphics g,Color c,int alpha,float epaisseur,float x1,float y1,float x2,float y2)
		{
			// alpha replaces the colour's own alpha; the pen is disposed after the one line it
			// draws.
			Pen p=new Pen(Color.FromArgb(alpha,c),epaisseur);
			g.DrawLine(p,x1,y1,x2,y2);
			p.Dispose();
		}

		/// <summary>
		/// Avance la roue de progression : la ligne y sur h.
		/// </summary>
		protected void progression(int y,int h)
		{
			// Maps row y of h into the progress interval: with init 0, max 100 and h 400, row 100
			// gives 25.
			progressVal=(y*(maxProgressVal-initProgressVal)/h)+initProgressVal;
			setProgressVal(progressVal);
		}

		/// <summary>
		/// Gradients de Sobel d'une composante : [0] l'horizontal (variation selon x), [1] le
		/// vertical (selon y), les bords repris du pixel le plus proche.
		/// </summary>
		public static int[][] gradients(Color[] colTab,int w,int h,int compo)
		{
			// v holds the chosen component of each pixel in 0..255, so each gradient lies between
			// -1020 and 1020.
			int[] v=new int[w*h];
			int[] gx=new int[w*h];
			int[] gy=new int[w*h];
			for(int i=0;i<w*h;i++){v[i]=composante(colTab[i],compo);}
			for(int y=0;y<h;y++)
			{
				// Neighbour rows and columns are clamped to the image, so border pixels reuse
				// their nearest row or column.
				int y0=Math.Max(y-1,0), y2=Math.Min(y+1,h-1);
				for(int x=0;x<w;x++)
				{
					int x0=Math.Max(x-1,0), x2=Math.Min(x+1,w-1);
					// Sobel kernel: the right column minus the left column, with the middle row
					// weighted 2. A step from 0 on the left to 255 on the right gives (255 + 510 +
					// 255) - 0 = 1020.
					gx[x+y*w]=(v[x2+y0*w]+2*v[x2+y*w]+v[x2+y2*w])-(v[x0+y0*w]+2*v[x0+y*w]+v[x0+y2*w]);
					// Bottom row minus top row, with the middle column weighted 2, so a positive
					// value means the component grows downward.
					gy[x+y*w]=(v[x0+y2*w]+2*v[x+y2*w]+v[x2+y2*w])-(v[x0+y0*w]+2*v[x+y0*w]+v[x2+y0*w]);
				}
			}
			return new int[][]{gx,gy};
		}

		/// <summary>
		/// La force du gradient au pixel i.
		/// </summary>
		public static double normeGradient(int[][] grad,int i)
		{
			// Euclidean length of the two gradients, computed in double: gx 3 and gy 4 give 5, and
			// gx 1020 with gy 0 gives 1020.
			return Math.Sqrt((double)grad[0][i]*grad[0][i]+(double)grad[1][i]*grad[1][i]);
		}

		/// <summary>
		/// Les gradients gardés d'un lancement à l'autre, avec les couleurs et la composante dont
		/// ils viennent
		/// </summary>
		protected static int[][] grads;
		/// <summary>
		/// Kept as a reference so gradientsGardes can compare arrays by identity.
		/// </summary>
		protected static Color[] gradsCouleurs;
		/// <summary>
		/// Component code the cached gradients were computed for, in composante's order.
		/// </summary>
		protected static int gradsCompo;

		/// <summary>
		/// Les gradients de l'image, calculés une fois par image et par composante.
		/// </summary>
		public static int[][] gradientsGardes(Color[] colTab,int w,int h,int compo)
		{
			// The cache is keyed on array identity and component only. Changing the same array's
			// contents, or calling with another w and h, reuses stale gradients unless
			// oublieGradients is called first. The fields are static, so all filters share one
			// cache.
			if(grads==null || gradsCouleurs!=colTab || gradsCompo!=compo)
			{
				grads=gradients(colTab,w,h,compo);
				gradsCouleurs=colTab;
				gradsCompo=compo;
			}
			return grads;
		}

		/// <summary>
		/// Libère les gradients gardés.
		/// </summary>
		public static void oublieGradients()
		{
			// A null grads forces the next call to recompute, so gradsCompo need not be reset.
			grads=null;
			gradsCouleurs=null;
		}
		#endregion
	}
}
