using System.Collections;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.UI;
using System;

namespace QuavoRio.V2026.Model.UI
{
	/// <summary>
	/// UI handling / selection of model objects.
	/// </summary>
	[Serializable]
	public class TModelObjectSelector : QuavoRio.Api.Model.UI.TModelObjectSelector
	{
		/// <summary>
		/// Construct a new instance of ModelObjectSelector
		/// </summary>
		public TModelObjectSelector()
		{
			obj = new global::Tekla.Structures.Model.UI.ModelObjectSelector();
		}
		/// <summary>
		/// Constructs a new instance of this wrapper with defined object
		/// representing the Tekla open API instance of this object.
		/// </summary>
		/// <param name="obj">Tekla Structures API instance of this object.</param>
		public TModelObjectSelector(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Returns a list of the currently selected items on the
		/// Tekla Structures model. 
		/// </summary>
		/// <returns>List of the currently selected items on the
		/// Tekla Structures model.</returns>
		public override IModelObjectEnumerator GetSelectedObjects()
		{
			// Each call reads the current UI selection, so an earlier enumerator does not reflect
			// later selection changes.
			return new TModelObjectEnumerator(
				((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).GetSelectedObjects());
		}
		/// <summary>
		/// Selects the specified model objects so that they become the
		/// currently selected items on the Tekla Structures user interface. 
		/// </summary>
		/// <param name="ModelObjects">The list of model objects to select.
		/// The list should consist of items derived from class ModelObject.</param>
		/// <returns>If successful, returns true; otherwise returns false.</returns>
		public override bool Select(ArrayList ModelObjects)
		{
			// Passing an empty list clears the current selection; any element that is not a
			// TModelObject makes the cast throw before Select runs.
			ArrayList alllist = new ArrayList();
			foreach (TModelObject item in ModelObjects)
			{
				alllist.Add((global::Tekla.Structures.Model.ModelObject)item.Obj);
			}
			return ((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).Select(alllist);
		}
	}
}
