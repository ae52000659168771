/*
 * Wraps a library LoopEnumerator for the API by forwarding MoveNext and Reset to it. Current
 * returns the library's element as is, without wrapping, or null when no enumerator is held.
 */
using System;

namespace QuavoRio.V2021.Solid
{
    [Serializable]
    public class TLoopEnumerator : Api.Solid.TLoopEnumerator
    {
        public override object Current
        {
            get
            {
                return this.obj == null ? null : ((global::Tekla.Structures.Solid.LoopEnumerator)this.obj).Current;
            }
        }

        public TLoopEnumerator(object obj)
          : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.LoopEnumerator)this.obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.LoopEnumerator)this.obj).Reset();
        }
    }
}
