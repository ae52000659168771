/*
 * Declares the client contract for adding a batch job against an entitlement and fetching a
 * Batchjob by id, each in plain, WithHttpInfo and async forms.
 */
using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public interface IBatchEntitlementApi : IApiAccessor {
	/// <summary>
	/// count is a nullable uint yet has no default, so callers must pass it, even as null; jobName
	/// is required and notificationEmail optional.
	/// </summary>
	void AddBatchEntitlement(string entitlementId, uint? count, string jobName, string notificationEmail=null);
	ApiResponse<object> AddBatchEntitlementWithHttpInfo(string entitlementId, uint? count, string jobName, string notificationEmail=null);
	Batchjob GetBatchEntitlement(string id);
	ApiResponse<Batchjob> GetBatchEntitlementWithHttpInfo(string id);
	System.Threading.Tasks.Task AddBatchEntitlementAsync(string entitlementId, uint? count, string jobName, string notificationEmail=null);
	System.Threading.Tasks.Task<ApiResponse<object>> AddBatchEntitlementAsyncWithHttpInfo(string entitlementId, uint? count, string jobName, string notificationEmail=null);
	System.Threading.Tasks.Task<Batchjob> GetBatchEntitlementAsync(string id);
	System.Threading.Tasks.Task<ApiResponse<Batchjob>> GetBatchEntitlementAsyncWithHttpInfo(string id);
}
