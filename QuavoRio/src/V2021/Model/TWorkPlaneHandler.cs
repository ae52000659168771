/*
 * Wraps a Tekla WorkPlaneHandler supplied through the constructor. The current plane is read back
 * as a new TTransformationPlane, and a plane is set by handing Tekla the Obj of the argument.
 */
using System;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TWorkPlaneHandler : Api.Model.TWorkPlaneHandler
    {
        public TWorkPlaneHandler(object obj):base(obj)
        {
            
        }

        public override Api.Model.ITransformationPlane GetCurrentTransformationPlane()
        {
            return new TTransformationPlane(((global::Tekla.Structures.Model.WorkPlaneHandler)obj).GetCurrentTransformationPlane());
        }

        public override bool SetCurrentTransformationPlane(Api.Model.ITransformationPlane TransformationPlane)
        {
            // TransformationPlane must wrap a Tekla TransformationPlane, and a null argument
            // throws.
            return ((global::Tekla.Structures.Model.WorkPlaneHandler)obj).SetCurrentTransformationPlane((global::Tekla.Structures.Model.TransformationPlane)TransformationPlane.Obj);
        }
    }
}
