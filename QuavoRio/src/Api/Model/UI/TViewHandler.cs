using System;

namespace QuavoRio.Api.Model.UI
{
	/// <summary>
	/// Defines methods to manipulate 3D views.
	/// pakkaa Tekla.Structures.Model.UI.ViewHandler
	/// </summary>
	[Serializable]
	public partial class TViewHandler : IViewHandler
	{
		/// <summary>
		/// Default implementation of IViewHandler
		/// </summary>
		public TViewHandler()
		{
			// The field is declared below the constructors, but it is still default-initialised
			// before either constructor runs.
			this.obj = null;
		}

		public TViewHandler(object obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// The field is shared by both constructors and is the only state this type holds.
		/// </summary>
		protected object obj;

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}
	}
}
