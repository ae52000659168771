// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    [Serializable]
    public class Component : BaseComponent
    {
        private ComponentInput input = new ComponentInput();

        internal override ModelObjectEnum ObjectType { get { return ModelObjectEnum.COMPONENT; } }

        public Component() { }
        public Component(ComponentInput I) { input = I; }

        public ComponentInput GetComponentInput() { return input; }
        public bool SetComponentInput(ComponentInput I) { input = I; return I != null; }

        public Assembly GetAssembly()
        {
            foreach (object item in input)
                if (item is Part)
                    return ((Part)item).GetAssembly();
            return null;
        }

        /// <summary>The components made by this one: the host runs none here.</summary>
        public ModelObjectEnumerator GetComponents() { return new ModelObjectEnumerator(new ModelObject[0]); }

        internal override bool Refers(int id)
        {
            foreach (object item in input)
                if (Part.Is(item as ModelObject, id))
                    return true;
            return false;
        }
    }
}
