/*
 * Wraps a Tekla PolygonWeld behind the IPolygonWeld interface. The base class is handed the Tekla
 * object, the properties read and write it through the shared obj field, and the model operations
 * cast obj back to a Tekla ModelObject and forward the call. Polygon and GetLogicalWeld turn Tekla
 * objects into fresh QuavoRio wrappers on the way out. On the way in, they unwrap the caller's
 * wrappers through their Obj.
 */
using Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{

    [System.Serializable]
    public class TPolygonWeld : TBaseWeld, global::QuavoRio.Api.Model.IPolygonWeld
    {

        public virtual global::QuavoRio.Api.Model.IPolygon Polygon
        {
            // Each read builds a new TPolygon around the Tekla polygon, so two reads give two
            // distinct wrapper objects. With no wrapped weld it returns null.
            get { return this.obj != null ? new TPolygon((object)((global::Tekla.Structures.Model.PolygonWeld)this.obj).Polygon) : (global::QuavoRio.Api.Model.IPolygon)null; }
            set
            {
                // With no wrapped weld the value is dropped. Otherwise value must be non-null and
                // its Obj must be a Tekla Polygon, or the cast fails.
                if (this.obj == null)
                    return;
                ((global::Tekla.Structures.Model.PolygonWeld)this.obj).Polygon = (global::Tekla.Structures.Model.Polygon)value.Obj;
            }
        }

        public TPolygonWeld()
          : base(new global::Tekla.Structures.Model.PolygonWeld())
        {
        }

        public TPolygonWeld(object obj)
          : base(obj)
        {
        }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolygonWeld)this.obj).Delete();
        }

        public virtual bool GetLogicalWeld(ref global::QuavoRio.Api.Model.ILogicalWeld LogicalWeld)
        {
            // LogicalWeld must be non-null and wrap a Tekla LogicalWeld; the filled-in object is
            // wrapped and written back to the caller's reference.
            global::Tekla.Structures.Model.LogicalWeld logicalWeld = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
            bool result = ((global::Tekla.Structures.Model.PolygonWeld)this.obj).GetLogicalWeld(ref logicalWeld);
            LogicalWeld = logicalWeld == null ? null : new TLogicalWeld((object)logicalWeld);
            return result;
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolygonWeld)this.obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolygonWeld)this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolygonWeld)this.obj).Select();
        }
    }
}
