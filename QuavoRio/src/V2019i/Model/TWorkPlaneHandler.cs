/*
 * Wraps a host Tekla.Structures WorkPlaneHandler to read and set the current transformation plane,
 * converting between host planes and TTransformationPlane wrappers.
 */
namespace QuavoRio.V2019i.Model
{
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TWorkPlaneHandler : QuavoRio.Api.Model.TWorkPlaneHandler
    {
        public TWorkPlaneHandler(object obj) : base(obj)
        {
        }

        public override ITransformationPlane GetCurrentTransformationPlane()
        {
            // Each call wraps the host's current plane in a new TTransformationPlane.
            return new TTransformationPlane(((global::Tekla.Structures.Model.WorkPlaneHandler) this.obj).GetCurrentTransformationPlane());
        }

        public override bool SetCurrentTransformationPlane(ITransformationPlane TransformationPlane)
        {
            // The argument's Obj must be a host TransformationPlane; the host's success flag is
            // returned.
            return ((global::Tekla.Structures.Model.WorkPlaneHandler) this.obj).SetCurrentTransformationPlane((global::Tekla.Structures.Model.TransformationPlane) TransformationPlane.Obj);
        }
    }
}
