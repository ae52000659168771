using System;
using System.Collections;

namespace QuavoRio.Api.Model.UI
{
	/// <summary>
	/// Defines a helper class for presenting a clip plane collection. This can only be returned by calling method IView.GetClipPlanes.
	///
	/// This class does not implement any model-ui classes, but it inherits System.Collections.ICollection.
	/// pakkaa Tekla.Structures.Model.UI.ClipPlaneCollection
	/// </summary>
	[Serializable]
	public partial class TClipPlaneCollection : IClipPlaneCollection
	{
		protected object obj;

		/// <summary>
		/// Being protected, this keeps outside code from making a collection with no wrapped
		/// object, while derived types still can.
		/// </summary>
		protected TClipPlaneCollection()
		{
		}

		public TClipPlaneCollection(object obj)
		{
			// The reference is stored as given, with no type check or copy.
			this.obj = obj;
		}

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}
	}
}
