/*
 * Forwards enumeration to a Tekla.Structures.Solid.LoopEnumerator held in obj. Current yields the
 * library's items unwrapped, or null when obj is null, while MoveNext and Reset have no null
 * guard.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2020.Solid
{
    [Serializable]
    public class TLoopEnumerator: QuavoRio.Api.Solid.TLoopEnumerator
    {
        public override object Current => obj == null ? null : ((global::Tekla.Structures.Solid.LoopEnumerator)obj).Current;
        public TLoopEnumerator(object obj): base(obj) {  }

        public override bool MoveNext() => ((global::Tekla.Structures.Solid.LoopEnumerator)obj).MoveNext();

        public override void Reset() => ((global::Tekla.Structures.Solid.LoopEnumerator)obj).Reset();

    }
}
