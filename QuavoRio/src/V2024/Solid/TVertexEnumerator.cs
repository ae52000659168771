/*
 * Steps through the vertices of a loop by forwarding MoveNext, Reset and Current to the wrapped
 * VertexEnumerator. Current returns the raw Tekla object, not a QuavoRio point, and returns null
 * when nothing is wrapped. Under the enumerator protocol, MoveNext comes before the first Current
 * read.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2024.Solid
{
    [Serializable]
    public class TVertexEnumerator : QuavoRio.Api.Solid.TVertexEnumerator
    {
        public override object Current
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return null;
                }
                return ((global::Tekla.Structures.Solid.VertexEnumerator)obj).Current;
            }
        }

        public TVertexEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.VertexEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.VertexEnumerator)obj).Reset();
        }
    }
}
