using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;

namespace Jalvavel.Logic.Services.Base
{
    /// <summary>
    /// Service for users that passes calls to the user repository with no mapping.
    /// </summary>
    internal class UserService : ServiceBase, IUserService
    {
        #region Fields
        private IUserRepository userRepository;
        #endregion


        #region Constructors
        public UserService(IUserRepository userRepository)
        {
            this.userRepository = userRepository;
        }
        #endregion

        #region GET


        /// <summary>
        /// Get user Id for current connected user
        /// </summary>
        public int GetCurrentConnectedUserId()
        {
            // Which user counts as connected is decided by the repository.
            return userRepository.GetCurrentConnectedUserId();
        }

  
        /// <summary>
        /// Get user with properties Employee, group of users and group of employee
        /// </summary>
        public IUser GetUserWithGroupInfo(int userId, int companyId)
        {
            // Both the user and the company id are passed on, so the group data returned is for
            // that company.
            return userRepository.GetUserWithGroupInfo(userId, companyId);
        }

        /// <summary>
        /// Get user of an employee (if exist) with properties Employee, group of users and group of employee
        /// </summary>
        public IUser GetUserOfEmployeeWithGroupInfo(int employeeId, int companyId)
        {
            // Looks the user up through the employee id; the summary says the user may not exist,
            // so callers should be ready for no user.
            return userRepository.GetUserofEmployeeWithGroupInfo(employeeId, companyId);
        }

        #endregion

    }
}
