/*
 * Lists four sensing options, with None at 0 as the default and WZ, W and Z following as 1 to 3.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Sensing
    {
        None,
        WZ,
        W,
        Z
    }
}
