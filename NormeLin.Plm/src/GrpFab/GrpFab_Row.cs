using System;
using System.Collections.Generic;
using NormeLin.Plm;
using System.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.GrpFab
{
    // Used to add attributes to the class to be seen in debug mode
    // as a "watch" on the Key values.
    [System.Diagnostics.DebuggerDisplay("GRP_ID={this.GRP_ID}, " +
        "GRP_NAM={this.GRP_NAM}, " +
        "CPY_ID={this.CPY_ID}, " +
        "WS_ID={this.WS_ID}")]
    public class GrpFab_Row : Row
    {
        /// <summary>The GRP_NAM column; its ColumnName is the name PropertyChanged gives when the name changes.</summary>
        public static readonly DataColumn GRP_NAMColumn = new DataColumn("GRP_NAM");


        #region Data column Properties
        public object GRP_ID 
        { 
            get { return base["GRP_ID"]; } 
        }

        public object CPY_ID 
        { 
            get { return base["CPY_ID"]; } 
            set { base["CPY_ID"] = value; } 
        }

        public object GRP_NAM 
        { 
            get { return base["GRP_NAM"]; } 
            set { base["GRP_NAM"] = value; } 
        }

        public object GRP_DES 
        { 
            get { return base["GRP_DES"]; } 
            set { base["GRP_DES"] = value; } 
        }

        public object GRP_LMIN 
        { 
            get { return base["GRP_LMIN"]; } 
            set { base["GRP_LMIN"] = value; } 
        }

        public object GRP_LMAX 
        { 
            get { return base["GRP_LMAX"]; } 
            set { base["GRP_LMAX"] = value; } 
        }

        public object GRP_WIMIN 
        { 
            get { return base["GRP_WIMIN"]; } 
            set { base["GRP_WIMIN"] = value; } 
        }

        public object GRP_WIMAX 
        { 
            get { return base["GRP_WIMAX"]; } 
            set { base["GRP_WIMAX"] = value; } 
        }

        public object GRP_WMIN 
        { 
            get { return base["GRP_WMIN"]; } 
            set { base["GRP_WMIN"] = value; } 
        }

        public object GRP_WMAX 
        { 
            get { return base["GRP_WMAX"]; } 
            set { base["GRP_WMAX"] = value; } 
        }

        public object GRP_DMIN 
        { 
            get { return base["GRP_DMIN"]; } 
            set { base["GRP_DMIN"] = value; } 
        }

        public object GRP_DMAX 
        { 
            get { return base["GRP_DMAX"]; } 
            set { base["GRP_DMAX"] = value; } 
        }

        public object GRP_AMIN 
        { 
            get { return base["GRP_AMIN"]; } 
            set { base["GRP_AMIN"] = value; } 
        }

        public object GRP_AMAX 
        { 
            get { return base["GRP_AMAX"]; } 
            set { base["GRP_AMAX"] = value; } 
        }

        public object GRP_NBY1 
        { 
            get { return base["GRP_NBY1"]; } 
            set { base["GRP_NBY1"] = value; } 
        }

        public object GRP_NBY2 
        { 
            get { return base["GRP_NBY2"]; } 
            set { base["GRP_NBY2"] = value; } 
        }

        public object GRP_NBY3 
        { 
            get { return base["GRP_NBY3"]; } 
            set { base["GRP_NBY3"] = value; } 
        }

        public object GRP_NBY4 
        { 
            get { return base["GRP_NBY4"]; } 
            set { base["GRP_NBY4"] = value; } 
        }

        public object GRP_NBD1 
        { 
            get { return base["GRP_NBD1"]; } 
            set { base["GRP_NBD1"] = value; } 
        }

        public object GRP_NBD2 
        { 
            get { return base["GRP_NBD2"]; } 
            set { base["GRP_NBD2"] = value; } 
        }

        public object GRP_NBD3 
        { 
            get { return base["GRP_NBD3"]; } 
            set { base["GRP_NBD3"] = value; } 
        }

        public object GRP_NBD4 
        { 
            get { return base["GRP_NBD4"]; } 
            set { base["GRP_NBD4"] = value; } 
        }

        public object WS_ID 
        { 
            get { return base["WS_ID"]; } 
            set { base["WS_ID"] = value; } 
        }

        public object WS_ID_SEC 
        { 
            get { return base["WS_ID_SEC"]; } 
            set { base["WS_ID_SEC"] = value; } 
        }

        public object GRP_WS_SEC_LEN
        {
            get { return base["GRP_WS_SEC_LEN"]; }
            set { base["GRP_WS_SEC_LEN"] = value; }
        }


        public object GRP_AXE 
        { 
            get { return base["GRP_AXE"]; } 
            set { base["GRP_AXE"] = value; } 
        }

        public object GRP_PLATE 
        { 
            get { return base["GRP_PLATE"]; } 
            set { base["GRP_PLATE"] = value; } 
        }

        public object GRP_HMT 
        { 
            get { return base["GRP_HMT"]; } 
            set { base["GRP_HMT"] = value; } 
        }

        public object GRP_CTL 
        { 
            get { return base["GRP_CTL"].ToInt32(0); } 
            set { base["GRP_CTL"] = value; } 
        }
        #endregion

        #region Constructors and destructor
        /// <summary>
        /// Constructs the type specific row to handle the specific data.
        /// </summary>
        /// <param name="dtRow">The data row to case.</param>
        public GrpFab_Row(DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// Constructs the type specific row to handle the specific data.
        /// </summary>
        /// <param name="dt">The row fields source.</param>
        public GrpFab_Row(DataTable dt) : base(dt) { }
        #endregion

        /// <summary>
        /// Sets the default values of the row.
        /// </summary>
        public override void SetDefaultValue()
        {
            GRP_DES = "";
            GRP_WIMAX = 0d;
            GRP_WIMIN = 0d;
            GRP_NBD1 = 0;
            GRP_LMIN = 0d;
            GRP_LMAX = 0d;
            GRP_AXE = 0;
            GRP_PLATE = 0;
            GRP_NBD2 = 0;
            GRP_AMIN = 0d;
            GRP_AMAX = 0d;
            GRP_NBD4 = 0;
            GRP_NBY2 = 0;
            GRP_NBY1 = 0;
            GRP_NBY3 = 0;
            GRP_NBY4 = 0;
            GRP_WMIN = 0d;
            GRP_WMAX = 0d;
            GRP_DMAX = 0d;
            GRP_DMIN = 0d;
            GRP_NBD3 = 0;
            GRP_CTL = GrpFabCutToLength.Null;
        }

        /// <summary>
        /// Tests a part against every limit of this group and returns false at the first one it
        /// breaks. A limit of zero or less means no limit. Length and width maxima are exclusive
        /// and minima inclusive, so with GRP_LMAX 6000 a 6000 mm part fails and a 5999 mm part
        /// passes.
        /// </summary>
        public bool TestPropertyForPart(double partLength, Dictionary<string, double> dicProperty,
            double partWeight, double partWidth, bool plate = false, bool isCutToLength = false)
        {
            // When GRP_PLATE is 1, a part that fails on length or width is tried once more with
            // length and width swapped. The recursive call passes plate = true, so the swap is
            // done at most once and cannot loop.
            double p = GRP_LMAX.ToDouble();
            if (p > 0 && partLength >= p)
            {
                // essaie la pièce comme une tôle, longueur et largeur inversées.
                if (partWidth >= 0 && !plate && GRP_PLATE.ToInt32() == 1)
                {
                    // On the retry the part's width is tested as its length, so a 3000 x 200 plate
                    // against GRP_LMAX 2500 is tested again as 200 long and 3000 wide.
                    return TestPropertyForPart(partWidth, dicProperty, partWeight, partLength, true, isCutToLength);
                }

                return false;
            }

            // récupere le propriété de longueur mini.
            p = GRP_LMIN.ToDouble();
            if (p > 0 && partLength < p)
            {
                // A negative partWidth means the width is not known, so no swap is tried and the
                // part simply fails.
                if (partWidth >= 0 && !plate && GRP_PLATE.ToInt32() == 1)
                {
                    return TestPropertyForPart(partWidth, dicProperty, partWeight, partLength, true, isCutToLength);
                }

                return false;
            }

            // Only Mandatory (ONLY) and Forbidden (WITHOUT) filter parts. Any other value, including the Null
            // default, lets cut-to-length and other parts both pass.
            var ctl = GRP_CTL.ToEnumType<GrpFabCutToLength>();
            switch (ctl)
            {
                case GrpFabCutToLength.Mandatory:
                    if (!isCutToLength)
                    {
                        return false;
                    }

                    break;
                case GrpFabCutToLength.Forbidden:
                    if (isCutToLength)
                    {
                        return false;
                    }

                    break;
            }

            // récupere le propriété de poids max en Kg.
            p = GRP_WMAX.ToDouble();
            if (p > 0 && partWeight >= p)
            {
                return false;
            }

            // récupere le propriété de poids mini en Kg.
            p = GRP_WMIN.ToDouble();
            if (p > 0 && partWeight < p)
            {
                return false;
            }

            // All width limits are skipped when the width is negative (not known).
            if (partWidth >= 0)
            {
                // récupere le propriété de largeurs max en mm.
                p = GRP_WIMAX.ToDouble();
                if (p > 0 && partWidth >= p)
                {
                    if (!plate && GRP_PLATE.ToInt32() == 1)
                    {
                        return TestPropertyForPart(partWidth, dicProperty, partWeight, partLength, true, isCutToLength);
                    }

                    return false;
                }

                // récupere le propriété de largeurs mini en mm.
                p = GRP_WIMIN.ToDouble();
                if (p > 0 && partWidth < p)
                {
                    if (!plate && GRP_PLATE.ToInt32() == 1)
                    {
                        return TestPropertyForPart(partWidth, dicProperty, partWeight, partLength, true, isCutToLength);
                    }

                    return false;
                }
            }

            // The hole-count checks index dicProperty directly, so the key named in each enabled
            // check must be present or the lookup throws KeyNotFoundException. A limit of 0 turns
            // a check off, so a group with limit 0 places no cap on the count.
            int gf;
            // récupere le propriété de nbre de percage dans l'aile 1
            gf = GRP_NBD1.ToInt32();
            if (gf > 0)
            {
                int t = dicProperty["NbPerceSem"].ToInt32();
                if (t > gf)
                {
                    return false;
                }
            }

            // récupere le propriété de nbre de percage dans l'aile 2
            gf = GRP_NBD2.ToInt32();
            if (gf > 0)
            {
                int t = dicProperty["NbPerceAil2"].ToInt32();
                if (t > gf)
                {
                    return false;
                }
            }

            /// get property number of centered drill first wing
            gf = GRP_NBD3.ToInt32();
            // GRP_NBD3 and GRP_NBY1 both read NbPerceAxeAil1, and GRP_NBD4 and GRP_NBY3 both read
            // NbPerceAxeAme. The stricter of each pair wins.
            if (gf > 0)
            {
                int t = dicProperty["NbPerceAxeAil1"].ToInt32();
                if (t > gf)
                {
                    return false;
                }
            }

            /// get property number of centered drill ws
            gf = GRP_NBD4.ToInt32();
            if (gf > 0)
            {
                int t = dicProperty["NbPerceAxeAme"].ToInt32();
                if (t > gf)
                {
                    return false;
                }
            }

            /// get property number of center line drill first wing
            int nby = GRP_NBY1.ToInt32();
            if (nby > 0)
            {
                int t = dicProperty["NbPerceAxeAil1"].ToInt32();
                if (t > nby)
                {
                    return false;
                }

                // When exactly one hole is allowed and GRP_AXE is true, the part must have exactly
                // one hole for both NbPerceAxeAil1 and NbPerceAxe2Ail1. Zero holes is rejected
                // too.
                if (nby == 1)
                {
                    bool axeNative = GRP_AXE.ToBoolean();
                    if (axeNative)
                    {
                        if (dicProperty["NbPerceAxeAil1"].ToInt32() != 1 ||
                            dicProperty["NbPerceAxe2Ail1"].ToInt32() != 1)
                            return false;
                    }
                }
            }

            // récupere le propriété de nbre de percage axées dans l'aile 2
            nby = GRP_NBY2.ToInt32();
            if (nby > 0)
            {
                int t = dicProperty["NbPerceAxeAil2"].ToInt32();
                if (t > nby)
                {
                    return false;
                }
            }

            // récupere le propriété de nbre de percage axées dans l'ame
            nby = GRP_NBY3.ToInt32();
            if (nby > 0)
            {
                int t = dicProperty["NbPerceAxeAme"].ToInt32();
                if (t > nby)
                {
                    return false;
                }
            }

            // récupere le propriété de nbre de percage axées dans la semelle
            nby = GRP_NBY4.ToInt32();
            if (nby > 0)
            {
                int t = dicProperty["NbPerceAxeSem"].ToInt32();
                if (t > nby)
                {
                    return false;
                }
            }

            // récupere le propriété de hauteur mini restante de l'ame
            double Ht;
            Ht = GRP_HMT.ToDouble();
            // One minimum, GRP_HMT, applies to both remaining web heights. Unlike the other keys,
            // each height is checked only when its key is present.
            if (Ht > 0)
            {
                if (dicProperty.ContainsKey("HtResteeAme1"))
                {
                    double dvsf = dicProperty["HtResteeAme1"].ToDouble();
                    if (dvsf < Ht)
                    {
                        return false;
                    }
                }
            }

            // récupere le propriété de hauteur mini restante de l'ame
            Ht = GRP_HMT.ToDouble();
            if (Ht > 0)
            {
                if (dicProperty.ContainsKey("HtResteeAme2"))
                {
                    double dvsf = dicProperty["HtResteeAme2"].ToDouble();
                    if (dvsf < Ht)
                    {
                        return false;
                    }
                }
            }
            // récupere l'angle maxi autorisé
            double vA;
            vA = GRP_AMAX.ToDouble();
            // Values within 0.001 of zero count as unset, which guards against rounding in stored
            // doubles. The maximum is exclusive of nothing: an angle equal to GRP_AMAX passes.
            if (Math.Abs(vA) > 0.001)
            {
                if (dicProperty["Angle"] > vA) return false;
                if (dicProperty["AngleTpFab"] > vA) return false;
                if (dicProperty["AngleSens"] > vA) return false;
                if (dicProperty["AngleTpFabFin"] > vA) return false;
            }


            // récupere l'angle mini autorisé
            vA = GRP_AMIN.ToDouble();
            // An angle of 0 is treated as 90 for the minimum test, so with GRP_AMIN 45 a part that
            // reports 0 passes as square.
            if (Math.Abs(vA) > 0.001)
            {
                if ((dicProperty["Angle"] == 0 ? 90 : dicProperty["Angle"]) < vA) return false;
                if ((dicProperty["AngleTpFab"] == 0 ? 90 : dicProperty["AngleTpFab"]) < vA) return false;
                if ((dicProperty["AngleSens"] == 0 ? 90 : dicProperty["AngleSens"]) < vA) return false;
                if ((dicProperty["AngleTpFabFin"] == 0 ? 90 : dicProperty["AngleTpFabFin"]) < vA) return false;
            }

            // récupere le propriété de diamètre mini en mm du percage de la semelle.
            vA = GRP_DMIN.ToDouble();
            // Both diameter limits test only DiaTroumin, and they are skipped when that value is
            // about zero, meaning the part has no holes.
            if (dicProperty["DiaTroumin"] > 0.001 && Math.Abs(vA) > 0.001 && dicProperty["DiaTroumin"] < vA) return false;

            // récupere le propriété de diamètre maxi en mm du percage de la semelle.
            vA = GRP_DMAX.ToDouble();
            if (dicProperty["DiaTroumin"] > 0.001 && Math.Abs(vA) > 0.001 && dicProperty["DiaTroumin"] > vA) return false;
            return true;
        }

    }
}
