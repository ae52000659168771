// Written for this version (no piece of 4.1.2 R1 holds it), as the 4.1.3 wrapper (042) has it; the callers here name it.
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wraps the host models repository so that the interface does not depend on that library.
    /// </summary>
    internal class ModelsRepository : IModelsRepository
    {
        private Wpm.Implement.Manager.IModelsRepository modelsRepository;

        public ModelsRepository(Wpm.Implement.Manager.IModelsRepository modelsRepository)
        {
            this.modelsRepository = modelsRepository;
        }

        public object InternalModelsRepository => modelsRepository;
    }
}
