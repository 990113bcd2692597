using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Gfx2
{
    /// <summary>
    /// Filtre "Patch Work"
    /// </summary>
    public class FiltrePatchWork : Filtre
    {
        /// <summary>
        /// Taille maximale des motifs
        /// </summary>
        protected Size sizeMax;
        /// <summary>
        /// Tailles minimale des motifs
        /// </summary>
        protected Size sizeMin;
        /// <summary>
        /// Alpha final
        /// </summary>
        protected int alphaEnd;
        /// <summary>
        /// Choix du motif
        /// </summary>
        protected int motif;
        /// <summary>
        /// Choix de l'ordre
        /// </summary>
        protected int ordre;
        /// <summary>
        /// Tableau d'index
        /// </summary>
        protected int[] ordreTab;
        /// <summary>
        /// Remplissage
        /// </summary>
        protected bool remplissage;
        /// <summary>
        /// Bitmap du motif image
        /// </summary>
        protected Bitmap bmpMotif;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="m">Choix du motif</param>
        /// <param name="s">Tableau des tailles min et max</param>
        /// <param name="alphaFinal">Alpha final</param>
        /// <param name="motifBmp">Si l'image est le motif sélectionné</param>
        public FiltrePatchWork(int m, Size[] s, int alphaFinal, int order, bool remplissageOk, Bitmap motifBmp)
        {
            motif = m;
            // s[0] is the largest pattern size and s[1] the smallest. s must have at least two
            // entries.
            sizeMax = s[0];
            sizeMin = s[1];
            alphaEnd = alphaFinal;
            ordre = order;
            remplissage = remplissageOk;
            bmpMotif = motifBmp;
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
            // The ordering chosen next replaces this array.
            ordreTab = new int[w * h];
            progressVal = 0;
            setProgressVal(0);

            //choix du remplissage
            switch (ordre)
            {
                //normal
                case 0:
                    // Ordering codes 2 and 3, and any other value, fall through to darkFill and
                    // brightFill, and both of those return normalFill.
                    ordreTab = normalFill(w, h);
                    break;
                //randomisé
                case 1:
                    ordreTab = randFill(w, h);
                    break;
                //sombre
                case 2:
                    ordreTab = darkFill(w, h);
                    break;
                //clair
                default:
                    ordreTab = brightFill(w, h);
                    break;
            }

            // Building the order uses progress 0 to 10, and drawing uses 10 to 100.
            progressVal = 10;
            setProgressVal(10);

            //choix du motif
            switch (motif)
            {
                //rectangle
                case 0:
                    // Any motif code other than 0 or 1 draws the stored bitmap, whatever the fill
                    // flag is.
                    if (remplissage)
                    {
                        return filterFilledRectangle(colTab, w, h);
                    }
                    else
                    {
                        return filterEmptyRectangle(colTab, w, h);
                    }
                //ellipse
                case 1:
                    if (remplissage)
                    {
                        return filterFilledEllipse(colTab, w, h);
                    }
                    else
                    {
                        return filterEmptyEllipse(colTab, w, h);
                    }
                //image
                default:
                    return filterSmallImage(colTab, w, h);
            }
        }

        /// <summary>
        /// Remplissage normal
        /// </summary>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Tableau d'index</returns>
        protected int[] normalFill(int w, int h)
        {
            int[] fillTab = new int[w * h];
            Random rand = new Random();

            //remplissage
            for (int i = 0; i < w * h; i++)
            {
                // Every index keeps its own value, so each pixel is visited once, in image order.
                // A zero size throws.
                if ((i % sizeMax.Width == 0) || (i % sizeMax.Height == 0))
                {
                    fillTab[i] = i;
                }
                else
                {
                    fillTab[i] = i;
                }
                if (i % 200 == 0)
                {
                    // This reports 0 to 9 in integer steps, every 200 indices.
                    progressVal = (10 * i) / (w * h);
                    setProgressVal(progressVal);
                }
            }
            return fillTab;
        }
        /// <summary>
        /// Remplissage randomisé
        /// </summary>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Tableau d'index</returns>
        protected int[] randFill(int w, int h)
        {
            Random rand = new Random();
            int i = 0;
            // max is the last index still in the pool of unused entries.
            int max = w * h - 1;
            int index = 0;
            int[] fillTab = new int[w * h];
            int[] randTab = new int[w * h];

            //tableau d'index de 0 à max
            for (; i < w * h; i++)
            {
                randTab[i] = i;
                if (i % 200 == 0)
                {
                    progressVal = (5 * i) / (w * h);
                    setProgressVal(progressVal);
                }
            }
            i = 0;
            //choix randomisé d'un index du tableau final
            for (; i < w * h; i++)
            {
                //random de 0 à max
                index = rand.Next(max + 1);
                //ajout dans le tableau d'index
                fillTab[i] = randTab[index];
                //permutation du tableau pour éviter les doublons
                randTab[index] = randTab[max];
                //on réduit max
                max--;
                if (i % 200 == 0)
                {
                    // The first loop reports progress 0 to 5 and this loop reports 5 to 10.
                    progressVal = 5 + (5 * i) / (w * h);
                    setProgressVal(progressVal);
                }
            }
            return fillTab;
            
        }
        /// <summary>
        /// Remplissage sombre
        /// Pas trouvé l'algo
        /// </summary>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Tableau d'index</returns>
        protected int[] darkFill(int w, int h)
        {
            return normalFill(w, h);
        }
        /// <summary>
        /// Remplissagee clair
        /// Pas trouvé l'algo
        /// </summary>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Tableau d'index</returns>
        protected int[] brightFill(int w, int h)
        {
            return normalFill(w, h);
        }

        /// <summary>
        /// Motif rectangles remplis
        /// </summary>
        /// <param name="colTab">Tableau des couleurs</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterFilledRectangle(Color[] colTab, int w, int h)
        {
            int i = 0;
            int alpha = 255;
            int width = 0;
            int height = 0;
            //choix de la couleur de remplissage, attention au alpha
            SolidBrush sb;
            //image finale
            Bitmap newBmp = new Bitmap(w, h);
            //on prépare la fonction de dessin 
            Graphics grp = Graphics.FromImage(newBmp);
            

            //pour chaque index du tableau d'index
            for (; i < w * h && !stopMe; i++)
            {
                // Each step reads the pixel at the position given by the order, not at i. Shapes
                // drawn later lie on top of earlier ones, so the order decides what stays visible.
                if (colTab[ordreTab[i]] != Color.Empty)
                {
                    //alpha linéaire
                    alpha = (int)(255 - ((255 - alphaEnd) * ((double)i / (w * h))));
                    // Size falls linearly from sizeMax by the gap to sizeMin. Example with max 20
                    // and min 4 at the halfway point: 20 - 16*0.5 = 12.
                    width = (int)(sizeMax.Width - (Math.Abs(sizeMax.Width - sizeMin.Width) * ((double)i / (w * h))));
                    height = (int)(sizeMax.Height - (Math.Abs(sizeMax.Height - sizeMin.Height) * ((double)i / (w * h))));
                    sb = new SolidBrush(Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    // The shape is drawn only when it is centred far enough from every edge.
                    // Otherwise just the single source pixel is written, with the same alpha.
                    if ((ordreTab[i] % w >= (width / 2)) && (ordreTab[i] % w <= (w - (width / 2))) && (ordreTab[i] / w >= (height / 2)) && (ordreTab[i] / w <= (h - (height / 2))))
                    {
                        grp.FillRectangle(sb, (ordreTab[i] % w) - (width / 2), (ordreTab[i] / w) - (height / 2), width, height);
                    }
                    else
                    {
                        newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    }
                    // A new brush is made and disposed for each pixel, because its colour changes
                    // each time.
                    sb.Dispose();
                }
                else
                {
                    // The pixel is set transparent at this step, but a shape drawn later can still
                    // cover it.
                    newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.Empty);
                }
                //gestion de la roue de progression
                if (i % 200 == 0)
                {
                    // Drawing maps onto progress 10 to 99, updated every 200 indices.
                    progressVal = 10 + (90 * i) / (w * h);
                    setProgressVal(progressVal);
                }
            }
            // The Graphics object is released before the bitmap is returned. This also happens
            // when stopMe ends the loop early.
            grp.Dispose();
            return newBmp;
            
        }
        /// <summary>
        /// Motif rectangles vides
        /// </summary>
        /// <param name="colTab">Tableau des couleurs</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterEmptyRectangle(Color[] colTab, int w, int h)
        {
            int i = 0;
            int alpha = 255;
            int width = 0;
            int height = 0;
            //choix de la couleur de dessin, attention au alpha
            Pen p;
            //image finale
            Bitmap newBmp = new Bitmap(w, h);
            //on prépare la fonction de dessin 
            Graphics grp = Graphics.FromImage(newBmp);

            //pour chaque index du tableau d'index
            for (; i < w * h && !stopMe; i++)
            {
                // This is the same order, alpha and size rule as the filled rectangles, drawn as
                // outlines.
                if (colTab[ordreTab[i]] != Color.Empty)
                {
                    //alpha linéaire
                    alpha = (int)(255 - ((255 - alphaEnd) * ((double)i / (w * h))));
                    width = (int)(sizeMax.Width - (Math.Abs(sizeMax.Width - sizeMin.Width) * ((double)i / (w * h))));
                    height = (int)(sizeMax.Height - (Math.Abs(sizeMax.Height - sizeMin.Height) * ((double)i / (w * h))));
                    // The pen uses its default width, so each outline is thin and mostly keeps
                    // what lies under it visible.
                    p = new Pen(Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    if ((ordreTab[i] % w >= (width / 2)) && (ordreTab[i] % w <= (w - (width / 2))) && (ordreTab[i] / w >= (height / 2)) && (ordreTab[i] / w <= (h - (height / 2))))
                    {
                        grp.DrawRectangle(p, (ordreTab[i] % w) - (width / 2), (ordreTab[i] / w) - (height / 2), width, height);
                    }
                    else
                    {
                        newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    }
                    p.Dispose();
                }
                else
                {
                    newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.Empty);
                }
                //gestion de la roue de progression
                if (i % 200 == 0)
                {
                    progressVal = 10 + (90 * i) / (w * h);
                    setProgressVal(progressVal);
                }
            }
            grp.Dispose();
            return newBmp;
        }
        /// <summary>
        /// Motif ellipses remplies
        /// </summary>
        /// <param name="colTab">Tableau des couleurs</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterFilledEllipse(Color[] colTab, int w, int h)
        {
            int i = 0;
            int alpha = 255;
            int width = 0;
            int height = 0;
            //choix de la couleur de remplissage, attention au alpha
            SolidBrush sb;
            //image finale
            Bitmap newBmp = new Bitmap(w, h);
            //on prépare la fonction de dessin 
            Graphics grp = Graphics.FromImage(newBmp);


            //pour chaque index du tableau d'index
            for (; i < w * h && !stopMe; i++)
            {
                // This is the same order, alpha and size rule as the filled rectangles, drawn as
                // filled ellipses.
                if (colTab[ordreTab[i]] != Color.Empty)
                {
                    //alpha linéaire
                    alpha = (int)(255 - ((255 - alphaEnd) * ((double)i / (w * h))));
                    width = (int)(sizeMax.Width - (Math.Abs(sizeMax.Width - sizeMin.Width) * ((double)i / (w * h))));
                    height = (int)(sizeMax.Height - (Math.Abs(sizeMax.Height - sizeMin.Height) * ((double)i / (w * h))));
                    sb = new SolidBrush(Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    if ((ordreTab[i] % w >= (width / 2)) && (ordreTab[i] % w <= (w - (width / 2))) && (ordreTab[i] / w >= (height / 2)) && (ordreTab[i] / w <= (h - (height / 2))))
                    {
                        grp.FillEllipse(sb, (ordreTab[i] % w) - (width / 2), (ordreTab[i] / w) - (height / 2), width, height);
                    }
                    else
                    {
                        newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    }
                    sb.Dispose();
                }
                else
                {
                    newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.Empty);
                }
                //gestion de la roue de progression
                if (i % 200 == 0)
                {
                    progressVal = 10 + (90 * i) / (w * h);
                    setProgressVal(progressVal);
                }
            }
            grp.Dispose();
            return newBmp;
        }
        /// <summary>
        /// Motif ellipses vides
        /// </summary>
        /// <param name="colTab">Tableau des couleurs</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterEmptyEllipse(Color[] colTab, int w, int h)
        {
            int i = 0;
            int alpha = 255;
            int width = 0;
            int height = 0;
            //choix de la couleur de dessin, attention au alpha
            Pen p;
            //image finale
            Bitmap newBmp = new Bitmap(w, h);
            //on prépare la fonction de dessin 
            Graphics grp = Graphics.FromImage(newBmp);

            //pour chaque index du tableau d'index
            for (; i < w * h && !stopMe; i++)
            {
                // This is the same order, alpha and size rule as the filled rectangles, drawn as
                // ellipse outlines.
                if (colTab[ordreTab[i]] != Color.Empty)
                {
                    //alpha linéaire
                    alpha = (int)(255 - ((255 - alphaEnd) * ((double)i / (w * h))));
                    width = (int)(sizeMax.Width - (Math.Abs(sizeMax.Width - sizeMin.Width) * ((double)i / (w * h))));
                    height = (int)(sizeMax.Height - (Math.Abs(sizeMax.Height - sizeMin.Height) * ((double)i / (w * h))));
                    p = new Pen(Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    if ((ordreTab[i] % w >= (width / 2)) && (ordreTab[i] % w <= (w - (width / 2))) && (ordreTab[i] / w >= (height / 2)) && (ordreTab[i] / w <= (h - (height / 2))))
                    {
                        grp.DrawEllipse(p, (ordreTab[i] % w) - (width / 2), (ordreTab[i] / w) - (height / 2), width, height);
                    }
                    else
                    {
                        newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    }
                    p.Dispose();
                }
                else
                {
                    newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.Empty);
                }
                //gestion de la roue de progression
                if (i % 200 == 0)
                {
                    progressVal = 10 + (90 * i) / (w * h);
                    setProgressVal(progressVal);
                }
            }
            grp.Dispose();
            return newBmp;
        }
        /// <summary>
        /// Petite image dessinée
        /// </summary>
        /// <param name="colTab">Tableau des couleurs</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterSmallImage(Color[] colTab, int w, int h)
        {
            int i = 0;
            int alpha = 255;
            int width = 0;
            int height = 0;
            //image finale
            Bitmap newBmp = new Bitmap(w, h);
            //on prépare la fonction de dessin 
            Graphics grp = Graphics.FromImage(newBmp);

            //pour chaque index du tableau d'index
            for (; i < w * h && !stopMe; i++)
            {
                // Source pixels decide only where a picture is placed. Its colours come from
                // bmpMotif, which must be set when this motif is chosen.
                if (colTab[ordreTab[i]] != Color.Empty)
                {
                    //alpha linéaire
                    alpha = (int)(255 - ((255 - alphaEnd) * ((double)i / (w * h))));
                    width = (int)(sizeMax.Width - (Math.Abs(sizeMax.Width - sizeMin.Width) * ((double)i / (w * h))));
                    height = (int)(sizeMax.Height - (Math.Abs(sizeMax.Height - sizeMin.Height) * ((double)i / (w * h))));
                    if ((ordreTab[i] % w >= (width / 2)) && (ordreTab[i] % w <= (w - (width / 2))) && (ordreTab[i] / w >= (height / 2)) && (ordreTab[i] / w <= (h - (height / 2))))
                    {
                        // The picture is scaled to the current size. The computed alpha is used
                        // only for the edge pixels written one by one.
                        grp.DrawImage(bmpMotif, (ordreTab[i] % w) - (width / 2), (ordreTab[i] / w) - (height / 2), width, height);
                    }
                    else
                    {
                        newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.FromArgb(alpha, colTab[ordreTab[i]]));
                    }
                }
                else
                {
                    newBmp.SetPixel(ordreTab[i] % w, ordreTab[i] / w, Color.Empty);
                }
                //gestion de la roue de progression
                if (i % 100 == 0)
                {
                    progressVal = 10 + (90 * i) / (w * h);
                    setProgressVal(progressVal);
                }
            }
            grp.Dispose();
            return newBmp;
        }

        /// <summary>
        /// The input is not read. The result is w*h default entries, each equal to Color.Empty.
        /// </summary>
        public override Color[] filterSeq(Color[] colTab, int w, int h)
        {
            Color[] colTabFinal = new Color[w * h];

            return colTabFinal;
        }
    }
}
