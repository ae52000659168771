/*
 * Steps through Tekla solid faces by forwarding MoveNext, Reset and Current to the wrapped
 * FaceEnumerator. Current returns the raw Tekla object rather than a TFace, and returns null when
 * nothing is wrapped. Under the enumerator protocol, MoveNext comes before the first Current read.
 */
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2024.Solid
{
    [Serializable]
    public class TFaceEnumerator : QuavoRio.Api.Solid.TFaceEnumerator
    {
        public override object Current
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return null;
                }
                return ((global::Tekla.Structures.Solid.FaceEnumerator)obj).Current;
            }
        }

        public TFaceEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.FaceEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.FaceEnumerator)obj).Reset();
        }
    }
}
