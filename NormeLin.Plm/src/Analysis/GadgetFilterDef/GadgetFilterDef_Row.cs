/*
 * Typed row over the GadgetFilterDef table: each property reads or writes the same-named column as
 * an untyped object, GFL_ID has no setter, and FilterType turns the stored GFL_TYP value into a
 * GadgetFilterType.
 */
using ValvoNia.Base.Extensions;
using Core = ValvoNia;

namespace NormeLin.Plm.Analysis.GadgetFilterDef
{
    public class GadgetFilterDef_Row : Row
    {
        #region Accesseurs

        public object GFL_ID { get { return this["GFL_ID"]; } }

        public object GFL_NAM { get { return this["GFL_NAM"]; } set { this["GFL_NAM"] = value; } }

        public object GFL_TBL { get { return this["GFL_TBL"]; } set { this["GFL_TBL"] = value; } }

        public object GFL_CLM { get { return this["GFL_CLM"]; } set { this["GFL_CLM"] = value; } }

        public object GFL_CLM2 { get { return this["GFL_CLM2"]; } set { this["GFL_CLM2"] = value; } }

        public object GFL_RQT { get { return this["GFL_RQT"]; } set { this["GFL_RQT"] = value; } }

        public object GFL_TYP { get { return this["GFL_TYP"]; } set { this["GFL_TYP"] = value; } }

        /// <summary>
        /// Converts GFL_TYP through the ToEnumType extension, passing GadgetFilterType.Page as its
        /// second argument; it has no setter, so the type is changed through GFL_TYP.
        /// </summary>
        public ValvoNia.Base.Enums.GadgetFilterType FilterType { get { return GFL_TYP.ToEnumType(ValvoNia.Base.Enums.GadgetFilterType.Page); } }

        #endregion

        #region Constructeurs
        public GadgetFilterDef_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public GadgetFilterDef_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }
        #endregion
    }
}
