/*
 * Flag checks; All is 0x0001 | 0x0002 = 0x0003.
 */
using System;

namespace Jalvavel.Processes.Plm.ProductionTree
{
    [Flags]
    public enum ProjectCheck
    {
        CheckLength = 0x0001,
        EmptyBatch = 0x0002,
        All = CheckLength | EmptyBatch
    }
}
