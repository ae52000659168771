/*
 * Repository that hands every work-unit call unchanged to the provider given at construction and
 * returns the provider's result. The Guid returned by GetNewWorkUnit is the key that the progress,
 * result and close methods take, so a unit is created before it is updated, read or closed.
 */
using Jalvavel.Logic.Objects.Providers.WorkUnit;
using Jalvavel.Logic.Objects.WorkUnit;
using System;

namespace Jalvavel.Logic.Repositories.WorkUnit
{
    public class WorkUnitRepository : RepositoryBase, IWorkUnitRepository
    {
        /// <summary>
        /// Set once in the constructor; each method uses it and adds no logic of its own.
        /// </summary>
        private IWorkUnitProvider workUnitProvider;

        public WorkUnitRepository(IWorkUnitProvider workUnitProvider)
        {
            this.workUnitProvider = workUnitProvider;
        }

        public Guid GetNewWorkUnit(Guid typeGuid, string label, WorkUnitProgressMode progressMode)
        {
            return workUnitProvider.GetNewWorkUnit(typeGuid, label, progressMode);
        }

        public void CloseWorkUnit(Guid guid, string result, string log)
        {
            workUnitProvider.CloseWorkUnit(guid, result, log);
        }

        public void UpdateProgress(Guid guid, int value)
        {
            workUnitProvider.UpdateProgress(guid, value);
        }

        public int GetProgress(Guid guid)
        {
            return workUnitProvider.GetProgress(guid);
        }

        public string GetResult(Guid guid)
        {
            return workUnitProvider.GetResult(guid);
        }
    }
}
