using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of UserApi that no piece holds, written as FeatureApi has them: the client works on the given
    /// configuration (the shared default without one), errors come back through the default exception factory, and a
    /// blocking or async form runs the other form that a piece holds.
    /// </summary>
    public partial class UserApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public UserApi(Configuration configuration = null)
        {
            this.Configuration = configuration ?? Configuration.Default;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }

        public Configuration Configuration { get; set; }

        public string GetBasePath()
        {
            return this.Configuration.ApiClient.RestClient.BaseUrl.ToString();
        }

        public ExceptionFactory ExceptionFactory
        {
            get
            {
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                    throw new System.InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }

        public void DeleteUserRoles(string userId, string id, string comments = default, string executedBy = default) => DeleteUserRolesWithHttpInfo(userId, id, comments, executedBy);

        public User AddUser(User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AddUser");
        public ApiResponse<User> AddUserWithHttpInfo(User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AddUser");
        public Task<User> AddUserAsync(User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AddUser");
        public Task<ApiResponse<User>> AddUserAsyncWithHttpInfo(User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AddUser");
        public void AssociateRoles(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AssociateRoles");
        public ApiResponse<object> AssociateRolesWithHttpInfo(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AssociateRoles");
        public Task AssociateRolesAsync(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AssociateRoles");
        public Task<ApiResponse<object>> AssociateRolesAsyncWithHttpInfo(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AssociateRoles");
        public void ChangePassword(string userId, ChangePassword body) => throw NoPath("ChangePassword");
        public ApiResponse<object> ChangePasswordWithHttpInfo(string userId, ChangePassword body) => throw NoPath("ChangePassword");
        public Task ChangePasswordAsync(string userId, ChangePassword body) => throw NoPath("ChangePassword");
        public Task<ApiResponse<object>> ChangePasswordAsyncWithHttpInfo(string userId, ChangePassword body) => throw NoPath("ChangePassword");
        public void DeleteUser(string userId, string comments = default, string executedBy = default) => throw NoPath("DeleteUser");
        public ApiResponse<object> DeleteUserWithHttpInfo(string userId, string comments = default, string executedBy = default) => throw NoPath("DeleteUser");
        public Task DeleteUserAsync(string userId, string comments = default, string executedBy = default) => throw NoPath("DeleteUser");
        public Task<ApiResponse<object>> DeleteUserAsyncWithHttpInfo(string userId, string comments = default, string executedBy = default) => throw NoPath("DeleteUser");
        public ApiResponse<object> PartialAssociateRolesWithHttpInfo(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("PartialAssociateRoles");
        public Task PartialAssociateRolesAsync(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("PartialAssociateRoles");
        public Task<ApiResponse<object>> PartialAssociateRolesAsyncWithHttpInfo(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("PartialAssociateRoles");
        public User PartialUpdateUser(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("PartialUpdateUser");
        public ApiResponse<User> PartialUpdateUserWithHttpInfo(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("PartialUpdateUser");
        public Task<User> PartialUpdateUserAsync(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("PartialUpdateUser");
        public Task<ApiResponse<User>> PartialUpdateUserAsyncWithHttpInfo(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("PartialUpdateUser");
        public void ResetPassword(string emailId) => throw NoPath("ResetPassword");
        public ApiResponse<object> ResetPasswordWithHttpInfo(string emailId) => throw NoPath("ResetPassword");
        public Task ResetPasswordAsync(string emailId) => throw NoPath("ResetPassword");
        public Task<ApiResponse<object>> ResetPasswordAsyncWithHttpInfo(string emailId) => throw NoPath("ResetPassword");
        public Users SearchUser(string id = default, string state = default, string roleName = default, string loginId = default, string name = default, string emailId = default, string refId1 = default, string refId2 = default, string externalId = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default) => throw NoPath("SearchUser");
        public ApiResponse<Users> SearchUserWithHttpInfo(string id = default, string state = default, string roleName = default, string loginId = default, string name = default, string emailId = default, string refId1 = default, string refId2 = default, string externalId = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default) => throw NoPath("SearchUser");
        public Task<Users> SearchUserAsync(string id = default, string state = default, string roleName = default, string loginId = default, string name = default, string emailId = default, string refId1 = default, string refId2 = default, string externalId = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default) => throw NoPath("SearchUser");
        public Task<ApiResponse<Users>> SearchUserAsyncWithHttpInfo(string id = default, string state = default, string roleName = default, string loginId = default, string name = default, string emailId = default, string refId1 = default, string refId2 = default, string externalId = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default) => throw NoPath("SearchUser");
        public User UpdateUser(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("UpdateUser");
        public ApiResponse<User> UpdateUserWithHttpInfo(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("UpdateUser");
        public Task<User> UpdateUserAsync(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("UpdateUser");
        public Task<ApiResponse<User>> UpdateUserAsyncWithHttpInfo(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("UpdateUser");

        // Declared by no piece's request (its path, verb and body are in no part), so it cannot be sent.
        private static System.NotSupportedException NoPath(string operation)
        {
            return new System.NotSupportedException("The request of the EMS operation " + operation + " is in no part of the commit.");
        }
    }
}
