using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Rights
{
    /// <summary>
    /// Parameters used to get rights of a given contributor.
    /// </summary>
    public interface IRightsArgs
    {
        /// <summary>
        /// Modules id (Pilote, Stock, Plan, ...)
        /// </summary>
        HashSet<int> ModuleFunctionIds { get; set; }

        /// <summary>
        /// Functions categories or group of functions
        /// </summary>
        int ModuleCategoryId { get; set; }

        /// <summary>
        /// Contributor id
        /// </summary>
        int UserId { get; set; }

        /// <summary>
        /// Employee id
        /// </summary>
        int EmployeeId { get; set; }

        /// <summary>
        /// Company id
        /// </summary>
        int CompanyId { get; set; }

        /// <summary>
        /// Mode to expand information
        /// </summary>
        RightsExpandMode ExpandMode { get; set; }

        /// <summary>
        /// Login (used to ask for authentication)
        /// </summary>
        string UserLogin { get; set; }

        /// <summary>
        /// Badge (used to ask for authentication)
        /// </summary>
        string EmployeeBadge { get; set; }
    }
}
