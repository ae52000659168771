/*
 * Typed row for regroup definitions: each property passes an untyped column value through to the
 * underlying row by name, GRE_ID has no setter, and new rows get no default values.
 */
namespace NormeLin.Plm.Analysis.GadgetRegroupDef
{
    public class GadgetRegroupDef_Row : Row
    {
        #region Accesseurs

        /// <summary>
        /// Read-only, so a definition's id can only come from loaded data, never from this
        /// accessor.
        /// </summary>
        public object GRE_ID { get { return this["GRE_ID"]; } }

        public object GRE_NAM { get { return this["GRE_NAM"]; } set { this["GRE_NAM"] = value; } }

        public object GRE_TBL { get { return this["GRE_TBL"]; } set { this["GRE_TBL"] = value; } }

        public object GRE_CLM_ID { get { return this["GRE_CLM_ID"]; } set { this["GRE_CLM_ID"] = value; } }

        public object GRE_CLM_NAM { get { return this["GRE_CLM_NAM"]; } set { this["GRE_CLM_NAM"] = value; } }

        #endregion

        #region Constructeurs
        public GadgetRegroupDef_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
        }

        public GadgetRegroupDef_Row(System.Data.DataTable dt)
            : base(dt)
        {
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Empty override, so no column of a new definition row is pre-filled here.
        /// </summary>
        public override void SetDefaultValue()
        {

        }
        #endregion
    }
}
