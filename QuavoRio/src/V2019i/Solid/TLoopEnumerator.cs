/*
 * Wraps a Tekla Structures Solid LoopEnumerator behind the API base class, forwarding MoveNext,
 * Reset and Current to the object in obj.
 */
using System;
using QuavoRio.Api.Solid;
namespace QuavoRio.V2019i.Solid
{
    [Serializable]
    public class TLoopEnumerator : Api.Solid.TLoopEnumerator
    {
        public TLoopEnumerator(object obj) : base(obj)
        {
        }
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.LoopEnumerator) obj).MoveNext();
        }
        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.LoopEnumerator) obj).Reset();
        }
        public override object Current
        {
            get
            {
                // Current yields null when nothing is wrapped, whereas MoveNext and Reset would
                // throw.
                if (obj == null) return null;
                return ((global::Tekla.Structures.Solid.LoopEnumerator) obj).Current;
            }
        }
    }
}
