/*
 * Offers two choices, and AFPS is the zero value, so it is the default.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Mach
    {
        AFPS,
        TDK
    }
}
