/*
 * Adapts a Tekla Structures solid Edge, held untyped in the inherited obj field, to the QuavoRio
 * API edge. Each getter casts obj back to Edge and wraps or converts what it reads, and falls back
 * to null or EDGE_TYPE_NORMAL when nothing is wrapped.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2020.Solid
{
    [Serializable]
    public class TEdge : Api.Solid.TEdge
    {
        public override IPoint EndPoint
        {
            get 
            {
                if (obj == null)
                    return null;

                // Each read builds a new TPoint around the Edge's EndPoint, so two reads return
                // two separate wrapper instances.
                return new V2020.Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)obj).EndPoint);
            }
        }

        public override IPoint StartPoint
        {
            get
            {
                if (obj == null)
                    return null;

                return new V2020.Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)obj).StartPoint);
            }
        }

        public override EdgeTypeEnum Type
        {
            get
            {
                if (obj == null)
                    return EdgeTypeEnum.EDGE_TYPE_NORMAL;

                // Converts by name rather than by number, so both enums must share member names.
                // An unmatched value makes GetName return null, and Parse then throws.
                return (TEdge.EdgeTypeEnum)Enum.Parse(typeof(TEdge.EdgeTypeEnum), Enum.GetName(typeof(TEdge.EdgeTypeEnum), ((global::Tekla.Structures.Solid.Edge)obj).Type));
            }
        }

        public TEdge(object obj) : base(obj) { }

        public override object Clone()
        {
            // Returns the clone of the underlying Tekla Edge, not a new TEdge wrapper.
            return ((global::Tekla.Structures.Solid.Edge)obj).Clone();
        }
    }
}
