/*
 * Wraps a Tekla ModelObjectSelector. It wraps the selected-object results in
 * TModelObjectEnumerator and unwraps TModelObject lists before selecting.
 */
using System;
using System.Collections;
using QuavoRio.Api.Model;


namespace QuavoRio.V2020.Model.UI
{
	/// <summary>
	/// V2020 Specific representation of a ModelObjectSelector
	/// </summary>
	[Serializable]
	public class TModelObjectSelector : global::QuavoRio.Api.Model.UI.TModelObjectSelector
	{
		public TModelObjectSelector() : base()
		{
			this.obj = new global::Tekla.Structures.Model.UI.ModelObjectSelector();
		}

		public TModelObjectSelector(object obj) : base(obj)
		{
		}


		public override IModelObjectEnumerator GetSelectedObjects()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).GetSelectedObjects());
		}
		/// <summary>
		/// Select a collection of objects.
		/// </summary>
		/// <param name="ModelObjects"></param>
		/// <returns></returns>
		public override bool Select(ArrayList ModelObjects)
		{
			// Each element must be a TModelObject, and its Tekla ModelObject is collected so the
			// Tekla Select receives native objects. An empty list is passed on as an empty
			// ArrayList.
			ArrayList ar = new ArrayList();
			foreach(TModelObject o in ModelObjects)
				ar.Add((global::Tekla.Structures.Model.ModelObject)o.Obj);
			return ((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).Select(ar);
		}
	}
}
