/*
 * Wraps a Wpm.Implement.Manager models repository behind IModelsRepository; the reference given at
 * construction is kept unchanged and returned untyped through InternalModelsRepository for callers
 * to cast back.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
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
