/*
 * Adapts a Tekla Structures solid Face to the API face. The normal comes back as a V2020 TVector,
 * or null when nothing is wrapped, and loops are reached through a new TLoopEnumerator around the
 * Face's own enumerator.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;
using System;

namespace QuavoRio.V2020.Solid
{
    [Serializable]
    public class TFace : Api.Solid.TFace
    {
        public override IVector Normal
        {
            get 
            {
                if (this.obj == null)
                    return null;

                return new QuavoRio.V2020.Geometry3d.TVector(((global::Tekla.Structures.Solid.Face)obj).Normal);
            }
        }

        public TFace(object obj) : base(obj) { }

        public override ILoopEnumerator GetLoopEnumerator()
        {
            return new QuavoRio.V2020.Solid.TLoopEnumerator(((global::Tekla.Structures.Solid.Face)obj).GetLoopEnumerator());
        }
    }
}
