/*
 * Gives each of seven formats an explicit value equal to the digit in its name, so the values do
 * not follow declaration order.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Formats
    {
        F6_PCD = 6,
        F5_BDL = 5,
        F4_TDK = 4,
        F3_TDK = 3,
        F2_TDK = 2,
        F1_TDK = 1,
        F0_TDK = 0
    }
}
