using System.Drawing;
using System.Drawing.Imaging;

namespace Gfx2
{
    /// <summary>
    /// Filtre de chrominance
    /// </summary>
    public class FiltreChrome : Filtre
    {
        /// <summary>
        /// Nombre de couleurs dans le filtre
        /// </summary>
        protected int details;
        /// <summary>
        /// Composante de reférence (voir doc Filtres.html)
        /// </summary>
        protected int compo;
        /// <summary>
        /// Décalage de luminosité
        /// </summary>
        protected int lumi;
        /// <summary>
        /// Fluidité du filtre
        /// </summary>
        protected int liquid;
        /// <summary>
        /// Tableau de couleurs du filtre
        /// </summary>
        protected Color[] refColors;
        /// <summary>
        /// Tableau des seuils
        /// </summary>
        protected int[] seuils;
        /// <summary>
        /// Gestion des pixels transparents
        /// </summary>
        protected bool correction;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="c">Composante de référence</param>
        /// <param name="d">Nombre de couleurs</param>
        /// <param name="lum">Décalage de luminosité</param>
        /// <param name="liq">Fluidité du filtre</param>
        public FiltreChrome(int c, int d, int lum, int liq)
        {
            // Field values are copied as given; nothing here checks them. details must be at least
            // 1, or the arrays below cannot hold seuils[0] and refColors[details].
            int i = 0;
            int j = 0;
            details = d;
            compo = c;
            lumi = lum;
            liquid = liq;
            correction = false;

            // There is one grey per band, plus a final slot at index details that is always black.
            refColors = new Color[details + 1];
            seuils = new int[details];
            refColors[details] = Color.Black;

            //initialisation du tableau des seuils à partir du nombre de couleurs
            seuils[0] = 0;
            // Each band's upper bound grows by 255*(i+1)/details, so the bands widen as i rises.
            // Example with details = 4: seuils = {0, 63, 190, 381}. The last bound can pass 255.
            for (; i < details - 1; i++)
            {
                seuils[i + 1] = seuils[i] + (255 * (i + 1) / details);
            }

            //initialisation du tableau de couleurs en fonction du nombre de détails et du décalage de luminosité
            i = 0;
            // j is the grey level for band i. It is clamped to 0..255 before use, because lumi can
            // push it out of range in either direction.
            for (; i < details; i++)
            {
                if(j<0)
                {
                    j=0;
                }
                else if(j>255)
                {
                    j=255;
                }
                // Example with details = 4 and lumi = 0: j takes the values 0, 63, 190, 381. The
                // last is clamped to 255, so the greys are 0, 63, 190 and 255.
                refColors[i] = Color.FromArgb(j, j, j);
                // This uses the same step as the thresholds plus the brightness offset, so each
                // grey tracks the start of its band when lumi is 0.
                j += 255 * (i + 1) / details + lumi;
            }
        }

