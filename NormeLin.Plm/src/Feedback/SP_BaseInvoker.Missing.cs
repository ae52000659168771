using System;

namespace NormeLin.Plm.Feedback
{
    // Whether the checking job reads go through stored procedures or inline SQL; nothing in the tree shows where it is set.
    internal static class SP_BaseInvoker
    {
        public static bool IsSp => throw new NotSupportedException("SP_BaseInvoker.IsSp: its body did not come with the commit");
    }
}
