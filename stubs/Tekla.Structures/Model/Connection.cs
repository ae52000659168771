// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class Connection : BaseComponent
    {
        public int Class { get; set; }
        public string Code { get; set; } = string.Empty;
        public AutoDirectionTypeEnum AutoDirectionType { get; set; }
        public PositionTypeEnum PositionType { get; set; }
        public Vector UpVector { get; set; } = new Vector();
        public ConnectionStatusEnum Status { get; internal set; } = ConnectionStatusEnum.STATUS_OK;
        internal ModelObject PrimaryObject;
        internal ArrayList SecondaryObjects = new ArrayList();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.CONNECTION; } }

        public ModelObject GetPrimaryObject() { return PrimaryObject; }
        public bool SetPrimaryObject(ModelObject M) { PrimaryObject = M; return M != null; }
        public ArrayList GetSecondaryObjects() { return new ArrayList(SecondaryObjects); }
        public bool SetSecondaryObject(ModelObject M) { SecondaryObjects.Clear(); SecondaryObjects.Add(M); return M != null; }
        public bool SetSecondaryObjects(ArrayList L) { SecondaryObjects = new ArrayList(L); return true; }

        internal override bool Refers(int id)
        {
            if (Part.Is(PrimaryObject, id))
                return true;
            foreach (object o in SecondaryObjects)
                if (Part.Is(o as ModelObject, id))
                    return true;
            return false;
        }
    }
}
