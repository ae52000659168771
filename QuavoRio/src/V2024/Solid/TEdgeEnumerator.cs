/*
 * Steps through Tekla solid edges for the QuavoRio enumerator API by forwarding MoveNext, Reset
 * and Current to the wrapped EdgeEnumerator. Current returns the raw Tekla object rather than a
 * TEdge, and returns null when nothing is wrapped. Under the enumerator protocol, MoveNext comes
 * before the first Current read.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2024.Solid
{
    [Serializable]
    public class TEdgeEnumerator : QuavoRio.Api.Solid.TEdgeEnumerator
    {
        public override object Current
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return null;
                }
                return ((global::Tekla.Structures.Solid.EdgeEnumerator)obj).Current;
            }
        }

        public TEdgeEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.EdgeEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.EdgeEnumerator)obj).Reset();
        }
    }
}
