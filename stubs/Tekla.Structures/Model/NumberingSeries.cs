// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class NumberingSeries
    {
        public string Prefix { get; set; } = string.Empty;
        public int StartNumber { get; set; } = 1;

        public NumberingSeries() { }
        public NumberingSeries(string Prefix, int StartNumber) { this.Prefix = Prefix; this.StartNumber = StartNumber; }
    }
}
