// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class Grid : GridBase
    {
        public string CoordinateX { get; set; } = string.Empty;
        public string CoordinateY { get; set; } = string.Empty;
        public string CoordinateZ { get; set; } = string.Empty;
        public string LabelX { get; set; } = string.Empty;
        public string LabelY { get; set; } = string.Empty;
        public string LabelZ { get; set; } = string.Empty;
        public double ExtensionLeftX { get; set; }
        public double ExtensionLeftY { get; set; }
        public double ExtensionLeftZ { get; set; }
        public double ExtensionRightX { get; set; }
        public double ExtensionRightY { get; set; }
        public double ExtensionRightZ { get; set; }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.GRID; } }
    }
}
