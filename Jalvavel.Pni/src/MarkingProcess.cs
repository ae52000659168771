/*
 * Serializable list of marking processes, with Undefined as zero.
 */
using System;

namespace Jalvavel.Pni
{
    [Serializable]
    public enum MarkingProcess
    {
        Undefined,
        Normal,
        Scribing,
        Leadcut
    }
}
