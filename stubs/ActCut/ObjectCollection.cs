// Stand-in for ActCut.ObjectCollection of the CAM program's geometry objects library (no registry serves it); only the
// members the project calls. It keeps what it is given.
using System.Collections.Generic;

namespace ActCut
{
    public class ObjectCollection
    {
        private readonly List<object> items = new List<object>();

        public int Count => items.Count;

        // The points the project puts in are read back as points.
        public point this[int index] => items[index] as point;

        public void Add(object item) => items.Add(item);

        public void Add(object item, object key) => items.Add(item);
    }
}
