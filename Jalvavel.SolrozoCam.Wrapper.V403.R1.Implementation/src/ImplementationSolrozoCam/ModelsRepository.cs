using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Models Repository
    /// </summary>
    internal class ModelsRepository : InterfaceSolrozoCam.IModelsRepository
    {
        /// <summary>
        /// Property
        /// </summary>
        private Wpm.Implement.Manager.IModelsRepository modelsRepository;

        /// <summary>
        /// Get Internal Models Repository
        /// </summary>
        public object InternalModelsRepository => modelsRepository;

        /// <summary>
        /// Create Solrozo Models Repository
        /// </summary>
        /// <param name="modelsRepository">Solrozo Models Repository</param>
        public ModelsRepository(Wpm.Implement.Manager.IModelsRepository modelsRepository)
        {
            // Stored as given, possibly null; InternalModelsRepository returns the same reference
            // as object so consumers need no Wpm dependency.
            this.modelsRepository = modelsRepository ;
        }
    }
}
