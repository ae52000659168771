using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model
{
	/// <summary>
	/// Defines methods for handling work planes.
	/// pakkaa Tekla.Structures.Model.WorkPlaneHandler
	/// </summary>
	[Serializable]
	public partial class TWorkPlaneHandler : IWorkPlaneHandler
	{
		protected object obj;

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}

		public TWorkPlaneHandler(object obj)
		{
			// The only constructor takes the wrapped object, so a handler cannot be made without
			// one, though null is still accepted.
			this.obj = obj;
		}
	}
}
