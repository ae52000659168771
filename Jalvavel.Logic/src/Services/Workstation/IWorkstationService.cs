/*
 * Reads workstation DTOs by a set of ids, by a set of company ids, by a single company id that
 * defaults to -1, or all at once.
 */
using System.Collections.Generic;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Services.Workstation
{
    public interface IWorkstationService
    {
        List<IWorkstationDto> GetByIds(HashSet<int> ids);
        List<IWorkstationDto> GetByCompanyIds(HashSet<int> companyIds);
        List<IWorkstationDto> GetWorkstations(int companyId = -1);
        List<IWorkstationDto> GetAll();
    }
}
