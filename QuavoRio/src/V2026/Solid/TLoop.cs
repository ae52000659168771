/*
 * Wraps a Tekla solid Loop and yields its vertices through a new TVertexEnumerator, the step below
 * a face's loop enumerator.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2026.Solid
{
    [Serializable()]
    public class TLoop : Api.Solid.TLoop
    {
        public TLoop(object obj) : base(obj)
        {

        }

        public override Api.Solid.IVertexEnumerator GetVertexEnumerator()
        {
            return new TVertexEnumerator(((Loop)obj).GetVertexEnumerator());
        }
    }
}
