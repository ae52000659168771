/*
 * Wraps a Tekla Component. Construction can start empty or from a component input, and the getters
 * wrap each Tekla result in the matching V2023 wrapper (assembly, input, enumerator). The methods
 * do no null checks, so the held obj must be set before any call.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	using Geometry3d = global::Tekla.Structures.Geometry3d;
	using Model = global::Tekla.Structures.Model;
	using Catalogs = global::Tekla.Structures.Catalogs;

	[Serializable]
	public class TComponent : TBaseComponent,IComponent {
		
		public TComponent (){
            this.obj = new Model.Component();
		}
		
		/// <summary>
		/// The input's Obj must be a Tekla Model.ComponentInput, which is unwrapped and passed to
		/// the Tekla constructor.
		/// </summary>
		public TComponent (IComponentInput I){
            this.obj = new Model.Component((Model.ComponentInput)I.Obj);
		}

		public TComponent(object obj) : base(obj){
		}
		
		public override bool Delete(){
            return ((Model.Component)this.obj).Delete();
		}
		public virtual IAssembly GetAssembly(){
            return new QuavoRio.V2023.Model.TAssembly(((Model.Component)this.obj).GetAssembly());
		}
		/// <summary>
		/// A new TComponentInput is returned around the Tekla input on each call; changes to it
		/// reach the component only through SetComponentInput.
		/// </summary>
		public virtual IComponentInput GetComponentInput(){
            return new TComponentInput(((Model.Component)this.obj).GetComponentInput());
		}
		public virtual IModelObjectEnumerator GetComponents(){
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((Model.Component)this.obj).GetComponents());
		}
		public override bool Insert(){
            return ((Model.Component)this.obj).Insert();
		}
		public override bool Modify(){
            return ((Model.Component)this.obj).Modify();
		}
		public override bool Select(){
            return ((Model.Component)this.obj).Select();
		}
		public virtual bool SetComponentInput(IComponentInput I){
            return ((Model.Component)this.obj).SetComponentInput((Model.ComponentInput)I.Obj);
		}
		
	}
}
