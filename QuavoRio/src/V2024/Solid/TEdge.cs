/*
 * Wraps a Tekla solid Edge for the QuavoRio edge API and exposes its end points and type as
 * read-only values. Each point read builds a new TPoint around the Tekla point. A null obj gives
 * null points and the normal edge type.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;
using QuavoRio.V2024.Geometry3d;
using System;
using TPoint = QuavoRio.V2024.Geometry3d.TPoint;

namespace QuavoRio.V2024.Solid
{
    [Serializable]
    public class TEdge : QuavoRio.Api.Solid.TEdge
    {
        public override IPoint EndPoint
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return null;
                }
                return new TPoint(((global::Tekla.Structures.Solid.Edge)obj).EndPoint);
            }
        }

        public override IPoint StartPoint
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return null;
                }
                return new TPoint(((global::Tekla.Structures.Solid.Edge)obj).StartPoint);
            }
        }

        /// <summary>
        /// Converts by name: the Tekla type goes through Enum.GetName for the QuavoRio enum and is
        /// then parsed. A value with no name there gives null, and Enum.Parse throws.
        /// </summary>
        public override QuavoRio.Api.Solid.TEdge.EdgeTypeEnum Type
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return QuavoRio.Api.Solid.TEdge.EdgeTypeEnum.EDGE_TYPE_NORMAL;
                }
                return (QuavoRio.Api.Solid.TEdge.EdgeTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Solid.TEdge.EdgeTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Solid.TEdge.EdgeTypeEnum), ((global::Tekla.Structures.Solid.Edge)obj).Type));
            }
        }

        public TEdge(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Returns the Tekla clone itself, not a new TEdge around it.
        /// </summary>
        public override object Clone()
        {
            return ((global::Tekla.Structures.Solid.Edge)obj).Clone();
        }
    }
}
