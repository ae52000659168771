/*
 * Wraps a Tekla Component, forwarding model operations to it and wrapping the objects it returns
 * in new QuavoRio wrappers. Input crosses in both directions. The constructor and
 * SetComponentInput unwrap an IComponentInput to its Tekla ComponentInput, while GetComponentInput
 * wraps the Tekla input in a fresh TComponentInput.
 */
using global::QuavoRio.Api.Model;
using global::Tekla.Structures.Model;
using global::Tekla.Structures.Model.UI;
using Newtonsoft.Json;
using QuavoRio.V2025.Model;
using System;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TComponent : TBaseComponent, IComponent
	{
		public TComponent() { obj = new global::Tekla.Structures.Model.Component(); }
		public TComponent(IComponentInput I) { obj = new global::Tekla.Structures.Model.Component((global::Tekla.Structures.Model.ComponentInput)I.Obj); }
		public TComponent(object obj) : base(obj) { }
		public override bool Delete() =>
			((ModelObject)(global::Tekla.Structures.Model.Component)obj).Delete();
		/// <summary>
		/// Each getter here builds a new wrapper per call, so results of separate calls are never
		/// the same instance.
		/// </summary>
		public virtual IAssembly GetAssembly() =>
			new TAssembly(((global::Tekla.Structures.Model.Component)obj).GetAssembly());
		public virtual IComponentInput GetComponentInput() =>
			new TComponentInput(((global::Tekla.Structures.Model.Component)obj).GetComponentInput());
		public virtual IModelObjectEnumerator GetComponents() =>
			new TModelObjectEnumerator(((global::Tekla.Structures.Model.Component)obj).GetComponents());
		public override bool Insert() =>
			((ModelObject)(global::Tekla.Structures.Model.Component)obj).Insert();
		public override bool Modify() =>
			((ModelObject)(global::Tekla.Structures.Model.Component)obj).Modify();
		public override bool Select() =>
			((ModelObject)(global::Tekla.Structures.Model.Component)obj).Select();
		public virtual bool SetComponentInput(IComponentInput I) =>
			((global::Tekla.Structures.Model.Component)obj).SetComponentInput((global::Tekla.Structures.Model.ComponentInput)I.Obj);
	}
}
