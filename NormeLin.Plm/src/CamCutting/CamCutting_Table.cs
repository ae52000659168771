// --------------------------------------------------------------
// Class	: CamCutting.cs : NormeLin.Plm
// Description	: La structure de la Table
// --------------------------------------------------------------

namespace NormeLin.Plm.CamCutting {

    #region CamCutting_Table
    /// <summary>
    /// Typed table over rows of T_CAM_CUT whose layout is fixed in SetDescription.
    /// </summary>
    public class CamCutting_Table : Table<CamCutting_Row> {

        #region Constructor
        public CamCutting_Table(SP_DataTable dt) : base(dt) { }
        public CamCutting_Table() { }
        #endregion

        #region Private Methods
        /// <summary>
        /// Fills the fields the base Table reads: table name, id field, the three data columns and
        /// the key.
        /// </summary>
        protected override void SetDescription() {
            nomTable = "T_CAM_CUT";
            sChampId = "CAM_CUT_ID";
            CreateColumn(new string[] { "CUT_JOB_INF", "CUT_IS_USED", "CUT_ALT_DES" });
            // CUT_JOB_INF alone is the key, so two rows sharing it clash.
            CreateKey(new string[] { "CUT_JOB_INF" });
        }
        /// <summary>
        /// Left empty: this table adds no save step of its own.
        /// </summary>
        protected override void GoFactorySave() { }
        #endregion
    }
    #endregion
}
