using System;
using QuavoRio.Api.Model;
 
namespace QuavoRio.V2026.Model
{
	/// <summary>
	/// The work plane handler documentation.
	/// Class for handling with Work Plane Handling operations.
	/// </summary>
	[Serializable]
	public class TWorkPlaneHandler : QuavoRio.Api.Model.TWorkPlaneHandler
	{
		public TWorkPlaneHandler(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Gets the work plane that is currently in use. This is the active work plane in
		/// the current view.
		/// </summary>
		/// <returns>The active transformation plane.</returns>
		public override ITransformationPlane GetCurrentTransformationPlane()
		{
			// Each call reads the current plane and wraps it anew; keep the result only as a
			// snapshot, because a later SetCurrentTransformationPlane does not update it.
			return new TTransformationPlane(
				((global::Tekla.Structures.Model.WorkPlaneHandler)obj).GetCurrentTransformationPlane());
		}
		/// <summary>
		/// Sets the work plane which is currently in use. This is the active work plane in
		/// the current view. The set work plane will define the coordinate system given 
		/// to the user through the user interface. If a component is inserted then the insertion
		/// plane follows the current work plane only if the neutral plane is used instead of user 
		/// defined. The modifications by the dimensions will anyway follow the (mother) object 
		/// working planes. If the user defined neutral plane is used then the insertion plane is used 
		/// independent of the mother part and can be set with a component dialog Compare --> "Insertion 
		/// plane is used" if the advanced option XS_USE_USER_DEFINED_COMPONENT_WORK_PLANE is set to 
		/// TRUE. That is actually a switch that the modifications by dimensions will follow the user 
		/// defined neutral plane if given otherwise the object work plane defines the plane.
		/// </summary>
		/// <param name="TransformationPlane">The transformation plane to be set as the active plane.</param>
		/// <returns>Returns True if successful.</returns>
		public override bool SetCurrentTransformationPlane(ITransformationPlane TransformationPlane)
		{
			// The plane is dereferenced without a check, and its Obj must be a Tekla
			// TransformationPlane.
			return ((global::Tekla.Structures.Model.WorkPlaneHandler)obj).
				SetCurrentTransformationPlane(
				(global::Tekla.Structures.Model.TransformationPlane)TransformationPlane.Obj);
		}
	}
}
