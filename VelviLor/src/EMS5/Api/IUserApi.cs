/*
 * Declares the client contract for users: create, read, full and partial update, delete, search,
 * role association, and password change and reset. Each operation has synchronous and asynchronous
 * forms, each either plain or WithHttpInfo. The WithHttpInfo form wraps the result in
 * ApiResponse<T>, or in ApiResponse<object> when no model is returned. Write calls on users and
 * their roles take optional comments and executedBy strings; the password calls, GetUser and
 * SearchUser do not.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
	public interface IUserApi : IApiAccessor
	{
		/// <summary>
		/// returnResource is a nullable bool that defaults to null, which keeps an omitted flag
		/// distinct from an explicit false.
		/// </summary>
		User AddUser(User body, string comments = default, string executedBy = default, bool? returnResource = default);
		ApiResponse<User> AddUserWithHttpInfo(User body, string comments = default, string executedBy = default, bool? returnResource = default);
		/// <summary>
		/// AssociateRoles and PartialAssociateRoles take the same UserRoles body, so the method
		/// chosen selects a full or a partial association. Both accept returnResource, yet their
		/// synchronous forms return void.
		/// </summary>
		void AssociateRoles(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default);
		ApiResponse<object> AssociateRolesWithHttpInfo(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default);
		/// <summary>
		/// Keyed by userId with the ChangePassword model as body; unlike the other writes, it takes
		/// no comments or executedBy.
		/// </summary>
		void ChangePassword(string userId, ChangePassword body);
		ApiResponse<object> ChangePasswordWithHttpInfo(string userId, ChangePassword body);
		void DeleteUser(string userId, string comments = default, string executedBy = default);
		ApiResponse<object> DeleteUserWithHttpInfo(string userId, string comments = default, string executedBy = default);
		/// <summary>
		/// userId names the user and id names the role association to remove; both are strings, so
		/// swapping them still compiles.
		/// </summary>
		void DeleteUserRoles(string userId, string id, string comments = default, string executedBy = default);
		ApiResponse<object> DeleteUserRolesWithHttpInfo(string userId, string id, string comments = default, string executedBy = default);
		User GetUser(string userId);
		ApiResponse<User> GetUserWithHttpInfo(string userId);
		void PartialAssociateRoles(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default);
		ApiResponse<object> PartialAssociateRolesWithHttpInfo(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default);
		User PartialUpdateUser(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default);
		ApiResponse<User> PartialUpdateUserWithHttpInfo(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default);
		/// <summary>
		/// The only user call whose sole argument is an email id rather than a userId; it sends no
		/// body.
		/// </summary>
		void ResetPassword(string emailId);
		ApiResponse<object> ResetPasswordWithHttpInfo(string emailId);
		/// <summary>
		/// All filters are optional and default to null. roleName filters by a role's name rather
		/// than its id, the reference and external ids are plain strings, and paging uses unsigned
		/// pageStartIndex and pageSize. Name the arguments at the call site, for example
		/// SearchUser(loginId: "x"), because a positional "x" in second place would set state
		/// instead.
		/// </summary>
		Users SearchUser(string id = default, string state = default, string roleName = default, string loginId = default, string name = default, string emailId = default, string refId1 = default, string refId2 = default, string externalId = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default);
		ApiResponse<Users> SearchUserWithHttpInfo(string id = default, string state = default, string roleName = default, string loginId = default, string name = default, string emailId = default, string refId1 = default, string refId2 = default, string externalId = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default);
		User UpdateUser(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default);
		ApiResponse<User> UpdateUserWithHttpInfo(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default);
		/// <summary>
		/// The async members below mirror the synchronous ones one to one, with the same parameters
		/// and defaults, returning Task or Task&lt;T&gt;.
		/// </summary>
		Task<User> AddUserAsync(User body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<ApiResponse<User>> AddUserAsyncWithHttpInfo(User body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task AssociateRolesAsync(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<ApiResponse<object>> AssociateRolesAsyncWithHttpInfo(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task ChangePasswordAsync(string userId, ChangePassword body);
		Task<ApiResponse<object>> ChangePasswordAsyncWithHttpInfo(string userId, ChangePassword body);
		Task DeleteUserAsync(string userId, string comments = default, string executedBy = default);
		Task<ApiResponse<object>> DeleteUserAsyncWithHttpInfo(string userId, string comments = default, string executedBy = default);
		Task DeleteUserRolesAsync(string userId, string id, string comments = default, string executedBy = default);
		Task<ApiResponse<object>> DeleteUserRolesAsyncWithHttpInfo(string userId, string id, string comments = default, string executedBy = default);
		Task<User> GetUserAsync(string userId);
		Task<ApiResponse<User>> GetUserAsyncWithHttpInfo(string userId);
		Task PartialAssociateRolesAsync(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<ApiResponse<object>> PartialAssociateRolesAsyncWithHttpInfo(string userId, UserRoles body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<User> PartialUpdateUserAsync(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<ApiResponse<User>> PartialUpdateUserAsyncWithHttpInfo(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task ResetPasswordAsync(string emailId);
		Task<ApiResponse<object>> ResetPasswordAsyncWithHttpInfo(string emailId);
		Task<Users> SearchUserAsync(string id = default, string state = default, string roleName = default, string loginId = default, string name = default, string emailId = default, string refId1 = default, string refId2 = default, string externalId = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default);
		Task<ApiResponse<Users>> SearchUserAsyncWithHttpInfo(string id = default, string state = default, string roleName = default, string loginId = default, string name = default, string emailId = default, string refId1 = default, string refId2 = default, string externalId = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string embed = default);
		Task<User> UpdateUserAsync(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default);
		Task<ApiResponse<User>> UpdateUserAsyncWithHttpInfo(string userId, User body, string comments = default, string executedBy = default, bool? returnResource = default);
	}
}
