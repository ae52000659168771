namespace QuavoRio.Api.Model
{
    /// <summary>
    /// The common interface of classes where there can be assemblies.
    /// </summary>
    public interface IIAssemblable : ITekla
    {
        /// <summary>
        /// GetAssembly returns the assembly that holds the object.
        /// </summary>
        IAssembly GetAssembly();
    }
}
