/*
 * Forwards MoveNext, Reset and Current to a wrapped Tekla LoopEnumerator. Current returns the raw
 * Tekla item rather than a TLoop, and null when obj is null. MoveNext and Reset cast obj
 * unchecked.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2026.Solid
{
    [Serializable()]
    public class TLoopEnumerator : Api.Solid.TLoopEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null) return null;
                else return ((LoopEnumerator)obj).Current;
            }
        }

        public TLoopEnumerator(object obj) : base(obj)
        {

        }

        public override bool MoveNext()
        {
            return ((LoopEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((LoopEnumerator)obj).Reset();
        }
    }
}
