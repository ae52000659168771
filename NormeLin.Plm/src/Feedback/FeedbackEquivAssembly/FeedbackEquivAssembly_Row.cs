/*
 * Exposes the columns of one feedback_feedbackequivassembly row as object properties that read and
 * write the same-named column through the Row base indexer. The factory loaders make FEA_ID,
 * FEA_NAM, COM_ID, ASS_ID, FEA_LIB and FEA_CHOSEN writable, and leave FEA_STA and FEA_DATV as
 * loaded.
 */
namespace NormeLin.Plm.Feedback.FeedbackEquivAssembly
{
    public class FeedbackEquivAssembly_Row : Row
    {
        //property de champs 
        //------------------

        public object FEA_ID
        {
            get { return base["FEA_ID"]; }
            set { base["FEA_ID"] = value; }
        }

        /// <summary>
        /// Holds at most 32 characters on tables from GetByCpyID or GetValidatedByCpyId, which set
        /// that MaxLength.
        /// </summary>
        public object FEA_NAM
        {
            get { return base["FEA_NAM"]; }
            set { base["FEA_NAM"] = value; }
        }

        public object COM_ID
        {
            get { return base["COM_ID"]; }
            set { base["COM_ID"] = value; }
        }

        public object ASS_ID
        {
            get { return base["ASS_ID"]; }
            set { base["ASS_ID"] = value; }
        }

        public object FEA_LIB
        {
            get { return base["FEA_LIB"]; }
            set { base["FEA_LIB"] = value; }
        }

        /// <summary>
        /// GetValidatedByCpyId returns only rows whose value here equals 1.
        /// </summary>
        public object FEA_CHOSEN
        {
            get { return base["FEA_CHOSEN"]; }
            set { base["FEA_CHOSEN"] = value; }
        }

        public object FEA_STA
        {
            get { return base["FEA_STA"]; }
            set { base["FEA_STA"] = value; }
        }

        public object FEA_DATV
        {
            get { return base["FEA_DATV"]; }
            set { base["FEA_DATV"] = value; }
        }

        #region Constructor
        public FeedbackEquivAssembly_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public FeedbackEquivAssembly_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion Constructor

        #region Interface Methods
        /// <summary>
        /// Empty, so new rows get no default values.
        /// </summary>
        public override void SetDefaultValue() { }
        #endregion Interface Methods
    }
}
