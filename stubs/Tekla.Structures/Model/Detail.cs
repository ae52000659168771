// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class Detail : BaseComponent
    {
        public int Class { get; set; }
        public string Code { get; set; } = string.Empty;
        public AutoDirectionTypeEnum AutoDirectionType { get; set; }
        public PositionTypeEnum PositionType { get; set; }
        public Vector UpVector { get; set; } = new Vector();
        public ConnectionStatusEnum Status { get; internal set; } = ConnectionStatusEnum.STATUS_OK;
        internal ModelObject PrimaryObject;
        internal Point ReferencePoint = new Point();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.DETAIL; } }

        public ModelObject GetPrimaryObject() { return PrimaryObject; }
        public bool SetPrimaryObject(ModelObject M) { PrimaryObject = M; return M != null; }
        public Point GetReferencePoint() { return ReferencePoint; }
        public bool SetReferencePoint(Point ReferencePoint) { this.ReferencePoint = ReferencePoint; return ReferencePoint != null; }

        internal override bool Refers(int id) { return Part.Is(PrimaryObject, id); }
    }
}
