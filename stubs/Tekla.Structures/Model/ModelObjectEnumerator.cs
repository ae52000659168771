// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    public class ModelObjectEnumerator : IEnumerator, IEnumerable
    {
        private readonly List<ModelObject> items;
        private int index = -1;

        internal ModelObjectEnumerator(IEnumerable<ModelObject> items) { this.items = new List<ModelObject>(items); }

        /// <summary>Whether Current reads the object's properties (always done here: the objects are read when the enumerator is made).</summary>
        public bool SelectInstances { get; set; } = true;

        public ModelObject Current { get { return index >= 0 && index < items.Count ? items[index] : null; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext() { return ++index < items.Count; }

        public void Reset() { index = -1; }

        public int GetSize() { return items.Count; }

        public IEnumerator GetEnumerator() { return this; }
    }
}
