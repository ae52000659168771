/*
 * Row type for operation revision history that adds a read-only OPE_DUR accessor to the shared
 * history row, returning the value as object through the indexer.
 */
using System.Data;

namespace NormeLin.Base.Operation
{
    public class Operation_Histo_Rev_Row : NormeLin.Tbl_Histo_Rev.Tbl_Histo_Rev_Row
    {
        public object OPE_DUR => this["OPE_DUR"];

        #region CONSTRUCTORS
        public Operation_Histo_Rev_Row(DataRow dataRow)
            : base(dataRow)
        {
        }
        public Operation_Histo_Rev_Row(DataTable dtTable)
            : base(dtTable)
        {
        }
        #endregion CONSTRUCTORS
    }
}
