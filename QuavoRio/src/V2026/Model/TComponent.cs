/*
 * Wraps a Tekla Component and forwards its calls through obj without null checks. Results from
 * Tekla come back inside new wrappers (TAssembly, TComponentInput, TModelObjectEnumerator), and
 * inputs given as wrappers are unwrapped through their Obj.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access Tekla properties related to Component.
    /// </summary>
    [Serializable]
    public class TComponent : TBaseComponent, IComponent
    {
        public TComponent()
        {
            obj = new global::Tekla.Structures.Model.Component();
        }

        public TComponent(IComponentInput I)
        {
            obj = new global::Tekla.Structures.Model.Component((global::Tekla.Structures.Model.ComponentInput)I.Obj);
        }

        public TComponent(Object obj) : base(obj) { }

        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Component)obj).Delete();
        }

        /// <summary>
        /// A new TAssembly is built even when Tekla returns null, so callers get a wrapper rather
        /// than null.
        /// </summary>
        public virtual IAssembly GetAssembly()
        {
            return new TAssembly(((global::Tekla.Structures.Model.Component)obj).GetAssembly());
        }

        /// <summary>
        /// Each call wraps the Tekla input afresh, so two calls give different wrapper objects.
        /// </summary>
        public virtual IComponentInput GetComponentInput()
        {
            return new TComponentInput(((global::Tekla.Structures.Model.Component)obj).GetComponentInput());
        }

        public virtual IModelObjectEnumerator GetComponents()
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

        public virtual bool SetComponentInput(IComponentInput I)
        {
            return ((global::Tekla.Structures.Model.Component)obj).SetComponentInput((global::Tekla.Structures.Model.ComponentInput)I.Obj);
        }
    }
}