        /// <summary>
        /// Filtre de chrominance appliqué sur la composante rouge
        /// </summary>
        /// <param name="colTab">Tableau des pixels de l'image</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterRed(Color[] colTab, int w, int h)
        {
            // Pixels are stored row by row: index i is column i % w and row i / w. colTab must
            // hold at least w*h entries.
            int i = 0;
            int j = 0;
            Bitmap newBmp = new Bitmap(w, h);
            int val = 0;

            //pour chaque pixel
            for (; i < w * h; i++)
            {
                // Color equality also compares the colour's name and kind. Only entries equal to
                // Color.Empty are skipped here, not every colour with zero alpha.
                if (colTab[i] != Color.Empty)
                {
                    //valeur de luminosité en fonction de la composante de référence
                    val = colTab[i].R % liquid;
                    j = 0;
                    // The scan stops at the first band where seuils[j] <= val < seuils[j+1]. If
                    // val is in no band, the scan ends at details-1 and the pixel takes the last
                    // slot, refColors[details].
                    for (; j < details - 1; j++)
                    {
                        if ((val >= seuils[j]) && (val < seuils[j + 1]))
                        {
                            newBmp.SetPixel(i % w, i / w, refColors[j]);
                            break;
                        }
                    }
                    if (j == details - 1)
                    {
                        newBmp.SetPixel(i % w, i / w, refColors[details]);
                    }
                }
                else
                {
                    // This is a field, not a local. Once set, it is never cleared in this class,
                    // so later calls on the same instance also run the transparency pass.
                    correction = true;
                }
            }
            // Empty pixels are written in a second pass after every other pixel has been placed.
            if (correction)
            {
                newBmp = emptyShapeFill(colTab, newBmp);
            }
            return newBmp;
        }
        /// <summary>
        /// Filtre de chrominance appliqué sur la composante verte
        /// </summary>
        /// <param name="colTab">Tableau des pixels de l'image</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterGreen(Color[] colTab, int w, int h)
        {
            int i = 0;
            int j = 0;
            Bitmap newBmp = new Bitmap(w, h);
            int val = 0;

            // This is the same banding as filterRed, driven by the green channel.
            for (; i < w * h; i++)
            {
                if (colTab[i] != Color.Empty)
                {
                    // The remainder by liquid folds green into 0..liquid-1. A liquid of 0 throws.
                    val = colTab[i].G % liquid;
                    j = 0;
                    for (; j < details - 1; j++)
                    {
                        if ((val >= seuils[j]) && (val < seuils[j + 1]))
                        {
                            newBmp.SetPixel(i % w, i / w, refColors[j]);
                            break;
                        }
                    }
                    if (j == details - 1)
                    {
                        newBmp.SetPixel(i % w, i / w, refColors[details]);
                    }
                }
                else
                {
                    correction = true;
                }
            }
            if (correction)
            {
                newBmp = emptyShapeFill(colTab, newBmp);
            }
            return newBmp;
        }
        /// <summary>
        /// Filtre de chrominance appliqué sur la composante bleue
        /// </summary>
        /// <param name="colTab">Tableau des pixels de l'image</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterBlue(Color[] colTab, int w, int h)
        {
            int i = 0;
            int j = 0;
            Bitmap newBmp = new Bitmap(w, h);
            int val = 0;

            // This is the same banding as filterRed, driven by the blue channel.
            for (; i < w * h; i++)
            {
                if (colTab[i] != Color.Empty)
                {
                    // The remainder by liquid folds blue into 0..liquid-1. A liquid of 0 throws.
                    val = colTab[i].B % liquid;
                    j = 0;
                    for (; j < details - 1; j++)
                    {
                        if ((val >= seuils[j]) && (val < seuils[j + 1]))
                        {
                            newBmp.SetPixel(i % w, i / w, refColors[j]);
                            break;
                        }
                    }
                    if (j == details - 1)
                    {
                        newBmp.SetPixel(i % w, i / w, refColors[details]);
                    }
                }
                else
                {
                    correction = true;
                }
            }
            if (correction)
            {
                newBmp = emptyShapeFill(colTab, newBmp);
            }
            return newBmp;
        }
        /// <summary>
        /// Filtre de chrominance appliqué sur la composante saturation
        /// </summary>
        /// <param name="colTab">Tableau des pixels de l'image</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterSaturation(Color[] colTab, int w, int h)
        {
            int i = 0;
            int j = 0;
            Bitmap newBmp = new Bitmap(w, h);
            int val = 0;

            for (; i < w * h; i++)
            {
                if (colTab[i] != Color.Empty)
                {
                    // GetSaturation returns a value from 0 to 1, so it is scaled to 0..255 and
                    // truncated before the remainder. Example: 0.5 gives 127.
                    val = (int)(colTab[i].GetSaturation() * 255) % liquid;
                    j = 0;
                    for (; j < details - 1; j++)
                    {
                        if ((val >= seuils[j]) && (val < seuils[j + 1]))
                        {
                            newBmp.SetPixel(i % w, i / w, refColors[j]);
                            break;
                        }
                    }
                    if (j == details - 1)
                    {
                        newBmp.SetPixel(i % w, i / w, refColors[details]);
                    }
                }
                else
                {
                    correction = true;
                }
            }
            if (correction)
            {
                newBmp = emptyShapeFill(colTab, newBmp);
            }
            return newBmp;
        }
        /// <summary>
        /// Filtre de chrominance appliqué sur la composante luminosité
        /// </summary>
        /// <param name="colTab">Tableau des pixels de l'image</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterBrightness(Color[] colTab, int w, int h)
        {
            int i = 0;
            int j = 0;
            Bitmap newBmp = new Bitmap(w, h);
            int val = 0;

            for (; i < w * h; i++)
            {
                if (colTab[i] != Color.Empty)
                {
                    // GetBrightness returns a value from 0 to 1, scaled to 0..255 the same way as
                    // saturation.
                    val = (int)(colTab[i].GetBrightness() * 255) % liquid;
                    j = 0;
                    for (; j < details - 1; j++)
                    {
                        if ((val >= seuils[j]) && (val < seuils[j + 1]))
                        {
                            newBmp.SetPixel(i % w, i / w, refColors[j]);
                            break;
                        }
                    }
                    if (j == details - 1)
                    {
                        newBmp.SetPixel(i % w, i / w, refColors[details]);
                    }
                }
                else
                {
                    correction = true;
                }
            }
            if (correction)
            {
                newBmp = emptyShapeFill(colTab, newBmp);
            }
            return newBmp;
        }
        /// <summary>
        /// Filtre de chrominance appliqué sur la composante teinte
        /// </summary>
        /// <param name="colTab">Tableau des pixels de l'image</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterHue(Color[] colTab, int w, int h)
        {
            int i = 0;
            int j = 0;
            Bitmap newBmp = new Bitmap(w, h);
            int val = 0;

            for (; i < w * h; i++)
            {
                if (colTab[i] != Color.Empty)
                {
                    // Hue is in degrees from 0 to 360 and is mapped onto 0..255. Example: 180
                    // degrees gives 127.
                    val = (int)(colTab[i].GetHue() * 255 / 360) % liquid;
                    j = 0;
                    for (; j < details - 1; j++)
                    {
                        if ((val >= seuils[j]) && (val < seuils[j + 1]))
                        {
                            newBmp.SetPixel(i % w, i / w, refColors[j]);
                            break;
                        }
                    }
                    if (j == details - 1)
                    {
                        newBmp.SetPixel(i % w, i / w, refColors[details]);
                    }
                }
                else
                {
                    correction = true;
                }
            }
            if (correction)
            {
                newBmp = emptyShapeFill(colTab, newBmp);
            }
            return newBmp;
        }
        /// <summary>
        /// Filtre de chrominance appliqué sur la composante d'intensité
        /// </summary>
        /// <param name="colTab">Tableau des pixels de l'image</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap filterIntensity(Color[] colTab, int w, int h)
        {
            int i = 0;
            int j = 0;
            Bitmap newBmp = new Bitmap(w, h);
            int val = 0;

            for (; i < w * h; i++)
            {
                if (colTab[i] != Color.Empty)
                {
                    // The intensity map is fetched again for every pixel and read by the same
                    // index i. It must therefore hold at least w*h values in this same row-by-row
                    // order.
                    val = GfxMainForm.getIntensityMap()[i] % liquid;
                    j = 0;
                    for (; j < details - 1; j++)
                    {
                        if ((val >= seuils[j]) && (val < seuils[j + 1]))
                        {
                            newBmp.SetPixel(i % w, i / w, refColors[j]);
                            break;
                        }
                    }
                    if (j == details - 1)
                    {
                        newBmp.SetPixel(i % w, i / w, refColors[details]);
                    }
                }
                else
                {
                    correction = true;
                }
            }
            if (correction)
            {
                newBmp = emptyShapeFill(colTab, newBmp);
            }
            return newBmp;
        }

