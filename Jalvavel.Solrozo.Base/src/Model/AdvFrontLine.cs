/*
 * Holds a front line as a type plus a list of points; the constructor starts Points empty so
 * points can be added straight away.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    [DebuggerDisplay("Type={Type}, Points={Points}")]
    public class AdvFrontLine
    {
        public AdvFrontLineType Type { get; set; }
        public List<AdvFrontLinePoint> Points { get; set; }

        public AdvFrontLine()
        {
            Points = new List<AdvFrontLinePoint>();
        }
    }
}
