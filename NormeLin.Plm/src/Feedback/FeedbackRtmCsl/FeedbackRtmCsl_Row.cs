/*
 * Gives named access to the columns of one feedback row through the base Row indexer. Each
 * property reads and writes one column and is typed as object, so callers cast the values
 * themselves. Most properties share their column's name, but FRC_ID maps to ID_FEEDBACK_RTM and
 * FRC_DAT_DEB maps to FRC_BEGIN_TIME. A row is built either around an existing DataRow or from a
 * DataTable, and this class sets no default values.
 */
using System.Data;
using NormeLin;

namespace NormeLin.Plm.Feedback.FeedbackRtmCsl
{
    public class FeedbackRtmCsl_Row : Row
    {
        #region Membres

        /// <summary>
        /// Maps to ID_FEEDBACK_RTM, the column the factory's duplicate delete selects by and orders
        /// on; the property name differs from the column name.
        /// </summary>
        public object FRC_ID
        {
            get { return this["ID_FEEDBACK_RTM"]; }
            set { this["ID_FEEDBACK_RTM"] = value; }
        }

        public object WS_ID
        {
            // The column GetProductionTimesByWsId matches against wsId.
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }

        /// <summary>
        /// Maps to FRC_BEGIN_TIME, the column GetProductionTimesByWsId compares with startDate.
        /// </summary>
        public object FRC_DAT_DEB
        {
            get { return this["FRC_BEGIN_TIME"]; }
            set { this["FRC_BEGIN_TIME"] = value; }
        }

        /// <summary>
        /// CPY_ID, FRC_DAT, FRC_TIM and FRC_CNC together form the four-value key the factory uses
        /// to find and remove duplicates.
        /// </summary>
        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }

        /// <summary>
        /// Bound as Int32 in GetExistingRawKey, as FRC_TIM is.
        /// </summary>
        public object FRC_DAT
        {
            get { return this["FRC_DAT"]; }
            set { this["FRC_DAT"] = value; }
        }

        public object FRC_TIM
        {
            get { return this["FRC_TIM"]; }
            set { this["FRC_TIM"] = value; }
        }

        /// <summary>
        /// The only one of the four key columns that GetExistingRawKey binds as a string.
        /// </summary>
        public object FRC_CNC
        {
            get { return this["FRC_CNC"]; }
            set { this["FRC_CNC"] = value; }
        }

        /// <summary>
        /// Orders the rows within a duplicate group when the factory counts duplicates; that order
        /// does not change the count.
        /// </summary>
        public object FRC_RMT1
        {
            get { return this["FRC_RMT1"]; }
            set { this["FRC_RMT1"] = value; }
        }

        public object FRC_RMT2
        {
            get { return this["FRC_RMT2"]; }
            set { this["FRC_RMT2"] = value; }
        }

        public object FRC_RMT3
        {
            get { return this["FRC_RMT3"]; }
            set { this["FRC_RMT3"] = value; }
        }

        public object FRC_RMT4
        {
            get { return this["FRC_RMT4"]; }
            set { this["FRC_RMT4"] = value; }
        }

        public object FRC_RMT5
        {
            get { return this["FRC_RMT5"]; }
            set { this["FRC_RMT5"] = value; }
        }

        public object FRC_RMT6
        {
            get { return this["FRC_RMT6"]; }
            set { this["FRC_RMT6"] = value; }
        }

        public object FRC_RMT7
        {
            get { return this["FRC_RMT7"]; }
            set { this["FRC_RMT7"] = value; }
        }

        public object FRC_RMT8
        {
            get { return this["FRC_RMT8"]; }
            set { this["FRC_RMT8"] = value; }
        }

        public object FRC_RMT9
        {
            get { return this["FRC_RMT9"]; }
            set { this["FRC_RMT9"] = value; }
        }

        public object FRC_RMT10
        {
            get { return this["FRC_RMT10"]; }
            set { this["FRC_RMT10"] = value; }
        }

        public object FRC_RMT11
        {
            get { return this["FRC_RMT11"]; }
            set { this["FRC_RMT11"] = value; }
        }

        public object FRC_RMT12
        {
            get { return this["FRC_RMT12"]; }
            set { this["FRC_RMT12"] = value; }
        }

        public object FRC_RMT13
        {
            get { return this["FRC_RMT13"]; }
            set { this["FRC_RMT13"] = value; }
        }

        public object FRC_RMT14
        {
            get { return this["FRC_RMT14"]; }
            set { this["FRC_RMT14"] = value; }
        }

        public object FRC_RMT15
        {
            get { return this["FRC_RMT15"]; }
            set { this["FRC_RMT15"] = value; }
        }

        public object FRC_RMT16
        {
            get { return this["FRC_RMT16"]; }
            set { this["FRC_RMT16"] = value; }
        }

        public object FRC_RMT17
        {
            get { return this["FRC_RMT17"]; }
            set { this["FRC_RMT17"] = value; }
        }

        public object FRC_RMT18
        {
            get { return this["FRC_RMT18"]; }
            set { this["FRC_RMT18"] = value; }
        }

        public object FRC_RMT19
        {
            get { return this["FRC_RMT19"]; }
            set { this["FRC_RMT19"] = value; }
        }

        public object FRC_RMT20
        {
            get { return this["FRC_RMT20"]; }
            set { this["FRC_RMT20"] = value; }
        }

        /// <summary>
        /// FRC_RCM1 to FRC_RCM5 follow the same pattern as the RMT columns, with one property per
        /// column.
        /// </summary>
        public object FRC_RCM1
        {
            get { return this["FRC_RCM1"]; }
            set { this["FRC_RCM1"] = value; }
        }

        public object FRC_RCM2
        {
            get { return this["FRC_RCM2"]; }
            set { this["FRC_RCM2"] = value; }
        }

        public object FRC_RCM3
        {
            get { return this["FRC_RCM3"]; }
            set { this["FRC_RCM3"] = value; }
        }

        public object FRC_RCM4
        {
            get { return this["FRC_RCM4"]; }
            set { this["FRC_RCM4"] = value; }
        }

        public object FRC_RCM5
        {
            get { return this["FRC_RCM5"]; }
            set { this["FRC_RCM5"] = value; }
        }

        #endregion

        #region Constructors

        public FeedbackRtmCsl_Row(DataRow dtRow) : base(dtRow)
        {

        }

        public FeedbackRtmCsl_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Empty, so this class supplies no default values.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #endregion

    }


}
