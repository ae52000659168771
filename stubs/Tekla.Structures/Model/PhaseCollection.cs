// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    public class PhaseCollection : ICollection
    {
        private readonly ArrayList phases;

        internal PhaseCollection(IEnumerable<Phase> phases) { this.phases = new ArrayList(new List<Phase>(phases)); }

        public int Count { get { return phases.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return phases.SyncRoot; } }
        public void CopyTo(Array array, int index) { phases.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return phases.GetEnumerator(); }
    }
}
