/*
 * Wraps a native Tekla solid Edge held in obj and exposes it through the API edge type, converting
 * the native start and end points into TPoint wrappers. When obj is null, each property returns a
 * fallback instead of throwing: null for the points and EDGE_TYPE_NORMAL for the edge type.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;

namespace QuavoRio.V2022.Solid
{
    [System.Serializable]
    public class TEdge : QuavoRio.Api.Solid.TEdge
    {
        public override IPoint EndPoint
        {
            get
            {
                if (obj == null)
                {
                    return null;
                }
                return new QuavoRio.V2022.Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)obj).EndPoint);
            }
        }

        public override IPoint StartPoint
        {
            get
            {
                if (obj == null)
                {
                    return null;
                }
                return new QuavoRio.V2022.Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)obj).StartPoint);
            }
        }

        public override TEdge.EdgeTypeEnum Type
        {
            get
            {
                if (obj == null)
                {
                    return TEdge.EdgeTypeEnum.EDGE_TYPE_NORMAL;
                }
                // The native edge type is looked up by name with Enum.GetName on the API enum
                // type, and that name is then parsed with Enum.Parse into the value returned.
                return (TEdge.EdgeTypeEnum)System.Enum.Parse(typeof(Api.Solid.TEdge.EdgeTypeEnum), System.Enum.GetName(typeof(Api.Solid.TEdge.EdgeTypeEnum), ((global::Tekla.Structures.Solid.Edge)obj).Type));
            }
        }

        public TEdge(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Returns the native Edge's own clone rather than a new TEdge wrapper. The cast and call
        /// run without a null check, so obj must be set.
        /// </summary>
        public override object Clone()
        {
            return ((global::Tekla.Structures.Solid.Edge)obj).Clone();
        }
    }
}
