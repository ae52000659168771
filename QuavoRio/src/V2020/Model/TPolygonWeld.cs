/*
 * Wraps a library polygon weld behind the API IPolygonWeld interface. Each member casts the held
 * Obj to the library PolygonWeld and forwards to it, and any library object that comes back is
 * wrapped in a new wrapper. Insert, Modify, Select and Delete cast Obj without a null check, so
 * they need a held PolygonWeld.
 */
using System;

namespace QuavoRio.V2020.Model
{

    [Serializable]
    public class TPolygonWeld : TBaseWeld, Api.Model.IPolygonWeld
    {

        public virtual Api.Model.IPolygon Polygon
        {
            get
            {
                // Each read builds a fresh TPolygon, so two reads do not give the same reference.
                return Obj == null ? null : new TPolygon(((global::Tekla.Structures.Model.PolygonWeld)Obj).Polygon);
            }
            set
            {
                // Without Obj the value is dropped; value itself must be non-null, because its Obj
                // is read.
                if (Obj != null)
                    ((global::Tekla.Structures.Model.PolygonWeld)Obj).Polygon = (global::Tekla.Structures.Model.Polygon)value.Obj;
            }
        }

        public TPolygonWeld() : base(new global::Tekla.Structures.Model.PolygonWeld()) { }
        public TPolygonWeld(object obj) : base(obj) { }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.PolygonWeld)Obj).Delete();
        }

        /// <summary>
        /// The logical weld's wrapped object is copied into a local so it can be passed by ref; the
        /// logical weld the library returns there is wrapped back into the caller's ref.
        /// </summary>
        public virtual bool GetLogicalWeld(ref Api.Model.ILogicalWeld LogicalWeld)
        {
            // LogicalWeld must be non-null on entry, since its Obj is read before the library
            // call.
            global::Tekla.Structures.Model.LogicalWeld logicalWeld = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
            bool result = ((global::Tekla.Structures.Model.PolygonWeld)Obj).GetLogicalWeld(ref logicalWeld);
            LogicalWeld = logicalWeld == null ? null : new TLogicalWeld((object)logicalWeld);
            return result;
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.PolygonWeld)Obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.PolygonWeld)Obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.PolygonWeld)Obj).Select();
        }
    }
}
