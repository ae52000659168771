/*
 * Typed row for gadget-regroup links: GAD_ID and GRE_ID map directly to their columns. The GRE_*
 * definition columns exist only when the table was loaded with them, as GetAllWithDef does, so
 * they are guarded: a missing column reads as DBNull.Value and ignores writes.
 * GetDateRegroupementype reads GRE_TBL to pick how a date column is grouped.
 */
using Core = ValvoNia;
#region using

using System;

#endregion

namespace NormeLin.Plm.Analysis.GadgetRegroup
{
    public class GadgetRegroup_Row : Row
    {
        #region Accesseurs

        public object GAD_ID { get { return this["GAD_ID"]; } set { this["GAD_ID"] = value; } }

        public object GRE_ID { get { return this["GRE_ID"]; } set { this["GRE_ID"] = value; } }

        /// <summary>
        /// ContainProperty is checked first so that rows of a table without this column never index
        /// it; the same guard is repeated on each GRE_* property below.
        /// </summary>
        public object GRE_NAM 
        { get { return ContainProperty("GRE_NAM") == true ? this["GRE_NAM"] : DBNull.Value; } 
            set { if (ContainProperty("GRE_NAM") == true) { this["GRE_NAM"] = value; } } }
        public object GRE_TBL
        { get { return ContainProperty("GRE_TBL") == true ? this["GRE_TBL"] : DBNull.Value; } 
            set { if (ContainProperty("GRE_TBL") == true) { this["GRE_TBL"] = value; } } }
        public object GRE_CLM_ID 
        { get { return ContainProperty("GRE_CLM_ID") == true ? this["GRE_CLM_ID"] : DBNull.Value; } 
            set { if (ContainProperty("GRE_CLM_ID") == true) { this["GRE_CLM_ID"] = value; } } 
        }
        public object GRE_CLM_NAM 
        { 
            get { return ContainProperty("GRE_CLM_NAM") == true ? this["GRE_CLM_NAM"] : DBNull.Value; } 
            set { if (ContainProperty("GRE_CLM_NAM") == true) { this["GRE_CLM_NAM"] = value; } }
        }

        #endregion

        #region Constructeurs
        public GadgetRegroup_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public GadgetRegroup_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }
        #endregion

        #region Méthodes
        public override void SetDefaultValue()
        {

        }

        /// <summary>
        /// Retourne  le type de regroupement si la colonne est une colonne date
        /// </summary>
        public RegroupDateMode GetDateRegroupementype()
        {
            // Any is the result for a null or DBNull GRE_TBL (an absent column reads as
            // DBNull.Value) and for any text other than the four exact, case-sensitive words. For
            // example, " Mois " trims to "Mois" and gives Month, while "mois" gives Any.
            RegroupDateMode mode = RegroupDateMode.Any;

            if (!ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(GRE_TBL))
            {
                string val = GRE_TBL.ToString().Trim();
                if (val == "Jour")
                    mode = RegroupDateMode.Day;
                else if (val == "Semaine")
                    mode = RegroupDateMode.Week;
                else if (val == "Mois")
                    mode = RegroupDateMode.Month;
                else if (val == "Annee")
                    mode = RegroupDateMode.Year;
            }

            return mode;
        }
        #endregion
    }
}
