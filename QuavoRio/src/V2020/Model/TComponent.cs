/*
 * Wraps a Tekla Component behind the API IComponent interface. Insert, Modify, Select and Delete
 * each go straight to the wrapped component and return its result. Arguments arrive as API
 * wrappers and are unwrapped through their Obj before Tekla sees them. Tekla results go back out
 * wrapped in new TAssembly, TComponentInput and TModelObjectEnumerator instances.
 */
using System;
using System.Linq;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TComponent : TBaseComponent, Api.Model.IComponent
    {
        public TComponent()
        {
            obj = new global::Tekla.Structures.Model.Component();
        }

        public TComponent(Api.Model.IComponentInput I)
        {
            // I.Obj must hold a Tekla ComponentInput, otherwise the cast throws before any
            // component is built.
            obj = new global::Tekla.Structures.Model.Component((global::Tekla.Structures.Model.ComponentInput)I.Obj);
        }

        public TComponent(object obj) : base(obj) { }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Component)obj).Delete();
        }

        /// <summary>
        /// Each call builds a new wrapper, so two calls return distinct objects even for the same
        /// assembly.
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
