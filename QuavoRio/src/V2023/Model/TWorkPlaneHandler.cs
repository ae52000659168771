using System;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;
using Tekla.Structures;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Wraps the work plane handler of a live model; it can only be built around an existing
	/// handler.
	/// </summary>
	[Serializable]
	public class TWorkPlaneHandler:Api.Model.TWorkPlaneHandler
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance that wraps an existing work plane handler object.
		/// </summary>
		/// <param name="obj"> The wrapped work plane handler object</param>
		public TWorkPlaneHandler (object obj) : base(obj)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets the current work plane transformation plane settings.
		/// </summary>
		/// <returns>current transformation</returns>
		public override ITransformationPlane GetCurrentTransformationPlane()
		{
			// Returns a new wrapper on every call, around whatever plane Tekla reports as current
			// at that moment.
			return new TTransformationPlane (((WorkPlaneHandler)obj).GetCurrentTransformationPlane ());
		}

		/// <summary>
		/// Sets new transformation plane settings for the work plane. The new set changes are stored so that you can get back
		/// to the original setting by using the GetCurrentTransformationPlane method.
		/// </summary>
		/// <param name="TransformationPlane">The new transformation plane for Plane</param>
		/// <returns>True if the transformation plane is successfully changed.</returns>
		public override bool SetCurrentTransformationPlane(ITransformationPlane TransformationPlane)
		{
			// The argument must wrap a Tekla TransformationPlane.
			return ((WorkPlaneHandler)obj).SetCurrentTransformationPlane ((global::Tekla.Structures.Model.TransformationPlane)TransformationPlane.Obj);
		}
		#endregion
	}
}
