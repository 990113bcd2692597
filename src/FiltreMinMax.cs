using System.Drawing;
using System.Drawing.Imaging;

namespace Gfx2
{
    /// <summary>
    /// Filtre min max
    /// </summary>
    public class FiltreMinMax : Filtre
    {
        /// <summary>
        /// Test minimum ou maximum
        /// </summary>
        protected bool max;
        /// <summary>
        /// Composante de test
        /// </summary>
        protected int compo;
        /// <summary>
        /// Seuil minimal
        /// </summary>
        protected int seuil;
        /// <summary>
        /// Alpha
        /// </summary>
        protected int alpha;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="ks">Côté de kernel</param>
        /// <param name="c">Composante</param>
        /// <param name="f">Seuil</param>
        /// <param name="alpha">Alpha</param>
        /// <param name="m">Maximum ou minimum</param>
        public FiltreMinMax(int ks, int c, int f, int alpha, bool m)
        {
            // kernelSide belongs to the base class and is read by the neighbourhood search there.
            kernelSide = ks;
            compo = c;
            this.alpha = alpha;
            max = m;
            // The threshold is given as a percent and converted to 0..255 by integer division.
            // Example: f = 50 gives 127.
            seuil = f * 255 / 100;
        }

        /// <summary>
        /// Applique le filtre
        /// </summary>
        /// <param name="colTab">Tableau des couleurs</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        public override Bitmap filter(Color[] colTab, int w, int h)
        {
            //nouvelle image
            Bitmap newBmp = new Bitmap(w, h);
            int newR = 0;
            int newG = 0;
            int newB = 0;
            //gestion de la roue de progression
            progressVal = 0;
            // The progress value is reset before the first column so the display starts from zero.
            setProgressVal(0);

            Color c;
            //pour chaque pixel de l'image
            for (int x = 0; x < w && !stopMe;x++)
            {
                for (int y = 0; y < h;y++)
                {
                    if (colTab[x + (y * w)] != Color.Empty)
                    {
                        //si maximum
                        if (max)
                        {
                            // The brightest neighbour is searched in the original colTab, never in
                            // newBmp. Earlier results therefore do not feed into later pixels.
                            c = giveRGBMax(x, y, colTab, w, h, compo, seuil);
                            //remplacement du pixel central par le max trouvé en fonction de l'alpha
                            newR = (((255 - alpha) * colTab[x+(y*w)].R) + (alpha * c.R)) / 255;
                            newG = (((255 - alpha) * colTab[x+(y*w)].G) + (alpha * c.G))/255;
                            newB = (((255 - alpha) * colTab[x+(y*w)].B) + (alpha * c.B)) / 255;
                            // FromArgb with three arguments gives an opaque colour, so the source
                            // pixel's alpha is not carried over.
                            c = Color.FromArgb(newR, newG, newB);
                            newBmp.SetPixel(x, y, c);
                        }
                        //si minimum
                        else
                        {
                            c = giveRGBMin(x, y, colTab, w, h, compo, seuil);
                            //remplacement du pixel central par le min trouvé en fonction de l'alpha
                            newR = (((255 - alpha) * colTab[x + (y * w)].R) + (alpha * c.R)) / 255;
                            newG = (((255 - alpha) * colTab[x + (y * w)].G) + (alpha * c.G)) / 255;
                            newB = (((255 - alpha) * colTab[x + (y * w)].B) + (alpha * c.B)) / 255;
                            c = Color.FromArgb(newR, newG, newB);
                            newBmp.SetPixel(x, y, c);
                        }
                    }
                    else
                    {
                        // Empty source pixels stay transparent in the result.
                        newBmp.SetPixel(x, y, Color.Empty);
                    }
                }
                //mise à jour de la roue
                progressVal = (x * maxProgressVal / w) + initProgressVal;
                setProgressVal(progressVal);
            }
            return newBmp;
        }

        /// <summary>
        /// Applique le filtre de détourage
        /// Bidon
        /// </summary>
        /// <param name="colTab">Tableau de couleurs</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Tableau de couleurs</returns>
        public override Color[] filterSeq(Color[] colTab, int w, int h)
        {
            // The input is not read. The result is w*h default entries, each equal to Color.Empty.
            Color[] colTabFinal = new Color[w * h];

            return colTabFinal;
        }
    }
}
