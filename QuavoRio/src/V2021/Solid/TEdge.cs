/*
 * Wraps a host solid edge and an edge enumerator behind the QuavoRio.Api.Solid base classes,
 * keeping the host object in the inherited obj field and casting it to the host type on each call.
 * Points come back as new Geometry3d.TPoint wrappers, while the enumerator forwards MoveNext and
 * Reset to the host and hands out its items unwrapped.
 */
namespace QuavoRio.V2021.Solid
{
    [System.Serializable]
    public class TEdge : Api.Solid.TEdge
    {
        public override QuavoRio.Api.Geometry3d.IPoint EndPoint
        {
            get
            {
                // With no host edge both point properties return null rather than throwing.
                if (obj == null)
                    return null;
                return new Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)(obj)).EndPoint);
            }
        }

        public override QuavoRio.Api.Geometry3d.IPoint StartPoint
        {
            get
            {
                if (obj == null)
                    return null;
                return new Geometry3d.TPoint(((global::Tekla.Structures.Solid.Edge)(obj)).StartPoint);
            }
        }

        public override EdgeTypeEnum Type
        {
            get
            {
                // Without a host edge the type reads as EDGE_TYPE_NORMAL; otherwise the host value
                // is looked up in EdgeTypeEnum through Enum.GetName and parsed back from that
                // name.
                if (obj == null)
                    return EdgeTypeEnum.EDGE_TYPE_NORMAL;
                return (EdgeTypeEnum)System.Enum.Parse(typeof(EdgeTypeEnum), System.Enum.GetName(typeof(EdgeTypeEnum), ((global::Tekla.Structures.Solid.Edge)(obj)).Type));
            }
        }

        public TEdge(object obj) : base(obj)
        {
        }

        public override object Clone()
        {
            // Returns the host edge's own clone, not a new TEdge, and throws when no host edge is
            // held.
            return ((global::Tekla.Structures.Solid.Edge)(obj)).Clone();
        }
    }

    [System.Serializable]
    public class TEdgeEnumerator : Api.Solid.TEdgeEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null)
                    return null;
                // Current passes on the host enumerator's item without wrapping it in a TEdge.
                return ((global::Tekla.Structures.Solid.EdgeEnumerator)(obj)).Current;
            }
        }

        public TEdgeEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.EdgeEnumerator)(obj)).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.EdgeEnumerator)(obj)).Reset();
        }
    }
}
