/*
 * Offers a measurement unit choice, and Milimeter is the zero value, so it is the default.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Unit
    {
        Milimeter,
        Inch
    }
}
