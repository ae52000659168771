// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Solid
{

    public class EdgeEnumerator : IEnumerator
    {
        private readonly List<Edge> items;
        private int index = -1;

        internal EdgeEnumerator(List<Edge> items) { this.items = items; }

        public object Current { get { return index >= 0 && index < items.Count ? items[index] : null; } }

        public bool MoveNext() { return ++index < items.Count; }

        public void Reset() { index = -1; }
    }
}
