using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
	/// <summary>
	/// Most write calls carry optional comments and executedBy strings alongside the body. GetRole
	/// and SearchRoles have no such parameters.
	/// </summary>
	public partial interface IRoleApi : IApiAccessor
	{
		Role AddRole(Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		ApiResponse<Role> AddRoleWithHttpInfo(Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		/// <summary>
		/// AssociateUser and PartialAssociateUsers take the same RoleUsers body, so which call is
		/// made decides between a full and a partial association update.
		/// </summary>
		void AssociateUser(string roleId, RoleUsers body, string comments = default, string executedBy = default);
		ApiResponse<object> AssociateUserWithHttpInfo(string roleId, RoleUsers body, string comments = default, string executedBy = default);
		void DeleteRole(string roleId, string comments = default, string executedBy = default);
		ApiResponse<object> DeleteRoleWithHttpInfo(string roleId, string comments = default, string executedBy = default);
		/// <summary>
		/// The id argument names the associated user to detach, while roleId names the role it is
		/// detached from.
		/// </summary>
		void DeleteRoleUsers(string roleId, string id, string comments = default, string executedBy = default);
		ApiResponse<object> DeleteRoleUsersWithHttpInfo(string roleId, string id, string comments = default, string executedBy = default);
		Role GetRole(string roleId);
		ApiResponse<Role> GetRoleWithHttpInfo(string roleId);
		void PartialAssociateUsers(string roleId, RoleUsers body, string comments = default, string executedBy = default);
		ApiResponse<object> PartialAssociateUsersWithHttpInfo(string roleId, RoleUsers body, string comments = default, string executedBy = default);
		Role PartialUpdateRole(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		ApiResponse<Role> PartialUpdateRoleWithHttpInfo(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		/// <summary>
		/// Embed is a free string, so it is not checked against the related data it selects.
		/// </summary>
		Roles SearchRoles(string id = default, string name = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default);
		ApiResponse<Roles> SearchRolesWithHttpInfo(string id = default, string name = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default);
		Role UpdateRole(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		ApiResponse<Role> UpdateRoleWithHttpInfo(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<Role> AddRoleAsync(Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<ApiResponse<Role>> AddRoleAsyncWithHttpInfo(Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task AssociateUserAsync(string roleId, RoleUsers body, string comments = default, string executedBy = default);
		Task<ApiResponse<object>> AssociateUserAsyncWithHttpInfo(string roleId, RoleUsers body, string comments = default, string executedBy = default);
		Task DeleteRoleAsync(string roleId, string comments = default, string executedBy = default);
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in IRoleApi.cs; one copy is built
		Task<ApiResponse<object>> DeleteRoleAsyncWithHttpInfo(string roleId, string comments = default, string executedBy = default);
#endif
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in IRoleApi.cs; one copy is built
		Task DeleteRoleUsersAsync(string roleId, string id, string comments = default, string executedBy = default);
#endif
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in IRoleApi.cs; one copy is built
		Task<ApiResponse<object>> DeleteRoleUsersAsyncWithHttpInfo(string roleId, string id, string comments = default, string executedBy = default);
#endif
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in IRoleApi.cs; one copy is built
		Task<Role> GetRoleAsync(string roleId);
#endif
#if EMS5_REPEATED_MEMBERS // repeats the member of the same name in IRoleApi.cs; one copy is built
		Task<ApiResponse<Role>> GetRoleAsyncWithHttpInfo(string roleId);
#endif
		Task PartialAssociateUsersAsync(string roleId, RoleUsers body, string comments = default, string executedBy = default);
		Task<ApiResponse<object>> PartialAssociateUsersAsyncWithHttpInfo(string roleId, RoleUsers body, string comments = default, string executedBy = default);
		Task<Role> PartialUpdateRoleAsync(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<ApiResponse<Role>> PartialUpdateRoleAsyncWithHttpInfo(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<Roles> SearchRolesAsync(string id = default, string name = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default);
		Task<ApiResponse<Roles>> SearchRolesAsyncWithHttpInfo(string id = default, string name = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default);
		Task<Role> UpdateRoleAsync(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<ApiResponse<Role>> UpdateRoleAsyncWithHttpInfo(string roleId, Role body, string comments = default, string executedBy = default, bool? returnResource = default);
	}
}
