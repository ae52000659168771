/*
 * Adapts a native Tekla Structures solid edge, held in the inherited obj field, to the API edge
 * type. Each getter casts obj to the native Edge on every read, and each point read builds a new
 * TPoint, so repeated reads give distinct wrappers.
 */
namespace QuavoRio.V2019i.Solid
{
    using System;
    using QuavoRio.Api.Geometry3d;
    using QuavoRio.V2019i.Geometry3d;
    using System.Xml.Serialization;
    
    [System.Serializable()]
    public class TEdge : QuavoRio.Api.Solid.TEdge
    {
        public override IPoint EndPoint
        {
            get
            {
                // With no native edge, the point getters return null instead of failing on the
                // cast.
                if ((obj == null ? 1 : 0) != 0) {
                    return null;
                }
                
                return new QuavoRio.V2019i.Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)(obj)).EndPoint);
            }
        }
        public override IPoint StartPoint
        {
            get
            {
                if ((obj == null ? 1 : 0) != 0) {
                    return null;
                }
                
                return new QuavoRio.V2019i.Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)(obj)).StartPoint);
            }
        }
        public override QuavoRio.Api.Solid.TEdge.EdgeTypeEnum Type
        {
            get
            {
                if ((obj == null ? 1 : 0) != 0) {
                    // A missing native edge reports the normal edge type as a default.
                    return QuavoRio.Api.Solid.TEdge.EdgeTypeEnum.EDGE_TYPE_NORMAL;
                }
                
                // The native Type value is named through Enum.GetName against EdgeTypeEnum, and
                // that name is parsed back into EdgeTypeEnum.
                return ((QuavoRio.Api.Solid.TEdge.EdgeTypeEnum)(System.Enum.Parse(typeof(QuavoRio.Api.Solid.TEdge.EdgeTypeEnum), System.Enum.GetName(typeof(QuavoRio.Api.Solid.TEdge.EdgeTypeEnum), ((global::Tekla.Structures.Solid.Edge)(obj)).Type))));
            }
        }
        
        public TEdge(object obj) : 
                base(obj)
        {
        }
        
        public override object Clone()
        {
            // Returns the native edge's own clone directly, not a new TEdge wrapper.
            return ((global::Tekla.Structures.Solid.Edge)(obj)).Clone();
        }
    }
}
