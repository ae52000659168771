// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>The input of a component: objects, points and polygons, in order.</summary>
    [Serializable]
    public class ComponentInput : ICollection
    {
        private readonly ArrayList items = new ArrayList();

        public bool AddInputObject(ModelObject M) { items.Add(M); return true; }
        public bool AddInputObjects(ArrayList L) { items.Add(L); return true; }
        public bool AddInputPolygon(Polygon P) { items.Add(P); return true; }
        public bool AddOneInputPosition(Point P) { items.Add(P); return true; }
        public bool AddTwoInputPositions(Point Position1, Point Position2) { items.Add(new ArrayList { Position1, Position2 }); return true; }

        public int Count { get { return items.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return items.SyncRoot; } }
        public void CopyTo(Array array, int index) { items.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
