namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Used to create custom components for adding parts and fittings using component input, assemble to make assembly with main part, getting the components of the model. 
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IComponent : IBaseComponent, ITekla
    {
        /// <summary>
        /// GetAssembly returns the assembly that contains the component.
        /// </summary>
        IAssembly GetAssembly();
        IComponentInput GetComponentInput();
        IModelObjectEnumerator GetComponents();
        /// <summary>
        /// SetComponentInput replaces the input.
        /// </summary>
        bool SetComponentInput(IComponentInput I);
    }
}
