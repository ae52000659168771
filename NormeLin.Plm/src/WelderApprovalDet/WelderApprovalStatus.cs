/*
 * Welder approval modes, and status bit flags: Null is 0; Done and Ignored combine.
 */
using System;

namespace NormeLin.Plm.WelderApprovalDet
{
    public enum WelderApprovalMode
    {
        Test,
        Validity
    }

    [Flags]
    public enum WelderApprovalStatus
    {
        Null    = 0 << 0,
        Done    = 1 << 0,
        Ignored = 1 << 1
    }
}
