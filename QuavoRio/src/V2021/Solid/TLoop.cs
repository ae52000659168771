/*
 * Adapts a library solid loop to the API's TLoop and gives its vertices through an enumerator
 * wrapped in TVertexEnumerator.
 */
using System;
using System.Runtime.CompilerServices;

namespace QuavoRio.V2021.Solid
{
    [Serializable]
    public class TLoop : Api.Solid.TLoop
    {
        // Constructor
        public TLoop(object obj) : base(obj) { }

        // Métodos generales
        public override Api.Solid.IVertexEnumerator GetVertexEnumerator()
        {
            return new TVertexEnumerator(((global::Tekla.Structures.Solid.Loop)obj).GetVertexEnumerator());
        }
    }
}
