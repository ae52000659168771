using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Model.UI;
using QuavoRio.Api.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model;
using Tekla.Structures;


namespace QuavoRio.V2023.Model.UI
{
	/// <summary>
	/// Adapter over the Tekla selector for objects in the model UI.
	/// </summary>
	[Serializable]
	public class TModelObjectSelector : Api.Model.UI.TModelObjectSelector
	{
		#region Constructor
		/// <summary>
		/// Constructor of ModelObjectSelector to initialize a new instance of the ModelObjectSelector class.
		/// </summary>
		public TModelObjectSelector () : base()
		{
			obj = new global::Tekla.Structures.Model.UI.ModelObjectSelector();
		}

		/// <summary>
		/// Initializes a new instance that wraps an existing model object selector.
		/// </summary>
		/// <param name="obj"> The wrapped model object selector</param>
		public TModelObjectSelector (object obj) : base(obj)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The GetSelectedObjects method gets a collection of selected ModelObjects from the model.
		/// </summary>
		/// <returns>ModelObjectEnumerator</returns>
		public override IModelObjectEnumerator GetSelectedObjects ()
		{
			// The result wraps the Tekla enumerator as it stands at the time of the call.
			return new TModelObjectEnumerator( ((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).GetSelectedObjects() );
		}

		/// <summary>
		/// The Select method selects the ModelObjects in the parameter.
		/// Using this method will deselect the objects previously selected.
		/// </summary>
		/// <param name="ModelObjects">ArrayList object containing model objects.</param>
		/// <returns>true if successful, false if not successful.
		/// This method returns FALSE even if the selection is successful but
		/// the selection dialog box has not been closed by pressing OK.</returns>
		public override bool Select (ArrayList ModelObjects)
		{
			ArrayList  obs= new ArrayList();
			// Each element must be a TModelObject, or the cast throws before any selection is
			// made.
			foreach(TModelObject ob in ModelObjects)
			   obs.Add((ModelObject)ob.Obj);
			// This replaces the current selection instead of adding to it, and an empty list
			// clears the selection.
			return ((global::Tekla.Structures.Model.UI.ModelObjectSelector)obj).Select(obs);
		}
		#endregion
	}
}
