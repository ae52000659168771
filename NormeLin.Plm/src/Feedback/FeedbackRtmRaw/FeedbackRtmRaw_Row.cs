/*
 * Gives named access to the fields of one raw feedback row. Each property forwards to the base Row
 * indexer, using the column name that lm.iwe supplies in that accessor. Every property is typed
 * object, so callers cast or convert the values themselves. Rows are built either from a single
 * DataRow or from a DataTable, and both constructors leave all setup to the Row base.
 * SetDefaultValue contributes no defaults of its own.
 */
using System.Data;

namespace NormeLin.Plm.Feedback.FeedbackRtmRaw
{
    public class FeedbackRtmRaw_Row : Row
    {
        #region Fields
        /// <summary>
        /// The getter and the setter each call lm.iwe on their own for the column name, so editing
        /// the name in one accessor does not change the other.
        /// </summary>
        public object FRR_ID
        {
            get { return this[lm.iwe(2419987)]; }
            set { this[lm.iwe(2419946)] = value; }
        }
        /// <summary>
        /// Like every accessor in this class, WS_ID returns the indexer's result as it is, with no
        /// conversion, type check or range check here.
        /// </summary>
        public object WS_ID
        {
            get { return this[lm.iwe(2419937)]; }
            set { this[lm.iwe(2419943)] = value; }
        }
        public object FRR_PRC_CNT
        {
            get { return this[lm.iwe(2419965)]; }
            set { this[lm.iwe(2419913)] = value; }
        }
        public object FRR_WS_MM
        {
            get { return this[lm.iwe(2419909)]; }
            set { this[lm.iwe(2419935)] = value; }
        }
        public object CPY_ID
        {
            get { return this[lm.iwe(2419881)]; }
            set { this[lm.iwe(2419872)] = value; }
        }
        public object FRR_DAT
        {
            get { return this[lm.iwe(2419879)]; }
            set { this[lm.iwe(2419903)] = value; }
        }
        public object FRR_TIM
        {
            get { return this[lm.iwe(2419895)]; }
            set { this[lm.iwe(2419855)] = value; }
        }
        public object FRR_CNC
        {
            get { return this[lm.iwe(2419847)]; }
            set { this[lm.iwe(2419871)] = value; }
        }
        /// <summary>
        /// FRR_RMT1 to FRR_RMT20 are a numbered series of separate properties with no indexed
        /// access, so code that walks the series has to name each property in turn.
        /// </summary>
        public object FRR_RMT1
        {
            get { return this[lm.iwe(2419863)]; }
            set { this[lm.iwe(2419808)] = value; }
        }
        public object FRR_RMT2
        {
            get { return this[lm.iwe(2419833)]; }
            set { this[lm.iwe(2419826)] = value; }
        }
        public object FRR_RMT3
        {
            get { return this[lm.iwe(2419787)]; }
            set { this[lm.iwe(2419780)] = value; }
        }
        public object FRR_RMT4
        {
            get { return this[lm.iwe(2419805)]; }
            set { this[lm.iwe(2419798)] = value; }
        }
        public object FRR_RMT5
        {
            get { return this[lm.iwe(2419759)]; }
            set { this[lm.iwe(2419768)] = value; }
        }
        public object FRR_RMT6
        {
            get { return this[lm.iwe(2419761)]; }
            set { this[lm.iwe(2419722)] = value; }
        }
        public object FRR_RMT7
        {
            get { return this[lm.iwe(2419715)]; }
            set { this[lm.iwe(2419740)] = value; }
        }
        public object FRR_RMT8
        {
            get { return this[lm.iwe(2419733)]; }
            set { this[lm.iwe(2420718)] = value; }
        }
        public object FRR_RMT9
        {
            get { return this[lm.iwe(2420711)]; }
            set { this[lm.iwe(2420720)] = value; }
        }
        public object FRR_RMT10
        {
            get { return this[lm.iwe(2420681)]; }
            set { this[lm.iwe(2420675)] = value; }
        }
        public object FRR_RMT11
        {
            get { return this[lm.iwe(2420701)]; }
            set { this[lm.iwe(2420695)] = value; }
        }
        public object FRR_RMT12
        {
            get { return this[lm.iwe(2420641)]; }
            set { this[lm.iwe(2420667)] = value; }
        }
        public object FRR_RMT13
        {
            get { return this[lm.iwe(2420661)]; }
            set { this[lm.iwe(2420623)] = value; }
        }
        public object FRR_RMT14
        {
            get { return this[lm.iwe(2420586)]; }
            set { this[lm.iwe(2420521)] = value; }
        }
        public object FRR_RMT15
        {
            get { return this[lm.iwe(2420515)]; }
            set { this[lm.iwe(2420494)] = value; }
        }
        public object FRR_RMT16
        {
            get { return this[lm.iwe(2420440)]; }
            set { this[lm.iwe(2420383)] = value; }
        }
        public object FRR_RMT17
        {
            get { return this[lm.iwe(2421095)]; }
            set { this[lm.iwe(2421105)] = value; }
        }
        public object FRR_RMT18
        {
            get { return this[lm.iwe(2421067)]; }
            set { this[lm.iwe(2421061)] = value; }
        }
        public object FRR_RMT19
        {
            get { return this[lm.iwe(2421087)]; }
            set { this[lm.iwe(2421033)] = value; }
        }
        public object FRR_RMT20
        {
            get { return this[lm.iwe(2421027)]; }
            set { this[lm.iwe(2421053)] = value; }
        }
        /// <summary>
        /// FRR_RCM1 to FRR_RCM5 follow the same one-property-per-column pattern as the RMT series,
        /// each with its own getter and setter names.
        /// </summary>
        public object FRR_RCM1
        {
            get { return this[lm.iwe(2421047)]; }
            set { this[lm.iwe(2420992)] = value; }
        }
        public object FRR_RCM2
        {
            get { return this[lm.iwe(2421017)]; }
            set { this[lm.iwe(2421010)] = value; }
        }
        public object FRR_RCM3
        {
            get { return this[lm.iwe(2420971)]; }
            set { this[lm.iwe(2420964)] = value; }
        }
        public object FRR_RCM4
        {
            get { return this[lm.iwe(2420989)]; }
            set { this[lm.iwe(2420982)] = value; }
        }
        public object FRR_RCM5
        {
            get { return this[lm.iwe(2420943)]; }
            set { this[lm.iwe(2420952)] = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Both constructors only forward to the Row base: this one takes a single DataRow and the
        /// next takes a DataTable, and any binding to columns happens in the base.
        /// </summary>
        public FeedbackRtmRaw_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public FeedbackRtmRaw_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion

        /// <summary>
        /// This override does not call the base version, so it sets no default values for a new
        /// row, whatever the base implementation would otherwise do.
        /// </summary>
        public override void SetDefaultValue()
        {

        }

    }
}
