/*
 * Wraps an existing host WorkPlaneHandler to read and set the current transformation plane through
 * Api wrappers. Both methods cast obj directly, so a handler must be wrapped.
 */
using System;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model
{
    [Serializable()]
    public class TWorkPlaneHandler : Api.Model.TWorkPlaneHandler
    {
        #region constructors

        public TWorkPlaneHandler(object obj) : base(obj)
        {

        }
        #endregion

        #region public methods

        #region gets the current transformation plane

        public override Api.Model.ITransformationPlane GetCurrentTransformationPlane()
        {
            // Each call returns a new TTransformationPlane around the plane the host reports.
            return new TTransformationPlane(((TS.WorkPlaneHandler)this.obj).GetCurrentTransformationPlane());
        }

        #endregion

        #region sets the current transformation plane

        public override bool SetCurrentTransformationPlane(Api.Model.ITransformationPlane TransformationPlane)
        {
            // The plane's Obj must be a host TransformationPlane; the host's flag is returned.
            return ((TS.WorkPlaneHandler)this.obj).SetCurrentTransformationPlane((TS.TransformationPlane)TransformationPlane.Obj);
        }
        #endregion

        #endregion
    }
}
