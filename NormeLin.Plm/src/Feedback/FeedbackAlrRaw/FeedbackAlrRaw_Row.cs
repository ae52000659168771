/*
 * Gives typed access to one feedback_feedbackalrraw row: each property reads and writes the
 * same-named column through the Row base indexer and returns it as object, so callers cast the
 * values. The fourteen data columns match those FeedbackAlrRaw_Table declares, with FAR_ID as the
 * key.
 */
namespace NormeLin.Plm.Feedback.FeedbackAlrRaw
{
    public class FeedbackAlrRaw_Row : Row
    {
        //property de champs 
        //------------------
        public object FAR_ID
        {
            get { return base["FAR_ID"]; }
            set { base["FAR_ID"] = value; }
        }

        public object WS_ID
        {
            get { return base["WS_ID"]; }
            set { base["WS_ID"] = value; }
        }

        public object FAR_PRC_CNT
        {
            get { return base["FAR_PRC_CNT"]; }
            set { base["FAR_PRC_CNT"] = value; }
        }

        /// <summary>
        /// Company column that GetByCpyId filters on and that GetExistingRawKey also matches.
        /// </summary>
        public object CPY_ID
        {
            get { return base["CPY_ID"]; }
            set { base["CPY_ID"] = value; }
        }

        public object FAR_WS_MM
        {
            get { return base["FAR_WS_MM"]; }
            set { base["FAR_WS_MM"] = value; }
        }

        public object FAR_DAT
        {
            get { return base["FAR_DAT"]; }
            set { base["FAR_DAT"] = value; }
        }

        public object FAR_TIM
        {
            get { return base["FAR_TIM"]; }
            set { base["FAR_TIM"] = value; }
        }

        public object FAR_OPE
        {
            get { return base["FAR_OPE"]; }
            set { base["FAR_OPE"] = value; }
        }

        public object FAR_TYP
        {
            get { return base["FAR_TYP"]; }
            set { base["FAR_TYP"] = value; }
        }

        public object FAR_AL1
        {
            get { return base["FAR_AL1"]; }
            set { base["FAR_AL1"] = value; }
        }

        public object FAR_AL2
        {
            get { return base["FAR_AL2"]; }
            set { base["FAR_AL2"] = value; }
        }

        public object FAR_DATD
        {
            get { return base["FAR_DATD"]; }
            set { base["FAR_DATD"] = value; }
        }

        public object FAR_TIMD
        {
            get { return base["FAR_TIMD"]; }
            set { base["FAR_TIMD"] = value; }
        }

        public object FAR_RMT1
        {
            get { return base["FAR_RMT1"]; }
            set { base["FAR_RMT1"] = value; }
        }

        /// <summary>
        /// Together with CPY_ID, FAR_DAT and FAR_TIM, this is one of the columns GetExistingRawKey
        /// matches on; it is passed there as a string, while the date and time are ints.
        /// </summary>
        public object FAR_CNC
        {
            get { return base["FAR_CNC"]; }
            set { base["FAR_CNC"] = value; }
        }


        #region Constructor
        /// <summary>
        /// One constructor wraps an existing DataRow; the other takes a DataTable and leaves what
        /// it builds to the Row base.
        /// </summary>
        public FeedbackAlrRaw_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public FeedbackAlrRaw_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion Constructor

        #region Interface Methods
        /// <summary>
        /// Empty, so rows start without default values for any column.
        /// </summary>
        public override void SetDefaultValue() { }
        #endregion Interface Methods
    }
}
