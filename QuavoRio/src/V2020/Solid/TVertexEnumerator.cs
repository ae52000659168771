/*
 * Forwards enumeration to a Tekla.Structures.Solid.VertexEnumerator held in obj. Current yields
 * the library's items unwrapped, or null when obj is null, while MoveNext and Reset have no null
 * guard.
 */
using QuavoRio.Api.Solid;
using System;
using QuavoRio.V2020;

namespace QuavoRio.V2020.Solid
{
    [Serializable]
    public class TVertexEnumerator: QuavoRio.Api.Solid.TVertexEnumerator
    {
        public override object Current => obj == null ? null : ((global::Tekla.Structures.Solid.VertexEnumerator)obj).Current;
        public TVertexEnumerator(object obj): base(obj) {  }

        public override bool MoveNext() => ((global::Tekla.Structures.Solid.VertexEnumerator)obj).MoveNext();

        public override void Reset() => ((global::Tekla.Structures.Solid.VertexEnumerator)obj).Reset();

    }
}
