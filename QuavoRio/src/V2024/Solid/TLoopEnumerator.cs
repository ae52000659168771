/*
 * Steps through the loops of a face by forwarding MoveNext, Reset and Current to the wrapped
 * LoopEnumerator. Current returns the raw Tekla object rather than a TLoop, and returns null when
 * nothing is wrapped. Under the enumerator protocol, MoveNext comes before the first Current read.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2024.Solid
{
    [Serializable]
    public class TLoopEnumerator : QuavoRio.Api.Solid.TLoopEnumerator
    {
        public override object Current
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return null;
                }
                return ((global::Tekla.Structures.Solid.LoopEnumerator)obj).Current;
            }
        }

        public TLoopEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.LoopEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.LoopEnumerator)obj).Reset();
        }
    }
}
