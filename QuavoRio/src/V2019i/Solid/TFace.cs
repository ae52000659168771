/*
 * Adapts a native solid face. Normal is wrapped in a new TVector on each read, and loops are
 * reached through a TLoopEnumerator built over the native face's loop enumerator.
 */
namespace QuavoRio.V2019i.Solid
{
    using System;
    using QuavoRio.Api.Geometry3d;
    using QuavoRio.Api.Solid;
    using QuavoRio.V2019i.Geometry3d;
    using System.Xml.Serialization;
    
    [Serializable()]
    public class TFace : QuavoRio.Api.Solid.TFace
    {
        public override IVector Normal
        {
            get
            {
                // A null native face gives a null normal rather than a zero vector.
                if ((obj == null ? 1 : 0) != 0) {
                    return null;
                }
                
                return new QuavoRio.V2019i.Geometry3d.TVector(((global::Tekla.Structures.Solid.Face)(obj)).Normal);
            }
        }
        
        public TFace(object obj) : 
                base(obj)
        {
        }
        
        public override ILoopEnumerator GetLoopEnumerator()
        {
            return new TLoopEnumerator(((global::Tekla.Structures.Solid.Face)(obj)).GetLoopEnumerator());
        }
    }
}
