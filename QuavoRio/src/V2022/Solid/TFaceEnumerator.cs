/*
 * Forwards enumeration to a native solid FaceEnumerator held in obj. Current yields the native
 * item unwrapped, or null when obj is null, while MoveNext and Reset call straight through and so
 * need obj to be set.
 */
namespace QuavoRio.V2022.Solid
{
    [System.Serializable]
    public class TFaceEnumerator : QuavoRio.Api.Solid.TFaceEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null)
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
