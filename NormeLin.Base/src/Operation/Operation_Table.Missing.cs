// The anomaly column of another version that 053's feedback Gantt (FormFeebbackProdGantt.AddOperation) reads from
// GetReaderForOperationsPlan, written from that caller. No query of this tree gives it, so the name throws.
using System;

namespace NormeLin.Base.Operation
{
    public partial class Operation_Table
    {
        public static string OPE_ANOMALIE => throw new NotImplementedException("Operation_Table.OPE_ANOMALIE: another version's column; no query of this tree gives it");
    }
}
