// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{

    public class ProfileItemEnumerator : IEnumerator
    {
        private readonly List<ProfileItem> items;
        private int index = -1;

        internal ProfileItemEnumerator(List<ProfileItem> items) { this.items = new List<ProfileItem>(items); }

        public bool SelectInstances { get; set; } = true;

        public ProfileItem Current { get { return index >= 0 && index < items.Count ? items[index] : null; } }

        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext() { return ++index < items.Count; }

        public void Reset() { index = -1; }

        public int GetSize() { return items.Count; }
    }
}
