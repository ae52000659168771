using System;
using System.Collections;

namespace QuavoRio.Api.Model.UI
{
	/// <summary>
	///	With IViewHandler.GetAllViews you can get a list of all of the defined 3D views.
	/// You can step through this list using the System.Collections.IEnumerator class.
	/// IModelViewEnumerator is an enumerator for Tekla Structures.Model.UI.IView.
	/// pakkaa Tekla.Structures.Model.UI.ModelViewEnumerator
	/// </summary>
	[Serializable]
	public partial class TModelViewEnumerator : IModelViewEnumerator
	{
		protected object obj;

		public TModelViewEnumerator(object obj)
		{
			// The only constructor requires the wrapped enumerator, and the enumeration position
			// belongs to that object.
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
