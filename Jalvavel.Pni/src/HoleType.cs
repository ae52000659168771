/*
 * Serializable list of hole kinds, with Undefined as zero.
 */
using System;

namespace Jalvavel.Pni
{
    [Serializable]
    public enum HoleType
    {
        Undefined,
        Drilling,
        Tapping,
        Pointing,
        Flare,
        Slot,
        Rectangle
    }
}
