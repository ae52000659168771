using System;
using QuavoRio.Api.Model.UI;


namespace QuavoRio.V2020.Model.UI
{
	/// <summary>
	/// V2020 Specific representation of a ViewHandler
	/// </summary>
	[Serializable]
	public class TViewHandler : global::QuavoRio.Api.Model.UI.TViewHandler
	{
		/// <summary>
		/// The handler's methods all call static Tekla members, so the wrapped instance is never
		/// used by them.
		/// </summary>
		public TViewHandler() : base()
		{
			this.obj = new global::Tekla.Structures.Model.UI.ViewHandler();
		}

		public TViewHandler(object obj) : base(obj)
		{
		}


		public override IModelViewEnumerator GetAllViews()
		{
			// Each call builds a new enumerator over the views that exist at that moment.
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetAllViews());
		}
		/// <summary>
		/// Gives a collection of all views that have been made in the current model
		/// </summary>
		/// <returns>ModelViewEnumerator with PermanentViews</returns>
		public override IModelViewEnumerator GetPermanentViews()
		{
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetPermanentViews());
		}

		public override IModelViewEnumerator GetSelectedViews()
		{
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetSelectedViews());
		}
		/// <summary>
		/// Gets the temporary views in the current model. 
		/// Returns a enumerator of views in case there are more than one temporary views.
		/// </summary>
		/// <returns></returns>
		public override IModelViewEnumerator GetTemporaryViews()
		{
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetTemporaryViews());
		}
		/// <summary>
		/// Gets all the visible views in the current model
		/// </summary>
		/// <returns></returns>
		public override IModelViewEnumerator GetVisibleViews()
		{
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews());
		}
		/// <summary>
		/// Hides the specified view.
		/// </summary>
		/// <param name="V"></param>
		/// <returns></returns>
		public override bool HideView(IView V)
		{
			// V.Obj must wrap a Tekla View; a null V throws before the call.
			return global::Tekla.Structures.Model.UI.ViewHandler.HideView((global::Tekla.Structures.Model.UI.View)V.Obj);
		}

		public override bool RedrawView(IView V)
		{
			return global::Tekla.Structures.Model.UI.ViewHandler.RedrawView((global::Tekla.Structures.Model.UI.View)V.Obj);
		}

		public override bool SetRepresentation(string Representation)
		{
			// The representation name is passed through unchanged.
			return global::Tekla.Structures.Model.UI.ViewHandler.SetRepresentation(Representation);
		}

		public override bool ShowView(IView V)
		{
			return global::Tekla.Structures.Model.UI.ViewHandler.ShowView((global::Tekla.Structures.Model.UI.View)V.Obj);
		}
	}
}
