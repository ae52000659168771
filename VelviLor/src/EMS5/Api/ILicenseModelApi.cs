/*
 * Declares six license-model operations, each in plain, WithHttpInfo, Async and AsyncWithHttpInfo
 * forms, on top of IApiAccessor. Every operation takes enforcementId as its first, required
 * parameter, so license models are always addressed within one enforcement. Unlike the fingerprint
 * contract, none of these methods takes comments or executedBy.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
    public interface ILicenseModelApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// body is a LicenseModel, and the method returns a LicenseModel. returnResource defaults
        /// to null.
        /// </summary>
        LicenseModel AddLicenseModel(string enforcementId, LicenseModel body, bool? returnResource = default);
        ApiResponse<LicenseModel> AddLicenseModelWithHttpInfo(string enforcementId, LicenseModel body, bool? returnResource = default);
        /// <summary>
        /// Returns nothing and has no returnResource. The WithHttpInfo form is typed with object
        /// for lack of a result model.
        /// </summary>
        void DeleteLicenseModel(string enforcementId, string licenseModelId);
        ApiResponse<object> DeleteLicenseModelWithHttpInfo(string enforcementId, string licenseModelId);
        /// <summary>
        /// Both identifiers are required and there are no optional parameters.
        /// </summary>
        LicenseModel GetLicenseModel(string enforcementId, string licenseModelId);
        ApiResponse<LicenseModel> GetLicenseModelWithHttpInfo(string enforcementId, string licenseModelId);
        /// <summary>
        /// Has exactly the same parameter list and types as UpdateLicenseMOdel below; the two
        /// differ only by name, so calling the wrong one still compiles.
        /// </summary>
        LicenseModel PartialUpdateLicenseMOdel(string enforcementId, string licenseModelId, LicenseModel body, bool? returnResource = default);
        ApiResponse<LicenseModel> PartialUpdateLicenseMOdelWithHttpInfo(string enforcementId, string licenseModelId, LicenseModel body, bool? returnResource = default);
        /// <summary>
        /// enforcementId is required and every filter after it is optional. embed is the last
        /// parameter, so positional callers must supply all the paging and sort values before
        /// reaching it.
        /// </summary>
        LicenseModels SearchLicenseModels(string enforcementId, string id = null, string name = null, string state = null, string description = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null);
        ApiResponse<LicenseModels> SearchLicenseModelsWithHttpInfo(string enforcementId, string id = null, string name = null, string state = null, string description = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null);
        /// <summary>
        /// Takes a full LicenseModel body, the same type the add and partial-update methods use.
        /// </summary>
        LicenseModel UpdateLicenseMOdel(string enforcementId, string licenseModelId, LicenseModel body, bool? returnResource = default);
        ApiResponse<LicenseModel> UpdateLicenseMOdelWithHttpInfo(string enforcementId, string licenseModelId, LicenseModel body, bool? returnResource = default);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// The asynchronous region repeats the synchronous signatures, with Task in place of direct
        /// results.
        /// </summary>
        Task<LicenseModel> AddLicenseModelAsync(string enforcementId, LicenseModel body, bool? returnResource = default);
        Task<ApiResponse<LicenseModel>> AddLicenseModelAsyncWithHttpInfo(string enforcementId, LicenseModel body, bool? returnResource = default);
        Task DeleteLicenseModelAsync(string enforcementId, string licenseModelId);
        Task<ApiResponse<object>> DeleteLicenseModelAsyncWithHttpInfo(string enforcementId, string licenseModelId);
        Task<LicenseModel> GetLicenseModelAsync(string enforcementId, string licenseModelId);
        Task<ApiResponse<LicenseModel>> GetLicenseModelAsyncWithHttpInfo(string enforcementId, string licenseModelId);
        Task<LicenseModel> PartialUpdateLicenseMOdelAsync(string enforcementId, string licenseModelId, LicenseModel body, bool? returnResource = default);
        Task<ApiResponse<LicenseModel>> PartialUpdateLicenseMOdelAsyncWithHttpInfo(string enforcementId, string licenseModelId, LicenseModel body, bool? returnResource = default);
        Task<LicenseModels> SearchLicenseModelsAsync(string enforcementId, string id = null, string name = null, string state = null, string description = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null);
        Task<ApiResponse<LicenseModels>> SearchLicenseModelsAsyncWithHttpInfo(string enforcementId, string id = null, string name = null, string state = null, string description = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string embed = null);
        Task<LicenseModel> UpdateLicenseMOdelAsync(string enforcementId, string licenseModelId, LicenseModel body, bool? returnResource = default);
        Task<ApiResponse<LicenseModel>> UpdateLicenseMOdelAsyncWithHttpInfo(string enforcementId, string licenseModelId, LicenseModel body, bool? returnResource = default);
        #endregion Asynchronous Operations
    }
}
