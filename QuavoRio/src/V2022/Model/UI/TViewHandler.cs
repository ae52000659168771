/*
 * Forwards view queries and view display actions to the static Tekla ViewHandler members. Each
 * query result is wrapped in a TModelViewEnumerator. View arguments are unwrapped through their
 * Obj property.
 */
using System;

namespace QuavoRio.V2022.Model.UI
{
	using Api.Model.UI;
	using Tekla = global::Tekla;

	[Serializable]
	public class TViewHandler : QuavoRio.Api.Model.UI.TViewHandler
	{
		public TViewHandler()
			: base()
		{
			// None of the methods below read obj, so they behave the same whichever constructor
			// made the wrapper.
			this.obj = new Tekla.Structures.Model.UI.ViewHandler();
		}
		public TViewHandler(object obj)
			: base(obj)
		{
		}

		#region Public derived methods from QuavoRio.Api.Model.TViewHandler
		/// <summary>
		/// Retrieves all views in the user interface, including both permanent and temporary views.
		/// </summary>
		public override IModelViewEnumerator GetAllViews()
		{
			// A new TModelViewEnumerator wraps each enumerator Tekla returns, so repeated calls
			// give separate enumerators.
			Tekla.Structures.Model.UI.ModelViewEnumerator x = Tekla.Structures.Model.UI.ViewHandler.GetAllViews();
			return new TModelViewEnumerator(x);
		}

		public override IModelViewEnumerator GetPermanentViews(){
			// The permanent, selected, temporary and visible queries follow the same
			// wrap-and-return steps.
			Tekla.Structures.Model.UI.ModelViewEnumerator x = Tekla.Structures.Model.UI.ViewHandler.GetPermanentViews();
			return new TModelViewEnumerator(x);
		}

		public override IModelViewEnumerator GetSelectedViews(){
			Tekla.Structures.Model.UI.ModelViewEnumerator x = Tekla.Structures.Model.UI.ViewHandler.GetSelectedViews();
			return new TModelViewEnumerator(x);
		}

		public override IModelViewEnumerator GetTemporaryViews(){
			Tekla.Structures.Model.UI.ModelViewEnumerator x = Tekla.Structures.Model.UI.ViewHandler.GetTemporaryViews();
			return new TModelViewEnumerator(x);
		}

		public override IModelViewEnumerator GetVisibleViews(){
			Tekla.Structures.Model.UI.ModelViewEnumerator x = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
			return new TModelViewEnumerator(x);
		}

		public override bool HideView(IView V){
			// V.Obj must hold a Tekla View, and a null V throws. RedrawView and ShowView below
			// have the same requirement.
			return Tekla.Structures.Model.UI.ViewHandler.HideView((Tekla.Structures.Model.UI.View)V.Obj);
		}

		public override bool RedrawView(IView V){
			return Tekla.Structures.Model.UI.ViewHandler.RedrawView((Tekla.Structures.Model.UI.View)V.Obj);
		}

		public override bool SetRepresentation(string Representation){
			// The representation name is passed to Tekla unchecked.
			return Tekla.Structures.Model.UI.ViewHandler.SetRepresentation(Representation);
		}

		public override bool ShowView(IView V){
			return Tekla.Structures.Model.UI.ViewHandler.ShowView((Tekla.Structures.Model.UI.View)V.Obj);
		}
		#endregion Public derived methods from QuavoRio.Api.Model.TViewHandler
	}
}
