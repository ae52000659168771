/*
 * Declares bench lookups by ids, by workstation ids, by company ids or without a filter, plus a
 * preview string for one bench built from a list of bench data.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Workstation;

namespace Jalvavel.Logic.Repositories.Workstation
{
    public interface IBenchRepository
    {
        List<IBench> GetByIds(HashSet<int> ids);
        List<IBench> GetByWorkstationIds(HashSet<int> workstationIds);
        List<IBench> GetByCompanyIds(HashSet<int> companyIds);
        List<IBench> GetAll();

        string GetPreview(int benchId, List<IBenchData> benchData);
    }
}
