/*
 * Forwards vertex enumeration to a library VertexEnumerator held in obj. MoveNext and Reset pass
 * straight through, and Current hands back the library's own vertex object unwrapped, or null if
 * obj is null.
 */
using System;

namespace QuavoRio.V2021.Solid
{
    [Serializable]
    public class TVertexEnumerator : Api.Solid.TVertexEnumerator
    {
        public override object Current
        {
            get
            {
                return this.obj == null ? null : ((global::Tekla.Structures.Solid.VertexEnumerator)this.obj).Current;
            }
        }

        public TVertexEnumerator(object obj)
          : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.VertexEnumerator)this.obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.VertexEnumerator)this.obj).Reset();
        }
    }
}
