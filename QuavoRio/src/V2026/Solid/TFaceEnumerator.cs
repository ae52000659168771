/*
 * Forwards MoveNext, Reset and Current to a wrapped Tekla FaceEnumerator. Current returns the
 * underlying item unwrapped, and null when obj is null. MoveNext and Reset cast obj without a null
 * check.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2026.Solid
{
    [Serializable()]
    public class TFaceEnumerator : Api.Solid.TFaceEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null) return null;
                else return ((FaceEnumerator)obj).Current;
            }
        }

        public TFaceEnumerator(object obj) : base(obj)
        {

        }

        public override bool MoveNext()
        {
            return ((FaceEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((FaceEnumerator)obj).Reset();
        }
    }
}
