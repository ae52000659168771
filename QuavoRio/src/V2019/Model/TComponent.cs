/*
 * Holds a Tekla Structures Component in obj and forwards every method to it, casting obj on each
 * call. It derives from this version's TBaseComponent and implements IComponent. Tekla results
 * come back wrapped in new TAssembly, TComponentInput or TModelObjectEnumerator instances, and
 * IComponentInput arguments are unwrapped through their Obj.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures;
using Tekla.Structures.Model;

namespace QuavoRio.V2019.Model
{
    [System.SerializableAttribute()]
    public class TComponent : QuavoRio.V2019.Model.TBaseComponent, QuavoRio.Api.Model.IComponent
    {
        public TComponent()
        {
            this.obj = new global::Tekla.Structures.Model.Component();
        }
        public TComponent(IComponentInput I)
        {
            this.obj = new global::Tekla.Structures.Model.Component((global::Tekla.Structures.Model.ComponentInput)I.Obj);
        }
        public TComponent(object obj) : base(obj)
        {
        }
        /// <summary>
        /// None of these forwarding methods checks obj, so they need a backing Component; a null
        /// obj throws NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Component)obj).Delete();
        }

        public virtual IAssembly GetAssembly()
        {
            // Each call builds a new wrapper, so two calls return different IAssembly instances.
            return new TAssembly(((global::Tekla.Structures.Model.Component)obj).GetAssembly());
        }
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
