/*
 * Wraps a host solid face and a face enumerator behind the QuavoRio.Api.Solid base classes. A face
 * hands out its normal as a new TVector and its loops through a new TLoopEnumerator around the
 * host's loop enumerator, while the face enumerator forwards MoveNext, Reset and Current to the
 * host.
 */
namespace QuavoRio.V2021.Solid
{
    [System.Serializable]
    public class TFace : Api.Solid.TFace
    {
        public override QuavoRio.Api.Geometry3d.IVector Normal
        {
            get
            {
                // Without a host face the normal is null.
                if (obj == null)
                    return null;
                return new Geometry3d.TVector(((global::Tekla.Structures.Solid.Face)(obj)).Normal);
            }
        }

        public TFace(object obj) : base(obj)
        {
        }

        public override QuavoRio.Api.Solid.ILoopEnumerator GetLoopEnumerator()
        {
            // Each call builds a new TLoopEnumerator wrapper, and unlike Normal it does not guard
            // against a missing host face.
            return new TLoopEnumerator(((global::Tekla.Structures.Solid.Face)(obj)).GetLoopEnumerator());
        }
    }

    [System.Serializable]
    public class TFaceEnumerator : Api.Solid.TFaceEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null)
                    return null;
                // Current passes on the host enumerator's item without wrapping it in a TFace.
                return ((global::Tekla.Structures.Solid.FaceEnumerator)(obj)).Current;
            }
        }

        public TFaceEnumerator(object obj) : base(obj)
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
