/*
 * Typed row for a WorkshopDisplay record that reads and writes each column through the base Row
 * indexer as an untyped object, including the Company name and description brought in by the join.
 */
using ZalneBex.Enums.WorkshopDisplay;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;

namespace NormeLin.Plm.WorkshopDisplay
{
    [DebuggerDisplay("WKD_NAM={this.WKD_NAM}, WKD_OPT={this.WKD_OPT}")]
    public class WorkshopDisplay_Row : Row
    {
        #region Get/Set
        /// <summary>
        /// Read-only because WKD_ID is the key declared by WorkshopDisplay_Table.
        /// </summary>
        public object WKD_ID
        {
            get { return this["WKD_ID"]; }
        }
        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }
        public object WKD_NAM
        {
            get { return this["WKD_NAM"]; }
            set { this["WKD_NAM"] = value; }
        }
        public object WKD_OPT
        {
            get { return this["WKD_OPT"]; }
            set { this["WKD_OPT"] = value; }
        }
        /// <summary>
        /// CPY_NAM and CPY_DES come from the joined Company table, not from WorkshopDisplay itself.
        /// </summary>
        public object CPY_NAM
        {
            get { return this["CPY_NAM"]; }
            set { this["CPY_NAM"] = value; }
        }
        public object CPY_DES
        {
            get { return this["CPY_DES"]; }
            set { this["CPY_DES"] = value; }
        }
        #endregion Get/Set

        public WorkshopDisplay_Row(DataRow dtRow) : base(dtRow)
        {}
        public WorkshopDisplay_Row(DataTable dt) : base(dt)
        { }

        #region Methods SetDefaultValue
        /// <summary>
        /// Deliberately left empty and does not call the base, so a new row gets no defaults here.
        /// </summary>
        public override void SetDefaultValue()
        { }
        #endregion Methods SetDefaultValue
    }
}
