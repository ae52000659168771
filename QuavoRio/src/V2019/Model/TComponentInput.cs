/*
 * A collection view over a Tekla Structures ComponentInput held in obj, which can only be built
 * around an existing object. The ICollection members forward to the Tekla object, and while obj is
 * null Count, IsSynchronized and SyncRoot fall back to 0, false and null. Each Add method unwraps
 * its arguments through Obj, casts them to the Tekla type that the call expects, and returns the
 * Tekla call's bool.
 */
using System;
using System.Collections.Generic;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;

namespace QuavoRio.V2019.Model
{
    [System.SerializableAttribute]
    public class TComponentInput : QuavoRio.Api.Model.TComponentInput
    {
        public override int Count
        {
            get
            {
                // A null backing object reads as an empty collection.
                if (obj == null)
                    return 0;
                return ((global::Tekla.Structures.Model.ComponentInput)obj).Count;
            }
        }
        public override bool IsSynchronized
        {
            get
            {
                if (obj == null)
                    return false;
                return ((global::Tekla.Structures.Model.ComponentInput)obj).IsSynchronized;
            }
        }
        public override object SyncRoot
        {
            get
            {
                if (obj == null)
                    return null;
                return ((global::Tekla.Structures.Model.ComponentInput)obj).SyncRoot;
            }
        }

        public TComponentInput(object obj)
            : base(obj)
        {
        }

        /// <summary>
        /// CopyTo and GetEnumerator have no null guard, so they need obj to be set. The enumerator
        /// is Tekla's own, so its items come back unwrapped.
        /// </summary>
        public override void CopyTo(Array array, int index)
        {
            ((global::Tekla.Structures.Model.ComponentInput)obj).CopyTo(array, index);
        }

        public override System.Collections.IEnumerator GetEnumerator()
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).GetEnumerator();
        }
        public override bool AddInputObject(IModelObject M)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }
        /// <summary>
        /// Each element of Objects must be a TModelObject, or the foreach cast throws
        /// InvalidCastException. The Tekla objects go into a new list, so the caller's list is left
        /// as it was.
        /// </summary>
        public override bool AddInputObjects(System.Collections.ArrayList Objects)
        {
            System.Collections.ArrayList L = new System.Collections.ArrayList();

            foreach (TModelObject M in Objects)
            {
                L.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);
            }

            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputObjects(L);
        }
        public override bool AddInputPolygon(IPolygon P)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddInputPolygon((global::Tekla.Structures.Model.Polygon)P.Obj);
        }
        public override bool AddOneInputPosition(IPoint P)
        {
            // P.Obj must be a Tekla Geometry3d Point, or the cast throws.
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddOneInputPosition((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }

        public override bool AddTwoInputPositions(IPoint Position1, IPoint Position2)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)obj).AddTwoInputPositions((global::Tekla.Structures.Geometry3d.Point)Position1.Obj, (global::Tekla.Structures.Geometry3d.Point)Position2.Obj);
        }
    }
}
