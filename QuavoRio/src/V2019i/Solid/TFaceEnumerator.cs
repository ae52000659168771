/*
 * Steps through native faces by passing MoveNext, Reset and Current to the wrapped FaceEnumerator.
 * Current yields the native face, which callers can wrap in TFace to get the API type.
 */
namespace QuavoRio.V2019i.Solid
{
    using System;
    using System.Xml.Serialization;
    
    [System.Serializable()]
    public class TFaceEnumerator : QuavoRio.Api.Solid.TFaceEnumerator
    {
        public override object Current
        {
            get
            {
                // When obj is null, Current returns null rather than throwing.
                if ((obj == null ? 1 : 0) != 0) {
                    return null;
                }
                
                return ((global::Tekla.Structures.Solid.FaceEnumerator)(obj)).Current;
            }
        }
        
        public TFaceEnumerator(object obj) : 
                base(obj)
        {
        }
        
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.FaceEnumerator)(obj)).MoveNext();
        }
        
        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.FaceEnumerator)(obj)).Reset();
        }
    }
}
