// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{

    public class ModelViewEnumerator : IEnumerator
    {
        private readonly List<View> views;
        private int index = -1;

        internal ModelViewEnumerator(List<View> views) { this.views = new List<View>(views); }

        public int Count { get { return views.Count; } }

        public View Current { get { return index >= 0 && index < views.Count ? views[index] : null; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext() { return ++index < views.Count; }

        public void Reset() { index = -1; }
    }
}
