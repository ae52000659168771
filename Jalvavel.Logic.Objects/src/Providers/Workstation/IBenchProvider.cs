using System.Collections.Generic;
using Jalvavel.Logic.Objects.Workstation;

namespace Jalvavel.Logic.Objects.Providers.Workstation
{
    /// <summary>
    /// Provider to manage Bench logic object
    /// </summary>
    public interface IBenchProvider
    {
        /// <summary>
        /// Return workstation objects list from a hash set of ids.
        /// </summary>
        /// <param name="ids">Hash set containing workstation objects id</param>
        /// <returns>New workstation objects list with id in ids</returns>
        List<IBench> GetByIds(HashSet<int> ids);

        /// <summary>
        /// Return workstation objects list from a hash set of workstation ids.
        /// </summary>
        /// <param name="workstationIds">Hash set containing workstation objects's workstation id</param>
        /// <returns>New workstation objects list with workstation id in workstationIds</returns>
        List<IBench> GetByWorkstationIds(HashSet<int> workstationIds);

        /// <summary>
        /// Return workstation objects list from a hash set of company ids.
        /// </summary>
        /// <param name="companyIds">Hash set containing workstation objects's company id</param>
        /// <returns>New workstation objects list with company id in companyIds</returns>
        List<IBench> GetByCompanyIds(HashSet<int> companyIds);

        /// <summary>
        /// Return all workstation objects
        /// </summary>
        /// <returns>New workstation objects list</returns>
        List<IBench> GetAll();

        /// <summary>
        /// Returns a workstation's  view of existing workstation data
        /// </summary>
        /// <param name="benchId">The concerned bench's id</param>
        /// <param name="benchData">List of bench data</param>
        /// <returns>Json string</returns>
        string GetPreview(int benchId, List<IBenchData> benchData);
    }
}
