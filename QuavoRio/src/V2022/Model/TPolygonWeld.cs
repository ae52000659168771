/*
 * Adapts a Tekla PolygonWeld, held in the inherited obj field, to the QuavoRio IPolygonWeld
 * interface. The Polygon property and GetLogicalWeld convert between Tekla objects and QuavoRio
 * wrappers in both directions. Insert, Modify, Select and Delete pass straight through to the
 * Tekla model object and return its success flag. The property copes with a missing inner object,
 * while the methods expect it to be a PolygonWeld.
 */
namespace QuavoRio.V2022.Model
{
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TPolygonWeld : TBaseWeld, QuavoRio.Api.Model.IPolygonWeld, QuavoRio.Api.Model.IBaseWeld, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
    {
        public virtual QuavoRio.Api.Model.IPolygon Polygon
        {
            get
            {
                // Each read builds a new TPolygon wrapper around the polygon the API returns.
                return obj == null ? null : new TPolygon((object)(obj as global::Tekla.Structures.Model.PolygonWeld).Polygon);
            }
            set
            {
                // value.Obj is read without a check, so assigning null throws, and an Obj that is
                // not a Tekla Polygon fails the cast.
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.PolygonWeld).Polygon = (global::Tekla.Structures.Model.Polygon)value.Obj;
                }
            }
        }

        public TPolygonWeld() : base(new global::Tekla.Structures.Model.PolygonWeld())
        {
        }

        public TPolygonWeld(object obj) : base(obj)
        {
        }

        public override bool Delete()
        {
            // There is no null guard here: if obj is null or not a PolygonWeld, the as casts yield
            // null and the call throws NullReferenceException. Insert, Modify and Select below
            // behave the same way.
            return ((obj as global::Tekla.Structures.Model.PolygonWeld) as global::Tekla.Structures.Model.ModelObject).Delete();
        }

        public virtual bool GetLogicalWeld(ref QuavoRio.Api.Model.ILogicalWeld LogicalWeld)
        {
            // LogicalWeld is dereferenced for its Obj, so the caller must pass a non-null wrapper
            // even though the ref is reassigned afterwards.
            global::Tekla.Structures.Model.LogicalWeld LogicalWeld2 = LogicalWeld.Obj as global::Tekla.Structures.Model.LogicalWeld;
            // The ref goes to the local, and the logical weld returned by the API is then wrapped
            // back into the caller's ref.
            bool result = (obj as global::Tekla.Structures.Model.PolygonWeld).GetLogicalWeld(ref LogicalWeld2);
            // The caller's ref ends up holding a new TLogicalWeld rather than the wrapper it
            // passed in, or null when the API left the local null.
            LogicalWeld = LogicalWeld2 == null ? null : new TLogicalWeld((object)LogicalWeld2);
            return result;
        }

        public override bool Insert()
        {
            return ((obj as global::Tekla.Structures.Model.PolygonWeld) as global::Tekla.Structures.Model.ModelObject).Insert();
        }

        public override bool Modify()
        {
            return ((obj as global::Tekla.Structures.Model.PolygonWeld) as global::Tekla.Structures.Model.ModelObject).Modify();
        }

        public override bool Select()
        {
            return ((obj as global::Tekla.Structures.Model.PolygonWeld) as global::Tekla.Structures.Model.ModelObject).Select();
        }
    }
}
