/*
 * Adapts a native Tekla WorkPlaneHandler: it wraps the current transformation plane on the way out
 * and unwraps a given plane on the way in.
 */
namespace QuavoRio.V2019.Model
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
            // Wraps the native plane in this namespace's TTransformationPlane, with a new wrapper
            // on each call.
            return new TTransformationPlane(((global::Tekla.Structures.Model.WorkPlaneHandler)base.obj).GetCurrentTransformationPlane());
        }

        public override bool SetCurrentTransformationPlane(ITransformationPlane TransformationPlane)
        {
            // TransformationPlane must be non-null and wrap a native TransformationPlane; the
            // native bool is returned unchanged.
            return ((global::Tekla.Structures.Model.WorkPlaneHandler)base.obj).SetCurrentTransformationPlane((global::Tekla.Structures.Model.TransformationPlane)TransformationPlane.Obj);
        }
    }
}
