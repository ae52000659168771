/*
 * Declares workstation lookups by a set of ids, by a set of company ids, or without any filter.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Workstation;

namespace Jalvavel.Logic.Repositories.Workstation
{
    public interface IWorkstationRepository
    {
        List<IWorkstation> GetByIds(HashSet<int> ids);
        List<IWorkstation> GetByCompanyIds(HashSet<int> companyIds);
        List<IWorkstation> GetAll();
    }
}
