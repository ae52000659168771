/*
 * Presents a Tekla Structures solid Edge as an Api.Solid.TEdge. Each read of StartPoint or
 * EndPoint builds a new TPoint wrapper, and Type is mapped into the Api enum by member name.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2026.Solid
{
    [Serializable()]
    public class TEdge : Api.Solid.TEdge
    {
        public override Api.Geometry3d.IPoint EndPoint
        {
            get
            {
                if (obj == null) return null;
                else return new V2026.Geometry3d.TPoint(((Edge)obj).EndPoint);
            }
        }

        public override Api.Geometry3d.IPoint StartPoint
        {
            get
            {
                if (obj == null) return null;
                else return new V2026.Geometry3d.TPoint(((Edge)obj).StartPoint);
            }
        }

        public override Api.Solid.TEdge.EdgeTypeEnum Type
        {
            get
            {
                // A null obj yields EDGE_TYPE_NORMAL instead of throwing. Otherwise GetName and
                // Parse map the Tekla value to the Api member with the same name.
                if (obj == null) return EdgeTypeEnum.EDGE_TYPE_NORMAL;
                else return (EdgeTypeEnum)(Enum.Parse(typeof(EdgeTypeEnum), Enum.GetName(typeof(EdgeTypeEnum), ((Edge)obj).Type)));
            }
        }

        public TEdge(object obj) : base(obj)
        {

        }

        /// <summary>
        /// Returns the Tekla Edge's own clone, not a new TEdge wrapper.
        /// </summary>
        public override object Clone()
        {
            return ((Edge)obj).Clone();
        }
    }
}
