// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class HierarchicObject : ModelObject
    {
        public string Name { get; set; } = string.Empty;
        public HierarchicDefinition Definition { get; set; }
        public HierarchicObject Father { get; set; }
        public ArrayList HierarchicChildren { get; set; } = new ArrayList();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.HIERARCHIC_OBJECT; } }

        public HierarchicObject() { }
        public HierarchicObject(Identifier ID) { Identifier = ID; }

        internal bool HoldsObject(int id)
        {
            foreach (ModelObject o in HierarchicChildren)
                if (Part.Is(o, id))
                    return true;
            return false;
        }

        public bool AddObjects(ArrayList Objects) { HierarchicChildren.AddRange(Objects); return Modify(); }

        public bool RemoveObjects(ArrayList Objects)
        {
            foreach (ModelObject o in Objects)
                HierarchicChildren.Remove(o);
            return Modify();
        }
    }
}
