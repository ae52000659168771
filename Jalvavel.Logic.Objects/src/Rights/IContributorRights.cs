using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Rights
{
    /// <summary>
    ///     Give all the rights for a given contributor
    /// </summary>
    public interface IContributorRights : ILogicObject
    {
        /// <summary>
        ///     Contributor's id
        /// </summary>
        int Id { get; set; }

        /// <summary>
        ///     Contributor's name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     Contributor's company id
        /// </summary>
        int CompanyId { get; set; }

        /// <summary>
        ///     Contributor's group id
        /// </summary>
        int GroupId { get; set; }

        /// <summary>
        ///     Contributor's group name
        /// </summary>
        string GroupName { get; set; }

        /// <summary>
        /// Whether the contributor is shown in the lists.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        ///     Indicate whether the contributor is an administrator
        /// </summary>
        bool IsAdmin { get; set; }

        /// <summary>
        ///     Rights on functions grouped by Module
        /// </summary>
        Dictionary<int, IModuleFunctionRights> ModuleFunctionRights { get; set; }
    }
}
