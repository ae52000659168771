/*
 * Wraps a Tekla solid Loop and hands out its vertices through a new TVertexEnumerator on each
 * call.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2024.Solid
{
    [Serializable]
    public class TLoop : QuavoRio.Api.Solid.TLoop
    {
        public TLoop(object obj) : base(obj)
        {
        }

        public override IVertexEnumerator GetVertexEnumerator()
        {
            return new TVertexEnumerator(((global::Tekla.Structures.Solid.Loop)obj).GetVertexEnumerator());
        }
    }
}
