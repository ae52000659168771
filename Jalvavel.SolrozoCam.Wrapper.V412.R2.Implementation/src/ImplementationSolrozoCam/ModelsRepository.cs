/*
 * Wraps a manager-library models repository behind the wrapper interface, returning the stored
 * object untyped through InternalModelsRepository so callers can cast it back.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
    using Wpm.Implement.Manager;

    internal class ModelsRepository : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository
    {
        Wpm.Implement.Manager.IModelsRepository modelsRepository;
        public object InternalModelsRepository => this.modelsRepository;

        public ModelsRepository(Wpm.Implement.Manager.IModelsRepository modelsRepository)
        {
            this.modelsRepository = modelsRepository;
        }
    }
}
