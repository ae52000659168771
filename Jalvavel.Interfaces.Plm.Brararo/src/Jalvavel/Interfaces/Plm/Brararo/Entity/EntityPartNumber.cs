/*
 * Parses one part-number line into a part number and the profile height, width, thickness and
 * length. Read packs the space-separated tokens to the front and, on a twelve-token line, checks
 * marker words at fixed positions before taking each value. Each group is filled on its own, so a
 * group whose markers don't match keeps its earlier value.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Brararo.Entity
{
    public class EntityPartNumber
    {
        string part_number;
        double profil_hauteur;
        double profil_largeur;
        double profil_epaisseur;
        double longueur;

        public string Part_number
        {
            get { return part_number; }
            set { part_number = value; }
        }
        public double Profil_hauteur
        {
            get { return profil_hauteur; }
            set { profil_hauteur = value; }
        }
        public double Profil_largeur
        {
            get { return profil_largeur; }
            set { profil_largeur = value; }
        }
        public double Profil_epaisseur
        {
            get { return profil_epaisseur; }
            set { profil_epaisseur = value; }
        }
        public double Longueur
        {
            get { return longueur; }
            set { longueur = value; }
        }

        #region Constructor
        public EntityPartNumber()
        {
            part_number = string.Empty;
            profil_hauteur = 0;
            profil_largeur = 0;
            profil_epaisseur = 0;
            longueur = 0;
        }
        #endregion
        #region Public method
        public void Read(string Buffer)
        {
            // Non-empty tokens are packed to the front of the same array, as in the other entity
            // readers.
            string[] str_out = Buffer.Split(' ');
            string[] str_out2 = str_out;
            int k = 0;

            foreach (string str in str_out)
            {
                if (str.Length > 0)
                {
                    str_out2[k] = str;
                    k++;
                }
            }
            // Only lines of exactly twelve tokens are read: "CK/PAN NO P100 Profil 40 x 20 x 2 ?
            // Length 600" gives part "P100", profile 40, 20 and 2, and length 600. Token 9 is
            // never checked.
            if (k == 12)
            {
                if (str_out2[0] == "CK/PAN")
                    if (str_out2[1] == "NO")
                        part_number = str_out2[2];
                // The dimensions are taken only when tokens 5 and 7 are both "x". A failed number
                // becomes 0, which double.TryParse already does, and parsing follows the current
                // culture's decimal separator.
                if (str_out2[3] == "Profil")
                    if (str_out2[5] == str_out2[7])
                        if (str_out2[5] == "x")
                        {
                            if (!double.TryParse(str_out2[4], out profil_hauteur))
                                profil_hauteur = 0;
                            if (!double.TryParse(str_out2[6], out profil_largeur))
                                profil_largeur = 0;
                            if (!double.TryParse(str_out2[8], out profil_epaisseur))
                                profil_epaisseur = 0;
                        }
                // The length is read whether or not the profile check passed.
                if (str_out2[10] == "Length")
                {
                    if (!double.TryParse(str_out2[11], out longueur))
                        longueur = 0;
                }
            }
        }
        #endregion
    }
}
