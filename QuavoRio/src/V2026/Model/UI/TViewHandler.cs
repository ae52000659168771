using System;
using QuavoRio.Api.Model.UI;
 
namespace QuavoRio.V2026.Model.UI
{
	/// <summary>
	/// Specifying operations that are used to read,
	/// modify and create views.
	/// </summary>
	[Serializable]
	public class TViewHandler : QuavoRio.Api.Model.UI.TViewHandler
	{
		/// <summary>
		/// Construct a new instance of ViewHandler
		/// </summary>
		public TViewHandler()
		{
			obj = new global::Tekla.Structures.Model.UI.ViewHandler();
		}
		public TViewHandler(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Gets currently active view.
		/// </summary>
		/// <returns>The active View</returns>
		public override IView GetActiveView()
		{
			// GetActiveView is static in the API, so this handler instance is ignored and the
			// result always reflects the current UI.
			return new TView(global::Tekla.Structures.Model.UI.ViewHandler.GetActiveView());
		}
		/// <summary>
		/// Gets list of all the views matching with the current control parameters except
		/// representations views.
		/// </summary>
		/// <returns>
		/// - ModelViewEnumerator containing the View objects.
		/// The objects returned can be iterated with
		/// foreach() in C#, or For...Each() in VB.NET.
		/// </returns>
		public override IModelViewEnumerator GetAllViews()
		{
			// The enumerators returned by these methods yield raw View objects; wrap them in TView
			// before passing them back to HideView, ShowView or RedrawView.
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetAllViews());
		}
		/// <summary>
		/// Gets list of permanent views.
		/// </summary>
		/// <returns>
		/// ModelViewEnumerator containing the View objects.
		/// The objects returned can be iterated with
		/// foreach() in C#, or For...Each() in VB.NET.
		/// </returns>
		public override IModelViewEnumerator GetPermanentViews()
		{
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetPermanentViews());
		}
		/// <summary>
		/// Gets list of "selected views".
		/// </summary>
		/// <returns>
		/// ModelViewEnumerator containing the View objects.
		/// The objects returned can be iterated with
		/// foreach() in C#, or For...Each() in VB.NET.
		/// </returns>
		public override IModelViewEnumerator GetSelectedViews()
		{
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetSelectedViews());
		}
		/// <summary>
		/// Gets list of temporary views.
		/// </summary>
		/// <returns>
		/// ModelViewEnumerator containing the View objects.
		/// The objects returned can be iterated with
		/// foreach() in C#, or For...Each() in VB.NET.
		/// </returns>
		public override IModelViewEnumerator GetTemporaryViews()
		{
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetTemporaryViews());
		}
		/// <summary>
		/// Gets list of visible views.
		/// </summary>
		/// <returns>
		/// ModelViewEnumerator containing the View objects.
		/// The objects returned can be iterated with
		/// foreach() in C#, or For...Each() in VB.NET.
		/// </returns>
		public override IModelViewEnumerator GetVisibleViews()
		{
			return new TModelViewEnumerator(global::Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews());
		}
		/// <summary>
		/// Hides visible view.
		/// </summary>
		/// <param name="V">View to hide.</param>
		/// <returns>True if operation was succefull, otherwise false.</returns>
		public override bool HideView(IView V)
		{
			// V must wrap a Tekla View; passing null throws NullReferenceException.
			return global::Tekla.Structures.Model.UI.ViewHandler.HideView((global::Tekla.Structures.Model.UI.View)V.Obj);
		}
		/// <summary>
		/// Redraw given View
		/// </summary>
		/// <param name="V">View to redraw.</param>
		/// <returns>True if View was redrawn, otherwise false.</returns>
		public override bool RedrawView(IView V)
		{
			return global::Tekla.Structures.Model.UI.ViewHandler.RedrawView((global::Tekla.Structures.Model.UI.View)V.Obj);
		}
		/// <summary>
		/// Set current representation.
		/// </summary>
		/// <param name="Representation">The name of representation to set used
		/// as current.</param>
		/// <returns>True if current representation was set, otherwise false.</returns>
		public override bool SetRepresentation(string Representation)
		{
			// The representation is found by name; an unknown name makes the API return false, and
			// nothing is thrown here.
			return global::Tekla.Structures.Model.UI.ViewHandler.SetRepresentation(Representation);
		}
		/// <summary>
		/// Shows view.
		/// </summary>
		/// <param name="V">View to show.</param>
		/// <returns>True if operation was succefull, otherwise false.</returns>
		public override bool ShowView(IView V)
		{
			return global::Tekla.Structures.Model.UI.ViewHandler.ShowView((global::Tekla.Structures.Model.UI.View)V.Obj);
		}
	}
}
