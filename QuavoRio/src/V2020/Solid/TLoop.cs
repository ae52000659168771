/*
 * Wraps a Tekla Structures solid Loop and exposes its vertices through a new V2020
 * TVertexEnumerator built around the Loop's own vertex enumerator.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2020.Solid
{
    [Serializable]
    public class TLoop : Api.Solid.TLoop
    {
        public TLoop(object obj) : base(obj) { }

        public override IVertexEnumerator GetVertexEnumerator()
        {
            return new QuavoRio.V2020.Solid.TVertexEnumerator(((global::Tekla.Structures.Solid.Loop)this.obj).GetVertexEnumerator());            
        }
    }
}
