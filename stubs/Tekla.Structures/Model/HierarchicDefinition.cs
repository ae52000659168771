// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class HierarchicDefinition : ModelObject
    {
        public string Name { get; set; } = string.Empty;
        public string CustomType { get; set; } = string.Empty;
        public HierarchicDefinition Father { get; set; }
        public HierarchicDefinitionTypeEnum HierarchyType { get; set; }
        public string HierarchyIdentifier { get; set; } = string.Empty;
        public bool Drawable { get; set; }
        public ArrayList HierarchicChildren { get; set; } = new ArrayList();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.HIERARCHIC_DEFINITION; } }

        public HierarchicDefinition() { }
        public HierarchicDefinition(Identifier ID) { Identifier = ID; }

        public bool AddObjects(ArrayList Objects) { HierarchicChildren.AddRange(Objects); return Modify(); }

        public bool RemoveObjects(ArrayList Objects)
        {
            foreach (ModelObject o in Objects)
                HierarchicChildren.Remove(o);
            return Modify();
        }
    }
}
