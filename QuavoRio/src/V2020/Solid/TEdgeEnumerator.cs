/*
 * Forwards enumeration to a Tekla Structures EdgeEnumerator held in obj. Current hands back the
 * raw Tekla object without wrapping it, and returns null when nothing is wrapped.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2020.Solid
{
    [Serializable]
    public class TEdgeEnumerator : Api.Solid.TEdgeEnumerator
    {
        public override object Current
        {
            get 
            {
                if (this.obj == null)
                    return null;

                return ((global::Tekla.Structures.Solid.EdgeEnumerator)this.obj).Current;
            }
        }

        public TEdgeEnumerator(object obj) : base(obj) { }

        public override bool MoveNext()
        {
            // Advancing and resetting act directly on the shared Tekla enumerator, so every holder
            // of it sees the new position.
            return ((global::Tekla.Structures.Solid.EdgeEnumerator)this.obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.EdgeEnumerator)this.obj).Reset();
        }
    }
}
