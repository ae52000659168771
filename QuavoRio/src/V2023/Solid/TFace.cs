/*
 * Wraps a native Face held in obj, returning its normal as a Geometry3d.TVector (null when nothing
 * is wrapped) and its loops through a new TLoopEnumerator wrapper.
 */
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Solid;
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2023.Solid
{
    [Serializable]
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
                else
                {
                    return new Geometry3d.TVector(((Face)obj).Normal);
                }
            }
        }
        #region Constructors

        public TFace(object obj) : base(obj)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Casts obj without a null check, so a face must be wrapped; each call wraps whatever
        /// enumerator the native face returns.
        /// </summary>
        public override ILoopEnumerator GetLoopEnumerator()
        {
            return new TLoopEnumerator(((Face)obj).GetLoopEnumerator());
        }

        #endregion
    }
}
