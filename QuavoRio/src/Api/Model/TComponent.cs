/*
 * Abstract component wrapper over TBaseComponent: through IComponent types, subclasses reach the
 * component's assembly, its input and its child components, and can replace its input.
 */
using QuavoRio.Api.Model;

namespace QuavoRio.Api.Model
{
    [System.SerializableAttribute()]
    public abstract partial class TComponent : TBaseComponent, IComponent
    {
        public TComponent() { }
        public TComponent(object obj) : base(obj) { }
        public abstract IAssembly GetAssembly();
        public abstract IComponentInput GetComponentInput();
        public abstract IModelObjectEnumerator GetComponents();
        public abstract bool SetComponentInput(IComponentInput I);
    }
}
