/*
 * Counts, looks up and appends CamContour records held in the deb_cou, fin_cou, entraxe, coin,
 * Outline and Inline lists, filtering by Niveau and, for corners, also by Z. Each Chercher method
 * matches its Compter counterpart: the count bounds the rank passed in, and the returned index
 * points into the same list. Intersection reads two corner records and the line fields a and b,
 * and writes the crossing point into inter_x and inter_y.
 */
using ValvoNia.Cad.Cam.Blocs;
using System;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {

        #region methode_inline

        /// <summary>
        /// Counts the entries of deb_cou whose level equals niveau; an empty list gives 0.
        /// </summary>
        private int CompterDebCou(Niveau niveau)
        {
            int i = 0;
            for (int d = 0; d < this.deb_cou.Count; d++)
            {
                if (this.deb_cou[d].niv == niveau)
                {
                    i++;
                }
            }
            return i;
        }

        private int CompterFinCou(Niveau niveau)
        {
            int i = 0;
            for (int d = 0; d < this.fin_cou.Count; d++)
            {
                if (this.fin_cou[d].niv == niveau)
                {
                    i++;
                }
            }
            return i;
        }

        /// <summary>
        /// Returns the list index of the rang-th (zero-based) entry at this level and leaves that
        /// entry in contour. num only advances on a level match because &amp;&amp; short-circuits.
        /// With no such match the result equals deb_cou.Count, and contour holds the last entry
        /// scanned, or stays untouched when the list is empty.
        /// </summary>
        private int ChercherDebCou(Niveau niveau, int rang, ref CamContour contour)
        {
            int i = 0;
            int num = 0;
            for (; i < this.deb_cou.Count; i++)
            {
                contour = this.deb_cou[i];
                if (contour.niv == niveau && num++ == rang)
                {
                    break;
                }
            }
            return i;
        }

        /// <summary>
        /// Same rank search as ChercherDebCou, run over fin_cou.
        /// </summary>
        private int ChercherFinCou(Niveau niveau, int rang, ref CamContour contour)
        {
            int i = 0;
            int num = 0;
            for (; i < this.fin_cou.Count; i++)
            {
                contour = this.fin_cou[i];
                if (contour.niv == niveau && num++ == rang)
                {
                    break;
                }
            }
            return i;
        }

        private void AjouterOutline(Niveau niveau, double x, double y, double v1 = 0, double v2 = 0, double v3 = 0)
        {
            double par = 0.0;
            // For flange levels the y value moves into the par slot and y becomes 0, e.g.
            // (AILE_SUP, 5, 3) stores X=5, Y=0, par=3. Web levels keep y and leave par at 0.
            switch (niveau)
            {
                case Niveau.AILE_SUP:
                case Niveau.AILE_INF:
                    par = y;
                    y = 0;
                    break;
                case Niveau.AME:
                    break;
                case Niveau.AME_ARRIERE:
                    break;
            }
            Outline.Add(new CamContour(niveau, x, y, par, v1, v2, v3));
        }

        private int CompterEntraxe(Niveau niveau)
        {
            int i = 0;
            for (int d = 0; d < this.entraxe.Count; d++)
            {
                if (this.entraxe[d].niv == niveau)
                {
                    i++;
                }
            }
            return i;
        }

        /// <summary>
        /// Same rank search over entraxe; a result equal to entraxe.Count means no match.
        /// </summary>
        private int ChercherEntraxe(Niveau niveau, int rang, ref CamContour contour)
        {
            int i = 0;

            int num = 0;
            for (; i < this.entraxe.Count; i++)
            {
                contour = this.entraxe[i];
                if (contour.niv == niveau && num++ == rang)
                {
                    break;
                }
            }
            return i;
        }

        /// <summary>
        /// Counts corner entries that match both the level and the Z layer, with Z truncated to int
        /// for the comparison.
        /// </summary>
        private int CompterCoin(Niveau niveau, short z)
        {
            int i = 0;
            for (int num = 0; num < this.coin.Count; num++)
            {
                if (this.coin[num].niv == niveau && (int)this.coin[num].Z == z)
                {
                    i++;
                }
            }
            return i;
        }

        /// <summary>
        /// Rank search over coin, filtered by level and Z, with the same return rules as
        /// ChercherDebCou.
        /// </summary>
        private int ChercherCoin(Niveau niveau, short z, int rang, ref CamContour contour)
        {
            int i = 0;
            int num = 0;
            for (; i < this.coin.Count; i++)
            {
                contour = this.coin[i];
                if (this.coin[i].niv == niveau && this.coin[i].Z == z && num++ == rang)
                {
                    break;
                }
            }
            return i;
        }

        private void AjouterInline(Niveau niveau, double x, double y, double v1 = 0, double v2 = 0, double v3 = 0, bool option = false)
        {
            double par = 0.0;
            switch (niveau)
            {
                case Niveau.AILE_SUP:
                case Niveau.AILE_INF:
                    par = y;
                    y = 0;
                    break;
                case Niveau.AME:
                    break;
                case Niveau.AME_ARRIERE:
                    break;
            }
            Inline.Add(new CamContour(niveau, x, y, par, v1, v2, v3, option));
        }

        private void AjouterCoin(Niveau niveau, int z, double x, double y, double v1, double v2, double v3)
        {
            // Only the enum's zero value has the sign of y flipped before storing; z goes into the
            // par slot as a double.
            if (niveau == default(Niveau))
            {
                y *= -1;
            }
            coin.Add(new CamContour(niveau, x, y, (double)z, v1, v2, v3));
        }

        /// <summary>
        /// Same sign rule and storage layout as AjouterCoin, but into entraxe.
        /// </summary>
        private void AjouterEntraxe(Niveau niveau, int z, double x, double y, double v1, double v2, double v3)
        {
            if (niveau == default(Niveau))
            {
                y *= -1;
            }
            entraxe.Add(new CamContour(niveau, x, y, (double)z, v1, v2, v3));
        }

        /// <summary>
        /// Intersects the line through corners index1 and index2 with the line y = a*x + b held in
        /// fields a and b. Returns -1 when that corner line is vertical or parallel to it, leaving
        /// inter_x and inter_y unchanged. Otherwise it stores the crossing and returns 1 when its x
        /// lies between the two corner x values, else 0. Example: corners (0,0) and (2,2) with
        /// a=-1, b=2 give slope 1, intercept 0, crossing (1,1), result 1.
        /// </summary>
        private int Intersection(int index1, int index2)
        {
            CamContour coin = this.coin[index1];
            CamContour coin2 = this.coin[index2];
            if (coin.X == coin2.X)
            {
                return -1;
            }
            // Slope and intercept of the corner line; the exact-equality checks before each
            // division keep the denominators non-zero.
            double par = (coin.Y - coin2.Y) / (coin.X - coin2.X);
            double par2 = coin.Y - par * coin.X;
            if (par == this.a)
            {
                return -1;
            }
            this.inter_x = (this.b - par2) / (par - this.a);
            this.inter_y = this.a * this.inter_x + this.b;
            bool flag;
            // Covers both endpoint orders, so corner index1 may lie left or right of corner
            // index2.
            if (coin.X <= this.inter_x && coin2.X >= inter_x)
            {
                flag = true;
            }
            else if (coin.X >= this.inter_x)
            {
                flag = (coin2.X <= inter_x);
            }
            else
            {
                flag = false;
            }
            return Convert.ToInt32(flag);
        }
        #endregion
    }
}
