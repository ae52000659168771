using System;
using System.Linq;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	/// <summary>
	/// V2020 Specific representation of a WorkPlaneHandler.
	/// </summary>
	[Serializable]
	public class TWorkPlaneHandler : global::QuavoRio.Api.Model.TWorkPlaneHandler
	{
		/// <summary>
		/// Gets an instance of a V2020 Specific WorkPlaneHandler object from an object
		/// </summary>
		/// <param name="obj"></param>
		public TWorkPlaneHandler(object obj)
			: base(obj)
		{
		}


		/// <summary>
		/// The returned plane wraps what the handler reports at the time of the call.
		/// </summary>
		public override ITransformationPlane GetCurrentTransformationPlane()
		{
            return new TTransformationPlane(
                ((global::Tekla.Structures.Model.WorkPlaneHandler)obj).GetCurrentTransformationPlane());
		}

		public override bool SetCurrentTransformationPlane(ITransformationPlane TransformationPlane)
		{
            // TransformationPlane.Obj must be a Tekla TransformationPlane or the cast throws.
            return ((global::Tekla.Structures.Model.WorkPlaneHandler)obj).SetCurrentTransformationPlane(
                (global::Tekla.Structures.Model.TransformationPlane)TransformationPlane.Obj);
		}
	}
}
