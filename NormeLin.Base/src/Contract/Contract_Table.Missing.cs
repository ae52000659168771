// The contract number column of another version that 053's feedback Gantt (FormFeebbackProdGantt.AddOperation) reads from
// GetReaderForOperationsPlan, written from that caller. No query of this tree gives it, so the name throws.
using System;

namespace NormeLin.Base.Contract
{
    public partial class Contract_Table
    {
        public static string Column_CON_NUMBER => throw new NotImplementedException("Contract_Table.Column_CON_NUMBER: another version's column; no query of this tree gives it");
    }
}
