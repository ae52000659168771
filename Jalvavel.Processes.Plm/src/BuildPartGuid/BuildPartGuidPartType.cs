/*
 * Flag set of part kinds stored as short, combined bitwise.
 */
using System;

namespace Jalvavel.Processes.Plm.BuildPartGuid
{
    [Flags]
    public enum BuildPartGuidPartType : short
    {
        Master = 1,
        Finished = 2,
        Other = 4,
        /// <summary>
        /// All is 1 | 2 | 4 = 7.
        /// </summary>
        All = Master | Finished | Other
    }
}
