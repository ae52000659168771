/*
 * Wraps a polygon weld from the Tekla.Structures.Model library behind IPolygonWeld, keeping the
 * library object in the inherited obj field and forwarding each call to it. Insert, Modify, Select
 * and Delete cast obj and return the library's boolean unchanged. GetLogicalWeld and Polygon
 * convert between API wrappers and library objects in both directions by way of each wrapper's
 * Obj.
 */
using global::System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TPolygonWeld : TBaseWeld, IPolygonWeld
    {
        /// <summary>
        /// The new library weld is handed to the base class, so a default instance starts with an
        /// empty weld to fill in rather than with none.
        /// </summary>
        public TPolygonWeld() : base(new global::Tekla.Structures.Model.PolygonWeld()) { }
        public TPolygonWeld(object obj) : base(obj) { }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.PolygonWeld)obj).Delete();
        }

        /// <summary>
        /// The caller's wrapper must already hold a LogicalWeld; the program fills a local copy,
        /// and that reference is wrapped back into LogicalWeld.
        /// </summary>
        public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld)
        {
            // Reading LogicalWeld.Obj throws NullReferenceException for a null wrapper, and the
            // cast throws InvalidCastException when Obj holds anything other than a library
            // LogicalWeld.
            global::Tekla.Structures.Model.LogicalWeld lWeld = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
            bool result = ((global::Tekla.Structures.Model.PolygonWeld)obj).GetLogicalWeld(ref lWeld);
            // Whatever lWeld refers to after the call replaces the caller's wrapper with a new
            // one; a null lWeld leaves the caller holding null, and the boolean is returned either
            // way.
            LogicalWeld = lWeld == null ? null : new TLogicalWeld((object)lWeld);
            return result;
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.PolygonWeld)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.PolygonWeld)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.PolygonWeld)obj).Select();
        }

        public virtual IPolygon Polygon
        {
            get
            {
                if (obj == null) return null;
                return new TPolygon(((global::Tekla.Structures.Model.PolygonWeld)obj).Polygon);
            }
            set
            {
                // The incoming value must be non-null and its Obj a library Polygon; with no
                // wrapped weld the assignment is dropped.
                if (obj == null) return;
                ((global::Tekla.Structures.Model.PolygonWeld)obj).Polygon = (global::Tekla.Structures.Model.Polygon)value.Obj;
            }
        }
    }
}
