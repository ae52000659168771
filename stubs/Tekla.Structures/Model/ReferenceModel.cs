// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class ReferenceModel : ModelObject
    {
        public enum VisibilityEnum { HIDDEN = 0, VISIBLE = 1 }
        public string Filename { get; set; } = string.Empty;
        public Point Position { get; set; } = new Point();
        public double Scale { get; set; } = 1.0;
        public VisibilityEnum Visibility { get; set; } = VisibilityEnum.VISIBLE;

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.REFERENCE_MODEL; } }

        public ReferenceModel() { }
        public ReferenceModel(string Filename, Point Position, double Scale) { this.Filename = Filename; this.Position = Position; this.Scale = Scale; }
    }
}
