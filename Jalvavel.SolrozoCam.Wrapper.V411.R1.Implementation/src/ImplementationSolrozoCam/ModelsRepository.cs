/*
 * Wraps a Wpm.Implement.Manager models repository as InterfaceSolrozoCam.IModelsRepository.
 * InternalModelsRepository returns the stored object as Object, or null when none was given.
 */
using System;
using SolrozoWpmImplementManager = Wpm.Implement.Manager; 

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class ModelsRepository : InterfaceSolrozoCam.IModelsRepository
    {
        private SolrozoWpmImplementManager.IModelsRepository modelsRepository = null;

        public Object InternalModelsRepository { 
            get {
                return modelsRepository; 
            } 
        }

        public ModelsRepository(SolrozoWpmImplementManager.IModelsRepository modelsRepository)
        {
            this.modelsRepository = modelsRepository;
        }
    }
}
