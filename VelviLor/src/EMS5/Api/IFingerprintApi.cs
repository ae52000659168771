/*
 * Declares the client contract for fingerprint operations. It has thirteen operations, each in
 * four forms: a plain synchronous call, a WithHttpInfo call returning ApiResponse of the same
 * model type, an Async call, and an AsyncWithHttpInfo call. All four forms of an operation take
 * identical parameters in identical order. The contract extends IApiAccessor, so an implementation
 * must also supply that interface's members. Operations are addressed by a customerId, an
 * entitlementId, a pkId, or a pkId plus productVariant pair.
 */
using RestSharp;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;
using System.Threading.Tasks;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// Implementations must supply all fifty-two methods below, since an interface gives no default
    /// bodies here.
    /// </summary>
    public interface IFingerprintApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// customerId and body are required; comments and executedBy default to null, and
        /// returnResource defaults to null because default of bool? is null. Callers that omit them
        /// therefore pass null, and how null is sent is left to the implementation.
        /// </summary>
        Fingerprint AddFingerprint(string customerId, Fingerprint body, string comments = null, string executedBy = null, bool? returnResource = default);
        /// <summary>
        /// The ApiResponse type argument is Fingerprint, the same type the plain form returns, so
        /// switching between the two forms changes only the wrapper and not the model.
        /// </summary>
        ApiResponse<Fingerprint> AddFingerprintWithHttpInfo(string customerId, Fingerprint body, string comments = null, string executedBy = null, bool? returnResource = default);
        /// <summary>
        /// The body and the return value share the type EntitlementFingerprints, so the result can
        /// be read with the same model that was sent.
        /// </summary>
        EntitlementFingerprints AssociateFingerprint(string entitlementId, EntitlementFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        ApiResponse<EntitlementFingerprints> AssociateFingerprintWithHttpInfo(string entitlementId, EntitlementFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        /// <summary>
        /// Uses the same pkId and productVariant pair, in the same order, as the variant delete and
        /// the variant get, so one pair of values addresses all three.
        /// </summary>
        ProductVariantFingerprints AssociateFingerprintWithLineitemVariant(string pkId, string productVariant, ProductVariantFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        ApiResponse<ProductVariantFingerprints> AssociateFingerprintWithLineitemVariantWithHttpInfo(string pkId, string productVariant, ProductVariantFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        /// <summary>
        /// Keyed by pkId alone, unlike the variant form above, and both sends and returns
        /// ProductKeyFingerprints.
        /// </summary>
        ProductKeyFingerprints AssociateFingerprintWithProductKey(string pkId, ProductKeyFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        ApiResponse<ProductKeyFingerprints> AssociateFingerprintWithProductKeyWithHttpInfo(string pkId, ProductKeyFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        /// <summary>
        /// Returns nothing and has no returnResource parameter, because there is no result model to
        /// return.
        /// </summary>
        void DeleteFingerprintWithProductKey(string pkId, string fingerprintId, string comments = null, string executedBy = null);
        /// <summary>
        /// Typed as ApiResponse of object because the plain form has no result type to put in the
        /// type argument.
        /// </summary>
        ApiResponse<object> DeleteFingerprintWithProductKeyWithHttpInfo(string pkId, string fingerprintId, string comments = null, string executedBy = null);
        /// <summary>
        /// Takes three positional strings, pkId, productVariant and fingerprintId, all of the same
        /// type. Swapping any two still compiles, so named arguments are the way to catch a
        /// misordered call.
        /// </summary>
        void DeleteFingerprintWithProductKeyVariant(string pkId, string productVariant, string fingerprintId, string comments = null, string executedBy = null);
        ApiResponse<object> DeleteFingerprintWithProductKeyVariantWithHttpInfo(string pkId, string productVariant, string fingerprintId, string comments = null, string executedBy = null);
        /// <summary>
        /// Keyed by entitlementId and fingerprintId, matching the pair the entitlement operations
        /// use.
        /// </summary>
        void DeleteFingerprints(string entitlementId, string fingerprintId, string comments = null, string executedBy = null);
        ApiResponse<object> DeleteFingerprintsWithHttpInfo(string entitlementId, string fingerprintId, string comments = null, string executedBy = null);
        /// <summary>
        /// Only entitlementId is required. pageStartIndex and pageSize are uint?, so negative
        /// values cannot be passed and null means omitted. sortByAsc and sortByDesc are separate
        /// optional strings, and the signature does not stop both from being given.
        /// </summary>
        EntitlementFingerprints GetEntlFingerprints(string entitlementId, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        ApiResponse<EntitlementFingerprints> GetEntlFingerprintsWithHttpInfo(string entitlementId, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        /// <summary>
        /// Has no optional parameters, so both customerId and fingerprintId must be given.
        /// </summary>
        Fingerprint GetFingerprint(string customerId, string fingerprintId);
        ApiResponse<Fingerprint> GetFingerprintWithHttpInfo(string customerId, string fingerprintId);
        /// <summary>
        /// Has the same filter and paging parameters as the entitlement listing, but is keyed by
        /// pkId and returns ProductKeyFingerprints.
        /// </summary>
        ProductKeyFingerprints GetPrdkFingerprints(string pkId, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        ApiResponse<ProductKeyFingerprints> GetPrdkFingerprintsWithHttpInfo(string pkId, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        /// <summary>
        /// productVariant comes before friendlyName, so every later optional parameter sits one
        /// position further right than in the pkId-only listing.
        /// </summary>
        ProductVariantFingerprints GetVariantFingerprints(string pkId, string productVariant, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        ApiResponse<ProductVariantFingerprints> GetVariantFingerprintsWithHttpInfo(string pkId, string productVariant, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        /// <summary>
        /// refId1 and refId2 sit between friendlyName and pageStartIndex. A positional call copied
        /// from the Get listings would land paging values on string parameters only if they were
        /// strings, so the uint? values would fail to compile there; named arguments avoid the
        /// mismatch.
        /// </summary>
        Fingerprints SearchFingerprints(string customerId, string friendlyName = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        ApiResponse<Fingerprints> SearchFingerprintsWithHttpInfo(string customerId, string friendlyName = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        /// <summary>
        /// The body type is Updatefingerprint, not Fingerprint, while the return type is
        /// Fingerprint, so the update payload and the result use different models.
        /// </summary>
        Fingerprint UpdateFingerprint(string customerId, string fingerprintId, Updatefingerprint body, string comments = null, string executedBy = null, bool? returnResource = default);
        ApiResponse<Fingerprint> UpdateFingerprintWithHttpInfo(string customerId, string fingerprintId, Updatefingerprint body, string comments = null, string executedBy = null, bool? returnResource = default);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// The asynchronous region mirrors the synchronous one parameter for parameter. The suffix
        /// order is AsyncWithHttpInfo, not WithHttpInfoAsync, which matters when locating the
        /// matching member.
        /// </summary>
        Task<Fingerprint> AddFingerprintAsync(string customerId, Fingerprint body, string comments = null, string executedBy = null, bool? returnResource = default);
        Task<ApiResponse<Fingerprint>> AddFingerprintAsyncWithHttpInfo(string customerId, Fingerprint body, string comments = null, string executedBy = null, bool? returnResource = default);
        Task<EntitlementFingerprints> AssociateFingerprintAsync(string entitlementId, EntitlementFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        Task<ApiResponse<EntitlementFingerprints>> AssociateFingerprintAsyncWithHttpInfo(string entitlementId, EntitlementFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        Task<ProductVariantFingerprints> AssociateFingerprintWithLineitemVariantAsync(string pkId, string productVariant, ProductVariantFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        Task<ApiResponse<ProductVariantFingerprints>> AssociateFingerprintWithLineitemVariantAsyncWithHttpInfo(string pkId, string productVariant, ProductVariantFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        Task<ProductKeyFingerprints> AssociateFingerprintWithProductKeyAsync(string pkId, ProductKeyFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        Task<ApiResponse<ProductKeyFingerprints>> AssociateFingerprintWithProductKeyAsyncWithHttpInfo(string pkId, ProductKeyFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default);
        /// <summary>
        /// Returns a non-generic Task, matching the void synchronous delete, so awaiting it yields
        /// no value.
        /// </summary>
        Task DeleteFingerprintWithProductKeyAsync(string pkId, string fingerprintId, string comments = null, string executedBy = null);
        Task<ApiResponse<object>> DeleteFingerprintWithProductKeyAsyncWithHttpInfo(string pkId, string fingerprintId, string comments = null, string executedBy = null);
        Task DeleteFingerprintWithProductKeyVariantAsync(string pkId, string productVariant, string fingerprintId, string comments = null, string executedBy = null);
        Task<ApiResponse<object>> DeleteFingerprintWithProductKeyVariantAsyncWithHttpInfo(string pkId, string productVariant, string fingerprintId, string comments = null, string executedBy = null);
        Task DeleteFingerprintsAsync(string entitlementId, string fingerprintId, string comments = null, string executedBy = null);
        Task<ApiResponse<object>> DeleteFingerprintsAsyncWithHttpInfo(string entitlementId, string fingerprintId, string comments = null, string executedBy = null);
        Task<EntitlementFingerprints> GetEntlFingerprintsAsync(string entitlementId, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<ApiResponse<EntitlementFingerprints>> GetEntlFingerprintsAsyncWithHttpInfo(string entitlementId, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<Fingerprint> GetFingerprintAsync(string customerId, string fingerprintId);
        Task<ApiResponse<Fingerprint>> GetFingerprintAsyncWithHttpInfo(string customerId, string fingerprintId);
        Task<ProductKeyFingerprints> GetPrdkFingerprintsAsync(string pkId, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<ApiResponse<ProductKeyFingerprints>> GetPrdkFingerprintsAsyncWithHttpInfo(string pkId, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<ProductVariantFingerprints> GetVariantFingerprintsAsync(string pkId, string productVariant, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<ApiResponse<ProductVariantFingerprints>> GetVariantFingerprintsAsyncWithHttpInfo(string pkId, string productVariant, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        /// <summary>
        /// Returns Fingerprints, a separate collection model, rather than the single Fingerprint
        /// used by the get, add and update operations.
        /// </summary>
        Task<Fingerprints> SearchFingerprintsAsync(string customerId, string friendlyName = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<ApiResponse<Fingerprints>> SearchFingerprintsAsyncWithHttpInfo(string customerId, string friendlyName = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null);
        Task<Fingerprint> UpdateFingerprintAsync(string customerId, string fingerprintId, Updatefingerprint body, string comments = null, string executedBy = null, bool? returnResource = default);
        Task<ApiResponse<Fingerprint>> UpdateFingerprintAsyncWithHttpInfo(string customerId, string fingerprintId, Updatefingerprint body, string comments = null, string executedBy = null, bool? returnResource = default);
        #endregion Asynchronous Operations
    }
}
