/*
 * Holds the name of the WORKLOAD table and its column names. The other part of Workload_Table
 * passes these to SetDescription to build the key, the described columns and the identity column.
 */
using ZalneBex;

namespace NormeLin.Plm.Sequencing.Workload
{
    public partial class Workload_Table
    {
        #region Table
        public const string Name = "WORKLOAD";
        #endregion

        #region Columns
        /// <summary>
        /// SetDescription uses WKL_ID both as the primary key and as the identity field (sChampId).
        /// </summary>
        public const string WKL_ID = "WKL_ID";
        public const string RSC_ID = "RSC_ID";
        public const string PCS_ID = "PCS_ID";
        public const string PCF_ORD = "PCF_ORD";
        public const string WKL_NAM = "WKL_NAM";
        public const string WKL_DATE_START = "WKL_DATE_START";
        public const string WKL_DATE_END = "WKL_DATE_END";
        public const string WKL_DUR = "WKL_DUR";
        public const string WKL_STA = "WKL_STA";
        #endregion
    }
}
