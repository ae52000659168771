/*
 * Holds one front-line point as X and Y coordinates plus a Cut flag.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    [DebuggerDisplay("({X}, {Y}), Cut={Cut}")]
    public class AdvFrontLinePoint
    {
        public bool Cut { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }
}
