/*
 * Flags naming graphics engines; All combines the three single-bit engines and Unknown is zero.
 */
using System;

namespace ValvoNia.UI.Cad
{
    [Flags]
    public enum EngineType
    {
        All = VGraphic | Eyeshot | GDI,
        Unknown = 0,
        VGraphic = 1 << 0,
        Eyeshot = 1 << 1,
        GDI = 1 << 2,
    }
}
