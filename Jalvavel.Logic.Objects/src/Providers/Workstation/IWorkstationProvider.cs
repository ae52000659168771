using System.Collections.Generic;
using Jalvavel.Logic.Objects.Workstation;

namespace Jalvavel.Logic.Objects.Providers.Workstation
{
    /// <summary>
    /// Provider to manage Workstation logic object
    /// </summary>
    public interface IWorkstationProvider
    {
        /// <summary>
        /// Return workstation objects list from a hash set of ids.
        /// </summary>
        /// <param name="ids">Hash set containing workstation objects id</param>
        /// <returns>New workstation objects list with id in ids</returns>
        List<IWorkstation> GetByIds(HashSet<int> ids);

        /// <summary>
        /// Return workstation objects list from a hash set of company ids.
        /// </summary>
        /// <param name="companyIds">Hash set containing workstation objects's company id</param>
        /// <returns>New workstation objects list with company id in companyIds</returns>
        List<IWorkstation> GetByCompanyIds(HashSet<int> companyIds);

        /// <summary>
        /// Return all workstation objects
        /// </summary>
        /// <returns>New workstation objects list</returns>
        List<IWorkstation> GetAll();
    }
}
