/*
 * Internal repository that passes workshop display lookups straight to its provider, either for a
 * set of ids or for one company id. The caller's expand mode goes through unchanged, and the
 * repository neither filters nor caches the result.
 */
using Jalvavel.Logic.Objects.Providers.WorkshopDisplay;
using Jalvavel.Logic.Objects.WorkshopDisplay;
using ZalneBex.Enums.WorkshopDisplay;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.WorkshopDisplay
{
    internal class WorkshopDisplayRepository : RepositoryBase, IWorkshopDisplayRepository
    {
        private IWorkshopDisplayProvider workshopDisplayProvider;

        public WorkshopDisplayRepository(IWorkshopDisplayProvider workshopDisplayProvider)
        {
            this.workshopDisplayProvider = workshopDisplayProvider;
        }

        /// <summary>
        /// The ids arrive as a HashSet, so duplicates are already merged before the provider sees
        /// them.
        /// </summary>
        public List<IWorkshopDisplay> GetByIds(HashSet<int> ids, WorkshopDisplayExpandMode expand)
        {
            return workshopDisplayProvider.GetByIds(ids, expand);
        }

        public List<IWorkshopDisplay> GetByCompanyId(int id, WorkshopDisplayExpandMode expand)
        {
            return workshopDisplayProvider.GetByCompanyId(id, expand);
        }
    }
}
