// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{

    public class ClipPlaneCollection : ICollection
    {
        private readonly ArrayList planes = new ArrayList();

        public int Count { get { return planes.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return planes.SyncRoot; } }
        public void CopyTo(Array array, int index) { planes.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return planes.GetEnumerator(); }
    }
}
