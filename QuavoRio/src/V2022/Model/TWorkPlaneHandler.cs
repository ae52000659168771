/*
 * Wraps a Tekla WorkPlaneHandler so callers can read and replace the current transformation plane
 * through QuavoRio types.
 */
using System;

namespace QuavoRio.V2022.Model
{
    using Api.Model;
	using Api.Model.UI;
	using Tekla = global::Tekla;

    [Serializable]
    public class TWorkPlaneHandler : QuavoRio.Api.Model.TWorkPlaneHandler
    {
        public TWorkPlaneHandler(object obj)
			: base (obj)
        { }

		#region Public derived methods from QuavoRio.Api.Model.TWorkPlaneHandler

		public override ITransformationPlane GetCurrentTransformationPlane()
        {
            // Each call builds a new TTransformationPlane around the plane Tekla returns.
            return new TTransformationPlane(((Tekla.Structures.Model.WorkPlaneHandler)obj).GetCurrentTransformationPlane());
        }

        public override bool SetCurrentTransformationPlane(ITransformationPlane TransformationPlane)
        {
            // The argument's Obj must hold a Tekla TransformationPlane, or the cast throws.
            return ((Tekla.Structures.Model.WorkPlaneHandler)obj).SetCurrentTransformationPlane((Tekla.Structures.Model.TransformationPlane)TransformationPlane.Obj);
        }
		#endregion Public derived methods from QuavoRio.Api.Model.TWorkPlaneHandler
	}
}
