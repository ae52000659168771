/*
 * Thin layer over the work unit repository. GetManager creates a manager, which registers a new
 * unit at once, and the read methods pass an id straight to the repository.
 */
using Jalvavel.Logic.Repositories.WorkUnit;
using System;
using System.Security.Cryptography;

namespace Jalvavel.Logic.Services.WorkUnit {
    internal class WorkUnitService : ServiceBase, IWorkUnitService
    {
        private IWorkUnitRepository workUnitRepository;

        public WorkUnitService(IWorkUnitRepository workUnitRepository) {
            this.workUnitRepository = workUnitRepository;
        }

        public IWorkUnitManager GetManager(
            Guid typeGuid, 
            string typeLabel, 
            Objects.WorkUnit.WorkUnitProgressMode progressMode) {
            return new WorkUnitManager(workUnitRepository, typeGuid, typeLabel, progressMode);
        }

        public int GetProgress(Guid guid) {
            return workUnitRepository.GetProgress(guid);
        }

        public string GetResult(Guid guid) {
            return workUnitRepository.GetResult(guid);
        }

        /// <summary>
        /// Parses the text returned by GetResult as JSON into T with Json.NET.
        /// </summary>
        public T GetResult<T>(Guid guid) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(
                GetResult(guid));
        }
    }
}
