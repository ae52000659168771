/*
 * Wraps a Tekla ComponentInput and exposes its collection members and its methods for adding
 * objects, polygons and points through the API type. Count, IsSynchronized and SyncRoot fall back
 * to 0, false and null when nothing is wrapped. Every other member casts obj and calls it
 * directly, so those members need a wrapped object. Each add method unwraps its API arguments to
 * their Tekla types and returns the Tekla call's result.
 */
using System;
using System.Collections.Generic;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TComponentInput : Api.Model.TComponentInput
    {
        public override int Count => obj != null ? ((global::Tekla.Structures.Model.ComponentInput)obj).Count : 0;
        public override bool IsSynchronized => obj != null ? ((global::Tekla.Structures.Model.ComponentInput)obj).IsSynchronized : default;
        public override object SyncRoot => obj != null ? ((global::Tekla.Structures.Model.ComponentInput)obj).SyncRoot : default;
        public TComponentInput(object obj) : base(obj)
        {
        }

        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.ComponentInput)obj).CopyTo(array, index);
        }

        public override System.Collections.IEnumerator GetEnumerator()
        {
            // The enumerator comes straight from the Tekla object, so it yields the Tekla-side
            // items rather than API wrappers.
            return ((global::Tekla.Structures.Model.ComponentInput)obj).GetEnumerator();
        }

        public override bool AddInputObject(Api.Model.IModelObject M)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        public override bool AddInputObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList Objects_;
            Objects_ = new System.Collections.ArrayList();
            // A new ArrayList of unwrapped Tekla ModelObjects is built, and the caller's list is
            // left unchanged. Each element must be a TModelObject, because the foreach cast throws
            // InvalidCastException on anything else. An empty list reaches Tekla as an empty list.
            foreach (TModelObject M in Objects)
                Objects_.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);

            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObjects(Objects_);
        }

        public override bool AddInputPolygon(Api.Model.IPolygon P)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputPolygon((global::Tekla.Structures.Model.Polygon)P.Obj);
        }

        public override bool AddOneInputPosition(Api.Geometry3d.IPoint P)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddOneInputPosition((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }

        public override bool AddTwoInputPositions(Api.Geometry3d.IPoint Position1, Api.Geometry3d.IPoint Position2)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddTwoInputPositions((global::Tekla.Structures.Geometry3d.Point)Position1.Obj, (global::Tekla.Structures.Geometry3d.Point)Position2.Obj);
        }
    }

}
