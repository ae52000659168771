using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Services.Base
{
    /// <summary>
    /// Provides methods for managing user-related operations, such as retrieving a user's ID.
    /// </summary>
    internal interface IUserService
    {
        /// <summary>
        /// Gets the current connected user ID.
        /// </summary>
        /// <returns>The current connected user ID.</returns>
        int GetCurrentConnectedUserId();

        /// <summary>
        /// Retrieves a user with group information of a user under the specified company.
        /// </summary>
        /// <param name="employeeId">The ID of the employee whose user details are to be retrieved.</param>
        /// <param name="companyId">The ID of the company under which the user is being retrieved.</param>
        /// <returns>The user with group information.</returns>
        IUser GetUserOfEmployeeWithGroupInfo(int employeeId, int companyId);

        /// <summary>
        /// Retrieves a user with group information of a user under the specified company.
        /// </summary>
        /// <param name="userId">The ID of the user to be retrieved.</param>
        /// <param name="companyId">The ID of the company under which the user is being retrieved.</param>
        /// <returns>The user with group information.</returns>
        IUser GetUserWithGroupInfo(int userId, int companyId);
    }
}
