using System;

namespace QuavoRio.V2022.Model.UI
{
	using Api.Model.UI;
	using Tekla = global::Tekla;

	/// <summary>
	/// A class for selecting and un-selecting model objects.
	/// </summary>
	[Serializable]
	public class TModelObjectSelector : QuavoRio.Api.Model.UI.TModelObjectSelector
	{
		public TModelObjectSelector()
			: base()
		{
			// The selector acts on the live selection of the running model.
			this.obj = new Tekla.Structures.Model.UI.ModelObjectSelector();
		}
		public TModelObjectSelector(object obj)
			: base(obj)
		{
		}

		#region Public derived methods from QuavoRio.Api.Model.TModelObjectSelector
		/// <summary>
		/// Gets the selected objects in a model.
		/// </summary>
		/// <returns>IenumerableModelObject</returns>
		public override QuavoRio.Api.Model.IModelObjectEnumerator GetSelectedObjects()
		{
			Tekla.Structures.Model.UI.ModelObjectSelector x = (Tekla.Structures.Model.UI.ModelObjectSelector)obj;
			// The enumerator is wrapped, not copied, so it reflects the model at iteration time.
			return new TModelObjectEnumerator(x.GetSelectedObjects());
		}

		/// <summary>
		/// Selects an ArrayList of objects in the model.
		/// </summary>
		/// <param name="ModelObjects">ArrayList</param>
		/// <returns>Boolean</returns>
		public override bool Select(System.Collections.ArrayList ModelObjects)
		{
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			// Each entry must be a TModelObject; another type throws before anything is selected.
			foreach (TModelObject mo in ModelObjects)
			{
				al.Add((Tekla.Structures.Model.ModelObject)mo.Obj);
			}
			Tekla.Structures.Model.UI.ModelObjectSelector x = (Tekla.Structures.Model.UI.ModelObjectSelector)obj;
			return x.Select(al);
		}

		#endregion Public derived methods from QuavoRio.Api.Model.TModelObjectSelector
	}
}
