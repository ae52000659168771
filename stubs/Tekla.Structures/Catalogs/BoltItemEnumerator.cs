// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public class BoltItemEnumerator : IEnumerator
    {
        private readonly List<BoltItem> items;
        private int index = -1;

        internal BoltItemEnumerator(List<BoltItem> items) { this.items = new List<BoltItem>(items); }

        public BoltItem Current { get { return index >= 0 && index < items.Count ? items[index] : null; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext() { return ++index < items.Count; }

        public void Reset() { index = -1; }

        public int GetSize() { return items.Count; }
    }
}
