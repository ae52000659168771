/*
 * Wraps a Tekla Component, exposing its input, its assembly and its child components through API
 * wrappers and forwarding the model operations. A component is made empty, from an IComponentInput
 * whose Obj is a Tekla ComponentInput, or around an existing Tekla object. Inputs are unwrapped
 * through Obj on the way in, and results come back in new TAssembly, TComponentInput or
 * TModelObjectEnumerator wrappers.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TComponent : TBaseComponent, IComponent
	{
		#region Implements IComponent

		public virtual IAssembly GetAssembly()
		{
			return new TAssembly(((global::Tekla.Structures.Model.Component)obj).GetAssembly());
		}

		public virtual IComponentInput GetComponentInput()
		{
			return new TComponentInput(((global::Tekla.Structures.Model.Component)obj).GetComponentInput());
		}

		public virtual Api.Model.IModelObjectEnumerator GetComponents()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Component)obj).GetComponents());
		}
        #endregion

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Component)obj).Delete();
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

        public virtual bool SetComponentInput(IComponentInput I)
		{
			// The argument must wrap a Tekla ComponentInput: any other wrapped type fails the cast
			// with InvalidCastException, and a null argument fails at I.Obj.
			return ((global::Tekla.Structures.Model.Component)obj).SetComponentInput((global::Tekla.Structures.Model.ComponentInput)I.Obj);
		}


		public TComponent() { obj = new global::Tekla.Structures.Model.Component(); }

		public TComponent(IComponentInput I) { obj = new global::Tekla.Structures.Model.Component((global::Tekla.Structures.Model.ComponentInput)I.Obj); }

		public TComponent(object obj) : base(obj){ }
	}
}
