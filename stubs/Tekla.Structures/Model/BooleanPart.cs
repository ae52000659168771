// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class BooleanPart : Boolean
    {
        public enum BooleanTypeEnum { BOOLEAN_ADD = 1, BOOLEAN_CUT = 2 }

        public Part OperativePart { get; set; }
        public BooleanTypeEnum Type { get; set; } = BooleanTypeEnum.BOOLEAN_CUT;

        public bool SetOperativePart(Part Part)
        {
            OperativePart = Part;
            return Part != null;
        }

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.BOOLEANPART; } }
    }
}
