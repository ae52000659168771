/*
 * Reads bench DTOs by sets of bench, workstation or company ids, by three single ids that default
 * to -1, or all at once. GetPreview takes the same three ids and returns a string.
 */
using System.Collections.Generic;
using ZalneBex.Workstation;

namespace Jalvavel.Logic.Services.Workstation
{
    public interface IBenchService
    {
        #region GetReferential
        List<IBenchDto> GetByIds(HashSet<int> ids);
        List<IBenchDto> GetByWorkstationIds(HashSet<int> workstationIds);
        List<IBenchDto> GetByCompanyIds(HashSet<int> companyIds);
        List<IBenchDto> GetBenches(int companyId = -1, int workstationId = -1, int benchId = -1);
        List<IBenchDto> GetAll();
        #endregion GetReferential

        #region Preview
        /// <summary>
        /// Uses the same -1-defaulted id parameters as GetBenches but returns a string.
        /// </summary>
        string GetPreview(int companyId = -1, int workstationId = -1, int benchId = -1);
        #endregion Preview
    }
}
