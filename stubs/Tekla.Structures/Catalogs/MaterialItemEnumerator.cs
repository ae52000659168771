// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public class MaterialItemEnumerator : IEnumerator
    {
        private readonly List<MaterialItem> items;
        private int index = -1;

        internal MaterialItemEnumerator(List<MaterialItem> items) { this.items = new List<MaterialItem>(items); }

        public MaterialItem Current { get { return index >= 0 && index < items.Count ? items[index] : null; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext() { return ++index < items.Count; }

        public void Reset() { index = -1; }

        public int GetSize() { return items.Count; }
    }
}
