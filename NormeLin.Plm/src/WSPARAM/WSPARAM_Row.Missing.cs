// Another version's column of the workstation parameter row, written from its caller (053's linear nesting manager keeps a
// workstation for tube nesting when one of its parameter rows has this management type): no query of this version gives it,
// so reading it throws.
using System;

namespace NormeLin.Plm.WSPARAM
{
    public partial class WSPARAM_Row
    {
        public object MPR_TP => throw new NotSupportedException("MPR_TP: column in no part");
    }
}
