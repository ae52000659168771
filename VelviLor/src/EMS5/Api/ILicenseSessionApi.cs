/*
 * Declares two license-session operations, a delete by customerId and sessionId and a filtered
 * search, each in plain, WithHttpInfo, Async and AsyncWithHttpInfo forms, on top of IApiAccessor.
 * Both operations require customerId as the first argument.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
    public interface ILicenseSessionApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Both strings are required. The plain form returns nothing, and its WithHttpInfo form is
        /// typed with object.
        /// </summary>
        void DeleteLicenseSession(string customerId, string sessionId);
        ApiResponse<object> DeleteLicenseSessionWithHttpInfo(string customerId, string sessionId);
        /// <summary>
        /// After the required customerId come seven optional string filters: eId, sessionId,
        /// productName, productVersion, featureName, featureVersion and user. These are followed by
        /// uint? paging and the sort strings, which all default to null. Because the seven filters
        /// share one type, a positional call that skips or swaps one still compiles; named
        /// arguments avoid this.
        /// </summary>
        LicenseSessions SearchLicenseSessions(string customerId, string eId = null, string sessionId = null, string productName = null, string productVersion = null, string featureName = null, string featureVersion = null, string user = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        ApiResponse<LicenseSessions> SearchLicenseSessionsWithHttpInfo(string customerId, string eId = null, string sessionId = null, string productName = null, string productVersion = null, string featureName = null, string featureVersion = null, string user = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        Task DeleteLicenseSessionAsync(string customerId, string sessionId);
        Task<ApiResponse<object>> DeleteLicenseSessionAsyncWithHttpInfo(string customerId, string sessionId);
        /// <summary>
        /// The asynchronous search keeps the same thirteen parameters in the same order.
        /// </summary>
        Task<LicenseSessions> SearchLicenseSessionsAsync(string customerId, string eId = null, string sessionId = null, string productName = null, string productVersion = null, string featureName = null, string featureVersion = null, string user = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<ApiResponse<LicenseSessions>> SearchLicenseSessionsAsyncWithHttpInfo(string customerId, string eId = null, string sessionId = null, string productName = null, string productVersion = null, string featureName = null, string featureVersion = null, string user = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        #endregion Asynchronous Operations
    }
}
