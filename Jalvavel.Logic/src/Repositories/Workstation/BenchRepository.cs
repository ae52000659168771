/*
 * Repository that hands bench queries to its provider and returns the lists unchanged. Benches can
 * be fetched by their own ids, by workstation ids, by company ids or all at once. It also asks the
 * provider for a preview string built from a bench id and caller-supplied bench data.
 */
using Jalvavel.Logic.Objects.Providers.Workstation;
using Jalvavel.Logic.Objects.Workstation;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Workstation
{
    public class BenchRepository : RepositoryBase, IBenchRepository
    {
        private IBenchProvider benchProvider;

        public BenchRepository(IBenchProvider benchProvider)
        {
            this.benchProvider = benchProvider;
        }

        public List<IBench> GetByIds(HashSet<int> ids)
        {
            return benchProvider.GetByIds(ids);
        }

        public List<IBench> GetByWorkstationIds(HashSet<int> workstationIds)
        {
            return benchProvider.GetByWorkstationIds(workstationIds);
        }

        public List<IBench> GetByCompanyIds(HashSet<int> companyIds)
        {
            return benchProvider.GetByCompanyIds(companyIds);
        }

        public List<IBench> GetAll()
        {
            return benchProvider.GetAll();
        }

        /// <summary>
        /// The repository keeps no state for the preview, and the caller's bench data list goes to
        /// the provider as given.
        /// </summary>
        public string GetPreview(int benchId, List<IBenchData> benchData)
        {
            return benchProvider.GetPreview(benchId, benchData);
        }
    }
}
