/*
 * Wraps a library Component held in the obj field from TBaseComponent and forwards each call to
 * it, casting obj back to Component each time. Wrapped arguments are unwrapped through their Obj
 * property, and library results are returned inside new wrapper objects, so callers only ever
 * handle Api interfaces.
 */
using System;

namespace QuavoRio.V2021.Model
{
	[Serializable]
	public class TComponent : TBaseComponent, Api.Model.IComponent
	{
		public TComponent() { obj = new global::Tekla.Structures.Model.Component(); }
		/// <summary>
		/// The input must wrap a library ComponentInput, because its Obj is cast directly and a
		/// wrapper around another type throws InvalidCastException.
		/// </summary>
		public TComponent(Api.Model.IComponentInput I) { obj = new global::Tekla.Structures.Model.Component((global::Tekla.Structures.Model.ComponentInput)I.Obj); }
		public TComponent(object obj) : base(obj) { }
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Component)obj).Delete();
		}
		/// <summary>
		/// Each call builds a new TAssembly wrapper, so two calls return distinct wrapper
		/// instances.
		/// </summary>
		public virtual Api.Model.IAssembly GetAssembly()
		{
			return new TAssembly(((global::Tekla.Structures.Model.Component)obj).GetAssembly());
		}
		public virtual Api.Model.IComponentInput GetComponentInput()
		{
			return new TComponentInput(((global::Tekla.Structures.Model.Component)obj).GetComponentInput());
		}
		public virtual Api.Model.IModelObjectEnumerator GetComponents()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Component)obj).GetComponents());
		}
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Component)obj).Insert();
		}
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.Component)obj).Modify();
		}
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Component)obj).Select();
		}
		public virtual bool SetComponentInput(Api.Model.IComponentInput I)
		{
			return ((global::Tekla.Structures.Model.Component)obj).SetComponentInput((global::Tekla.Structures.Model.ComponentInput)I.Obj);
		}
	}
}
