/*
 * Lists four quadrants, Q1 through Q4, with underlying values 0 through 3, so Q1 is the default.
 */
using System;

namespace Jalvavel.Interfaces.WA.DraneRa.Export
{
    [Serializable]
    public enum Quadrant
    {
        Q1,
        Q2,
        Q3,
        Q4
    }
}
