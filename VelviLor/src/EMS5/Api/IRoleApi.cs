/*
 * Declares the asynchronous role operations that RoleApi implements: deleting a role, removing and
 * adding role users, and fetching a role. Three operations come in pairs: one method returns just
 * the result, and its WithHttpInfo partner returns an ApiResponse that also carries the status
 * code and headers. The Post and Get methods yield a Role.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    public partial interface IRoleApi
    {
        #region Asynchronous Operations
        System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<object>> DeleteRoleAsyncWithHttpInfo (string roleId, string comments, string executedBy);
        System.Threading.Tasks.Task DeleteRoleUsersAsync (string roleId, string id, string comments, string executedBy);
        System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<object>> DeleteRoleUsersAsyncWithHttpInfo (string roleId, string id, string comments, string executedBy);
        System.Threading.Tasks.Task<Role> GetRoleAsync (string roleId);
        System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Role>> GetRoleAsyncWithHttpInfo (string roleId);
        System.Threading.Tasks.Task<Role> PostRoleUsersAsync (string roleId, string id, string comments, string executedBy);
        System.Threading.Tasks.Task<VelviLor.EMS5.Client.ApiResponse<Role>> PostRoleUsersAsyncWithHttpInfo (string roleId, string id, string comments, string executedBy);
        #endregion Asynchronous Operations
    }
}
