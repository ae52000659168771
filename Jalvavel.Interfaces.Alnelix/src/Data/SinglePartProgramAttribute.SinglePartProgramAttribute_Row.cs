/*
 * Wraps one data row of xplm.SinglePartProgramAttribute. Each property reads and writes the column
 * of the same name through the base indexer as an untyped object. The columns are PartCode,
 * WorkOrder, Code, IsNumeric, ValueNumeric and ValueString. SetDefaultValue sets only the
 * IsNumeric column, and ToString joins the three identifying columns.
 */
using NormeLin;

namespace Jalvavel.Interfaces.Alnelix.Data
{
    public class SinglePartProgramAttribute_Row : Row
    {

        public object PartCode
        {
            get { return this["PartCode"]; }
            set { this["PartCode"] = value; }
        }
        public object WorkOrder
        {
            get { return this["WorkOrder"]; }
            set { this["WorkOrder"] = value; }
        }
        public object Code
        {
            get { return this["Code"]; }
            set { this["Code"] = value; }
        }
        public object IsNumeric
        {
            get { return this["IsNumeric"]; }
            set { this["IsNumeric"] = value; }
        }
        public object ValueNumeric
        {
            get { return this["ValueNumeric"]; }
            set { this["ValueNumeric"] = value; }
        }
        public object ValueString
        {
            get { return this["ValueString"]; }
            set { this["ValueString"] = value; }
        }

        #region Constructeurs
        /// <summary>
        /// Both constructors only pass their argument to the Row base: one takes an existing
        /// DataRow, the other a DataTable.
        /// </summary>
        public SinglePartProgramAttribute_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }
        public SinglePartProgramAttribute_Row(System.Data.DataTable dt) : base(dt)
        {

        }
        #endregion

        #region Generic
        public override void SetDefaultValue()
        {

            // The default is the integer 0, boxed as an object. The other columns are not touched
            // here.
            IsNumeric = 0;
        }

        public override string ToString()
        {
            // For example, PartCode "P1", WorkOrder "W2" and Code "LEN" give "P1/W2/LEN"; a null
            // column shows as an empty part, such as "P1//LEN".
            return string.Format("{0}/{1}/{2}",
            this.PartCode,
           this.WorkOrder,
            this.Code);
        }

        #endregion


    }
}
