/*
 * Wraps a Tekla solid Face. Each read of the normal gives a new TVector, or null when nothing is
 * wrapped. The face's loops come through a TLoopEnumerator around the Tekla loop enumerator, which
 * leads on to TLoop and its vertices.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;
using QuavoRio.V2024.Geometry3d;
using System;
using TVector = QuavoRio.V2024.Geometry3d.TVector;

namespace QuavoRio.V2024.Solid
{
    [Serializable]
    public class TFace : QuavoRio.Api.Solid.TFace
    {
        public override IVector Normal
        {
            get
            {
                if ((obj == null ? 0 : 1) == 0)
                {
                    return null;
                }
                return new TVector(((global::Tekla.Structures.Solid.Face)obj).Normal);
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
