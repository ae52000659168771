using System;
using Tekla.Structures.Model.UI;
using QuavoRio.Api;
using QuavoRio.Api.Model.UI;

namespace QuavoRio.V2023.Model.UI
{
	/// <summary>
	/// The methods call static ViewHandler members, so the wrapped instance is never used by them.
	/// </summary>
	[Serializable]
	public class TViewHandler : Api.Model.UI.TViewHandler
	{
		#region Constructor
		public TViewHandler() : base()
		{
			obj = new ViewHandler();
		}

		/// <summary>
		/// Initializes a new instance that wraps an existing view handler object.
		/// </summary>
		/// <param name="obj">The wrapped view handler object</param>
		public TViewHandler(object obj) : base(obj)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Use the GetAllViews method to list all of the created views in the application, both permanent
		/// and temporary views would be listed.
		/// </summary>
		/// <returns>A ModelViewEnumerator containing the views.</returns>
		public override IModelViewEnumerator GetAllViews()
		{
			// Lists both permanent and temporary views, each as a raw Tekla View.
			return new TModelViewEnumerator(ViewHandler.GetAllViews());
		}

		/// <summary>
		/// Use the GetPermanentViews method to enumerate all of the permanent views.
		/// </summary>
		/// <returns>A ModelViewEnumerator containing the permanent views.</returns>
		public override IModelViewEnumerator GetPermanentViews()
		{
			return new TModelViewEnumerator(ViewHandler.GetPermanentViews());
		}
		
		/// <summary>
		/// Use the GetSelectedViews method to enumerate all of the views currently selected from the Views tree.
		/// </summary>
		/// <returns>Returns a ModelViewEnumerator containing the views.</returns>
		public override IModelViewEnumerator GetSelectedViews()
		{
			return new TModelViewEnumerator(ViewHandler.GetSelectedViews());
		}
		
		/// <summary>
		/// Use the GetTemporaryViews method to enumerate into the TemporaryViews list.
		/// </summary>
		/// <returns>A ModelViewEnumerator containing the temporary views.</returns>
		public override IModelViewEnumerator GetTemporaryViews()
		{
			return new TModelViewEnumerator(ViewHandler.GetTemporaryViews());
		}
		
		/// <summary>
		/// Use the GetVisibleViews method to enumerate to the VisibleViews list.
		/// </summary>
		/// <returns>A ModelViewEnumerator containing the visible views.</returns>
		public override IModelViewEnumerator GetVisibleViews()
		{
			return new TModelViewEnumerator(ViewHandler.GetVisibleViews());
		}

		/// <summary>
		/// The HideView method removes the specified view in the graphical 3D view pane.
		/// </summary>
		/// <param name="V">View to hide.</param>
		/// <returns>True if operation is successful.</returns>
		public override bool HideView(IView V)
		{
			// V must wrap a Tekla View; null or another type makes the cast or the Obj access
			// throw.
			return ViewHandler.HideView((global::Tekla.Structures.Model.UI.View)V.Obj);
		}

		/// <summary>
		/// The RedrawView method redraws the specified view.
		/// </summary>
		/// <param name="V">View to redraw.</param>
		/// <returns>True if redraw was successful.</returns>
		public override bool RedrawView(IView V)
		{
			return ViewHandler.RedrawView((global::Tekla.Structures.Model.UI.View)V.Obj);
		}

		/// <summary>
		/// Sets View Representation.
		/// </summary>
		/// <param name="Representation">Representation Details.</param>
		public override bool SetRepresentation(string Representation)
		{
			// The string is passed through unchecked.
			return ViewHandler.SetRepresentation(Representation);
		}

		/// <summary>
		/// The ShowView method displays the specified view in the 3D view pane.
		/// </summary>
		/// <param name="V">View to show.</param>
		/// <returns>True if operation is successful.</returns>
		public override bool ShowView(IView V)
		{
			return ViewHandler.ShowView ((global::Tekla.Structures.Model.UI.View)V.Obj);
		}
		#endregion
	}
}
