// The monitor row's error link that 053's workstations feedback screen reads and that no query of this part gives; written from its callers.
using System;

namespace NormeLin.Plm.Feedback.Fabdet_Monitor
{
    public partial class Fabdet_Monitor_Row
    {
        // The non-conformance (Fab_Error) a monitor line is booked to, null while it has none; no query here gives the column.
        public object ER_ID => throw new NotImplementedException("Fabdet_Monitor_Row.ER_ID: no query of this part gives the column");
    }
}
