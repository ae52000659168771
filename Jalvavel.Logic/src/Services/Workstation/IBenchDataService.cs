/*
 * Loads bench data DTOs by sets of company, workstation or bench ids, by -1-defaulted single ids,
 * or from bench DTOs. The same query can also run as a work unit, whose result is read back later
 * by Guid as a read-only list.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Services.WorkUnit;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Services.Workstation
{
    public interface IBenchDataService
    {
        #region Methods
        List<IBenchDataDto> GetByCompanyIds(HashSet<int> companyIds);
        List<IBenchDataDto> GetByWorkstationIds(HashSet<int> workstationIds);
        List<IBenchDataDto> GetByBenchIds(HashSet<int> benchIds);
        List<IBenchDataDto> GetBenchData(int companyId = -1, int workstationId = -1, int benchId = -1);
        /// <summary>
        /// The three-id overload returns an untyped IWorkUnit. The parameterless overload returns a
        /// unit typed on IBenchDataWorkUnitArgs, which carries the same three ids.
        /// </summary>
        IWorkUnit GetBenchDataWorkUnit(int companyId = -1, int workstationId = -1, int benchId = -1);
        IWorkUnit<IBenchDataWorkUnitArgs> GetBenchDataWorkUnit();

        IReadOnlyList<IBenchDataDto> GetBenchDataWorkUnitResult(Guid guid);
        
        /// <summary>
        /// Overload of GetByBenchIds that takes bench DTOs instead of a set of ids.
        /// </summary>
        List<IBenchDataDto> GetByBenchIds(List<IBenchDto> benches);
        #endregion Methods
    }
}
