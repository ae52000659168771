/*
 * Offers two passes, with Pass1 as value 0 and the default, and Pass2 as value 1.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Pass
    {
        Pass1,
        Pass2
    }
}
