/*
 * Maps ten columns of a document-link row onto properties. Each property reads and writes through
 * the Row indexer inherited from Row and exposes the value as object, so callers do their own
 * casting.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using NormeLin.Base;
using System.Diagnostics;
using Microsoft.SqlServer.Server;

namespace NormeLin.Base.DocLink
{
    [DebuggerDisplay("DLK_TBL_NAM={this.DLK_TBL_NAM}, DLK_KEY1={this.DLK_KEY1}, DOC_NUM={this.DOC_NUM}")]
    public partial class DocLink_Row : Row
    {
        #region Properties

        /// <summary>
        /// Each getter and setter passes its own name argument to the Row indexer. Both must
        /// resolve to the same column, or a written value will not read back.
        /// </summary>
        public object DLK_ID
        {
            get { return this[global::ed.azm(239165)]; }
            set { this[global::ed.azm(239592)] = value; }
        }
        public object DLK_TBL_NAM
        {
            get { return this[global::ed.azm(239603)]; }
            set { this[global::ed.azm(239559)] = value; }
        }
        public object DLK_KEY1
        {
            get { return this[global::ed.azm(241487)]; }
            set { this[global::ed.azm(241501)] = value; }
        }
        public object DLK_KEY2
        {
            get { return this[global::ed.azm(241450)]; }
            set { this[global::ed.azm(241459)] = value; }
        }
        public object DLK_KEY3
        {
            get { return this[global::ed.azm(241464)]; }
            set { this[global::ed.azm(241409)] = value; }
        }
        public object DLK_KEY4
        {
            get { return this[global::ed.azm(241422)]; }
            set { this[global::ed.azm(241431)] = value; }
        }
        public object DLK_KEY5
        {
            get { return this[global::ed.azm(240890)]; }
            set { this[global::ed.azm(240835)] = value; }
        }
        public object DOC_NUM
        {
            get { return this[global::ed.azm(240840)]; }
            set { this[global::ed.azm(240848)] = value; }
        }
        public object DOC_REV_START
        {
            get { return this[global::ed.azm(240856)]; }
            set { this[global::ed.azm(240818)] = value; }
        }
        public object DOC_REV_END
        {
            get { return this[global::ed.azm(240828)]; }
            set { this[global::ed.azm(240776)] = value; }
        }
        #endregion

        #region "Constructeurs"

        public DocLink_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public DocLink_Row(DataTable dt)
            : base(dt)
        {
        }

        #endregion

        #region "SetDefaultValue"

        /// <summary>
        /// Empty override, so new rows get no defaults from this class and their columns keep
        /// whatever the DataTable supplies.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

        #endregion
    }

}
