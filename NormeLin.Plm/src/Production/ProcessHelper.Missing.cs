using System;

namespace NormeLin.Plm.Production
{
    // A helper of another version that ProductionEntity counts a way's workstations with; nothing in the tree shows it.
    internal static partial class ProcessHelper
    {
        public static int GetNumWs(string wsIds)
        {
            throw new NotSupportedException("ProcessHelper.GetNumWs: its body did not come with the commit");
        }
    }
}
