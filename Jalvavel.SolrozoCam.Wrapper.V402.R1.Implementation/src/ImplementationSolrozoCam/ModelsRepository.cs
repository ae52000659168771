/*
 * Holds a Wpm.Implement.Manager.IModelsRepository behind the wrapper's IModelsRepository interface
 * and hands it back untyped; the wrapper itself offers no repository operations.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de ModelsRepository
    /// </summary>
    internal class ModelsRepository : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IModelsRepository
    {
        private Wpm.Implement.Manager.IModelsRepository _modelsRepository;

        /// <summary>
        /// A caller casts this object back to Wpm.Implement.Manager.IModelsRepository to reach the
        /// library's members.
        /// </summary>
        public object InternalModelsRepository
        {
            get { return this._modelsRepository; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="modelsRepository"></param>
        public ModelsRepository(Wpm.Implement.Manager.IModelsRepository modelsRepository)
        {
            this._modelsRepository = modelsRepository;
        }
    }
}
