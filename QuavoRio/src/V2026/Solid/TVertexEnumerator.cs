/*
 * Forwards MoveNext, Reset and Current to a wrapped Tekla VertexEnumerator. Current returns each
 * raw Tekla vertex item unwrapped, and null when obj is null. MoveNext and Reset cast obj without
 * a null check.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2026.Solid
{
    [Serializable()]
    public class TVertexEnumerator : Api.Solid.TVertexEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null) return null;
                else return ((VertexEnumerator)obj).Current;
            }
        }

        public TVertexEnumerator(object obj) : base(obj)
        {

        }

        public override bool MoveNext()
        {
            return ((VertexEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((VertexEnumerator)obj).Reset();
        }
    }
}
