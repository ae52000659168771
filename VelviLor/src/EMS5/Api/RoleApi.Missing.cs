using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of RoleApi that no piece holds, written as ReportApi has them: the client works on the given
    /// configuration (the shared default without one) and errors come back through the default exception factory.
    /// </summary>
    public partial class RoleApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public RoleApi(Configuration configuration = null)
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

        /// <summary>
        /// The client the pieces call ParameterToString on: the configuration's.
        /// </summary>
        public ApiClient ApiClient => this.Configuration.ApiClient;

        // Declared by no piece's request (its path, verb and body are in no part), so it cannot be sent.
        private static System.NotSupportedException NoPath(string operation)
        {
            return new System.NotSupportedException("The request of the EMS operation " + operation + " is in no part of the commit.");
        }

        // The members of IRoleApi that no piece holds: over their other form where a piece holds it.
        public System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Role>> GetRoleAsyncWithHttpInfo(string roleId) => throw NoPath("GetRole");
        public System.Threading.Tasks.Task<Role> PostRoleUsersAsync(string roleId, string id, string comments, string executedBy) => throw NoPath("PostRoleUsers");
        public System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Role>> PostRoleUsersAsyncWithHttpInfo(string roleId, string id, string comments, string executedBy) => throw NoPath("PostRoleUsers");
        public Role AddRole(Role body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AddRole");
        public ApiResponse<Role> AddRoleWithHttpInfo(Role body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AddRole");
        public void AssociateUser(string roleId, RoleUsers body, string comments = default, string executedBy = default) => throw NoPath("AssociateUser");
        public ApiResponse<object> AssociateUserWithHttpInfo(string roleId, RoleUsers body, string comments = default, string executedBy = default) => throw NoPath("AssociateUser");
        public void DeleteRole(string roleId, string comments = default, string executedBy = default) => Task.Run(() => DeleteRoleAsyncWithHttpInfo(roleId, comments, executedBy)).GetAwaiter().GetResult();
        public ApiResponse<object> DeleteRoleWithHttpInfo(string roleId, string comments = default, string executedBy = default) => Task.Run(() => DeleteRoleAsyncWithHttpInfo(roleId, comments, executedBy)).GetAwaiter().GetResult();
        public void DeleteRoleUsers(string roleId, string id, string comments = default, string executedBy = default) => Task.Run(() => DeleteRoleUsersAsyncWithHttpInfo(roleId, id, comments, executedBy)).GetAwaiter().GetResult();
        public ApiResponse<object> DeleteRoleUsersWithHttpInfo(string roleId, string id, string comments = default, string executedBy = default) => Task.Run(() => DeleteRoleUsersAsyncWithHttpInfo(roleId, id, comments, executedBy)).GetAwaiter().GetResult();
        public Role GetRole(string roleId) => throw NoPath("GetRole");
        public ApiResponse<Role> GetRoleWithHttpInfo(string roleId) => throw NoPath("GetRole");
        public void PartialAssociateUsers(string roleId, RoleUsers body, string comments = default, string executedBy = default) => throw NoPath("PartialAssociateUsers");
        public ApiResponse<object> PartialAssociateUsersWithHttpInfo(string roleId, RoleUsers body, string comments = default, string executedBy = default) => throw NoPath("PartialAssociateUsers");
        public Role PartialUpdateRole(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default) => PartialUpdateRoleWithHttpInfo(roleId, body, comments, executedBy, returnResource).Data;
        public ApiResponse<Role> UpdateRoleWithHttpInfo(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("UpdateRole");
        public Task<Role> AddRoleAsync(Role body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AddRole");
        public Task<ApiResponse<Role>> AddRoleAsyncWithHttpInfo(Role body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("AddRole");
        public Task AssociateUserAsync(string roleId, RoleUsers body, string comments = default, string executedBy = default) => throw NoPath("AssociateUser");
        public Task<ApiResponse<object>> AssociateUserAsyncWithHttpInfo(string roleId, RoleUsers body, string comments = default, string executedBy = default) => throw NoPath("AssociateUser");
        public Task DeleteRoleAsync(string roleId, string comments = default, string executedBy = default) => DeleteRoleAsyncWithHttpInfo(roleId, comments, executedBy);
        public Task PartialAssociateUsersAsync(string roleId, RoleUsers body, string comments = default, string executedBy = default) => throw NoPath("PartialAssociateUsers");
        public Task<ApiResponse<object>> PartialAssociateUsersAsyncWithHttpInfo(string roleId, RoleUsers body, string comments = default, string executedBy = default) => throw NoPath("PartialAssociateUsers");
        public Task<Role> UpdateRoleAsync(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("UpdateRole");
        public Task<ApiResponse<Role>> UpdateRoleAsyncWithHttpInfo(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default) => throw NoPath("UpdateRole");
    }
}
