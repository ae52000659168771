/*
 * Wraps a Tekla ComponentInput and fills it by unwrapping QuavoRio wrappers into their Tekla
 * objects, points and polygons. The ICollection members pass straight through, so counting,
 * copying and enumerating see the raw Tekla items, not wrappers.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2026.Model;
using System;
using System.Collections;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access TeklaOpenAPI:ComponentInput.
    /// </summary>
    [Serializable]
    public class TComponentInput : Api.Model.TComponentInput
    {
        /// <summary>
        /// This is the only constructor, so every instance wraps an object supplied by the caller,
        /// such as the one from TComponent.GetComponentInput.
        /// </summary>
        public TComponentInput(Object obj) : base(obj) { }

        public override int Count
        {
            get
            {
                // Count, IsSynchronized and SyncRoot fall back to 0, false and null when obj is
                // null; CopyTo, GetEnumerator and the Add methods have no such check.
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.ComponentInput)obj).Count;
            }
        }

        public override bool IsSynchronized
        {
            get
            {
                if (obj == null) return false;
                return ((global::Tekla.Structures.Model.ComponentInput)obj).IsSynchronized;
            }
        }

        public override object SyncRoot
        {
            get
            {
                if (obj == null) return null;
                return ((global::Tekla.Structures.Model.ComponentInput)obj).SyncRoot;
            }
        }

        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.ComponentInput)obj).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).GetEnumerator();
        }

        public override bool AddInputObject(IModelObject M)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        public override bool AddInputObjects(ArrayList Objects)
        {
            // Every item must be a TModelObject or a subclass of it, because the foreach casts
            // each one and throws InvalidCastException otherwise; an empty list passes an empty
            // Tekla list on.
            ArrayList L = new ArrayList();
            {
                foreach (TModelObject M in Objects) L.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);
            }
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObjects(L);
        }

        public override bool AddInputPolygon(IPolygon P)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputPolygon((global::Tekla.Structures.Model.Polygon)P.Obj);
        }

        /// <summary>
        /// Points are unwrapped from IPoint.Obj to Tekla Geometry3d points; a null point throws
        /// NullReferenceException.
        /// </summary>
        public override bool AddOneInputPosition(IPoint P)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddOneInputPosition((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }

        public override bool AddTwoInputPositions(IPoint Position1, IPoint Position2)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddTwoInputPositions((global::Tekla.Structures.Geometry3d.Point)Position1.Obj, (global::Tekla.Structures.Geometry3d.Point)Position2.Obj);
        }
    }
}
