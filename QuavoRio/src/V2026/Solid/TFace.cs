/*
 * Wraps a Tekla solid Face. Its Normal is returned as a new TVector, and its loops through a new
 * TLoopEnumerator, so traversal passes from a face down to its loops.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2026.Solid
{
    [Serializable()]
    public class TFace : Api.Solid.TFace
    {
        public override Api.Geometry3d.IVector Normal
        {
            get
            {
                if (obj == null) return null;
                else return new V2026.Geometry3d.TVector(((Face)obj).Normal);
            }
        }

        public TFace(object obj) : base(obj)
        {

        }

        public override Api.Solid.ILoopEnumerator GetLoopEnumerator()
        {
            return new TLoopEnumerator(((Face)obj).GetLoopEnumerator());
        }
    }
}
