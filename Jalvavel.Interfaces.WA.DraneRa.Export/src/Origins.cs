/*
 * Offers two origin choices, and ZeroPoint1 is the zero value, so it is the default.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Origins
    {
        ZeroPoint1,
        ZeroPoint2
    }
}
