/*
 * Forwards MoveNext, Reset and Current to a wrapped Tekla EdgeEnumerator. Current hands back the
 * underlying item without wrapping it, and null when obj is null. MoveNext and Reset cast obj with
 * no null check.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2026.Solid
{
    [Serializable()]
    public class TEdgeEnumerator : Api.Solid.TEdgeEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null) return null;
                else return ((EdgeEnumerator)obj).Current;
            }
        }

        public TEdgeEnumerator(object obj) : base(obj)
        {

        }

        public override bool MoveNext()
        {
            return ((EdgeEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((EdgeEnumerator)obj).Reset();
        }
    }
}
