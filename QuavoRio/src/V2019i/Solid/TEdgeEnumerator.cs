/*
 * Forwards enumeration of native solid edges to the wrapped EdgeEnumerator, and hands out Current
 * as the raw native object rather than a TEdge.
 */
namespace QuavoRio.V2019i.Solid
{
    using System;
    using System.Xml.Serialization;
    
    [Serializable()]
    public class TEdgeEnumerator : QuavoRio.Api.Solid.TEdgeEnumerator
    {
        public override object Current
        {
            get
            {
                // Only Current checks for a null obj; MoveNext and Reset cast obj directly.
                if ((obj == null ? 1 : 0) != 0) {
                    return null;
                }

                return ((global::Tekla.Structures.Solid.EdgeEnumerator)(obj)).Current;
            }
        }
        
        public TEdgeEnumerator(object obj) : 
                base(obj)
        {
        }
        
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.EdgeEnumerator)(obj)).MoveNext();
        }
        
        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.EdgeEnumerator)(obj)).Reset();
        }
    }
}
