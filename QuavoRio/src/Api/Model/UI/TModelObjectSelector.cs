using System;
using System.Collections;

namespace QuavoRio.Api.Model.UI
{
	/// <summary>
	/// Defines a helper class for modifying Tekla Structures object selection.
	/// This class does not implement any model-ui classes, but it inherits System.Collections.ICollection
	///
	/// pakkaa Tekla.Structures.Model.UI.ModelObjectSelector
	///
	/// </summary>
	[Serializable]
	public partial class TModelObjectSelector : IModelObjectSelector
	{
		protected object obj;

		/// <summary>
		/// Defailt implementation of IModelObjectSelector
		/// </summary>
		public TModelObjectSelector()
		{
			// With a null wrapped object, Obj returns null until the instance is rebuilt through
			// the object constructor.
			this.obj = null;
		}

		public TModelObjectSelector(object obj)
		{
			// The reference is stored as given. The selection state stays in the wrapped object.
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
