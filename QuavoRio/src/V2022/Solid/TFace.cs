/*
 * Wraps a native solid Face held in obj. Its normal is returned as a TVector wrapper, or null when
 * obj is null, and its loops are returned through a TLoopEnumerator built around the native loop
 * enumerator.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;

namespace QuavoRio.V2022.Solid
{
    [System.Serializable]
    public class TFace : QuavoRio.Api.Solid.TFace
    {
        public override IVector Normal
        {
            get
            {
                if (obj == null)
                {
                    return null;
                }
                return new QuavoRio.V2022.Geometry3d.TVector(((global::Tekla.Structures.Solid.Face)obj).Normal);
            }
        }

        public TFace(object obj) : base(obj)
        {
        }

        public override ILoopEnumerator GetLoopEnumerator()
        {
            return new TLoopEnumerator(((global::Tekla.Structures.Solid.Face)obj).GetLoopEnumerator());
        }
    }
}