        /// <summary>
        /// Ajoute des pixels transparents
        /// </summary>
        /// <param name="colTab">Tableau des pixels de l'image</param>
        /// <param name="bmp">Image</param>
        /// <returns>Image filtrée</returns>
        protected Bitmap emptyShapeFill(Color[] colTab, Bitmap bmp)
        {
            // The size is read from bmp, so colTab must match that bitmap's layout.
            int i = 0;
            int w = bmp.Width;
            int h = bmp.Height;

            //ajout des pixels empty
            for (; i < w * h; i++)
            {
                if (colTab[i] == Color.Empty)
                {
                    // Writing Color.Empty stores ARGB 0, which makes the pixel fully transparent.
                    bmp.SetPixel(i % w, i / w, Color.Empty);
                }
            }
            return bmp;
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

            // Values 0 to 5 pick a channel. Any other value, negative ones included, uses the
            // intensity map.
            switch (compo)
            {

                //rouge
                case 0:
                    return filterRed(colTab, w, h);
                //vert
                case 1:
                    return filterGreen(colTab, w, h);
                //bleu
                case 2:
                    return filterBlue(colTab, w, h);
                //saturation
                case 3:
                    return filterSaturation(colTab, w, h);
                //luminosité
                case 4:
                    return filterBrightness(colTab, w, h);
                //teinte 
                case 5:
                    return filterHue(colTab, w, h);
                //intensité
                default:
                    return filterIntensity(colTab, w, h);
            }
        }
        /// <summary>
        /// Applique le filtre pour détourer une image
        /// Bidon
        /// </summary>
        /// <param name="colTab">Tableau des couleurs</param>
        /// <param name="w">Largeur de l'image</param>
        /// <param name="h">Hauteur de l'image</param>
        /// <returns>Tableau des couleurs</returns>
        public override Color[] filterSeq(Color[] colTab, int w, int h)
        {
            // The input is not read. The result is w*h default entries, each equal to Color.Empty.
            Color[] colTabFinal = new Color[w * h];

            return colTabFinal;
        }
    }
}
