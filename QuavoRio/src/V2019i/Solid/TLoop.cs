/*
 * Wraps a native solid loop and exposes only its vertices, through a new TVertexEnumerator built
 * over the native loop's vertex enumerator on each call.
 */
namespace QuavoRio.V2019i.Solid
{
    using System;
    using QuavoRio.Api.Solid;
    using System.Xml.Serialization;
    
    [Serializable()]
    public class TLoop : QuavoRio.Api.Solid.TLoop
    {
        public TLoop(object obj) : 
                base(obj)
        {
        }
        
        public override IVertexEnumerator GetVertexEnumerator()
        {
            return new TVertexEnumerator(((global::Tekla.Structures.Solid.Loop)(obj)).GetVertexEnumerator());
        }
    }
}
