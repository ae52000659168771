// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>A cut or a fitting: it works on its father part.</summary>
    [Serializable]
    public abstract class Boolean : ModelObject
    {
        public ModelObject Father { get; set; }
    }
}
