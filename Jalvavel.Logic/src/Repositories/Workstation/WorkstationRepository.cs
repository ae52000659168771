/*
 * Repository that hands workstation lookups to its provider and returns the provider's list
 * unchanged. Workstations can be fetched by a set of their own ids, by a set of company ids, or
 * all at once.
 */
using Jalvavel.Logic.Objects.Providers.Workstation;
using Jalvavel.Logic.Objects.Workstation;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Workstation
{
    public class WorkstationRepository : RepositoryBase, IWorkstationRepository
    {
        private IWorkstationProvider workstationProvider;

        public WorkstationRepository(IWorkstationProvider workstationProvider)
        {
            this.workstationProvider = workstationProvider;
        }

        public List<IWorkstation> GetByIds(HashSet<int> ids)
        {
            return workstationProvider.GetByIds(ids);
        }

        public List<IWorkstation> GetByCompanyIds(HashSet<int> companyIds)
        {
            return workstationProvider.GetByCompanyIds(companyIds);
        }

        public List<IWorkstation> GetAll()
        {
            return workstationProvider.GetAll();
        }
    }
}
