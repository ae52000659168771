using System;
using QuavoRio.Api.Model;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Weld defined by a polygon. The lifecycle calls cast obj to PolygonWeld with no null guard.
    /// </summary>
    [Serializable]
    public class TPolygonWeld : TBaseWeld, QuavoRio.Api.Model.IPolygonWeld
    {
        public virtual QuavoRio.Api.Model.IPolygon Polygon
        {
            get
            {
                if (obj == null) return null;
                return new QuavoRio.V2024.Model.TPolygon(((global::Tekla.Structures.Model.PolygonWeld)obj).Polygon);
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.PolygonWeld)obj).Polygon = (global::Tekla.Structures.Model.Polygon)value.Obj; }
        }
        /// <summary>
        /// Creates and wraps a new Tekla polygon weld.
        /// </summary>
        public TPolygonWeld() : base(new global::Tekla.Structures.Model.PolygonWeld()) { }
        public TPolygonWeld(object obj) : base(obj) { }
        public override bool Delete()
        { return ((global::Tekla.Structures.Model.PolygonWeld)obj).Delete(); }
        /// <summary>
        /// A copy of the wrapped LogicalWeld reference is passed by ref, and the logical weld that
        /// Tekla returns in it is wrapped back into the caller's ref.
        /// </summary>
        public virtual bool GetLogicalWeld(ref QuavoRio.Api.Model.ILogicalWeld LogicalWeld)
        {
            var tmodellogicalweld = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
            bool result = ((global::Tekla.Structures.Model.PolygonWeld)obj).GetLogicalWeld(ref tmodellogicalweld);
            LogicalWeld = tmodellogicalweld == null ? null : new TLogicalWeld((object)tmodellogicalweld);
            return result;
        }
        public override bool Insert()
        { return ((global::Tekla.Structures.Model.PolygonWeld)obj).Insert(); }
        public override bool Modify()
        { return ((global::Tekla.Structures.Model.PolygonWeld)obj).Modify(); }
        public override bool Select()
        { return ((global::Tekla.Structures.Model.PolygonWeld)obj).Select(); }
    }
}
