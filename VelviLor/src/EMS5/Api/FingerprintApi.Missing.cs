using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of FingerprintApi that no piece holds, written as ReportApi has them: the client works on the given
    /// configuration (the shared default without one) and errors come back through the default exception factory.
    /// </summary>
    public partial class FingerprintApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public FingerprintApi(Configuration configuration = null)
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

        // The members of IFingerprintApi that no piece holds: over their other form where a piece holds it.
        public Fingerprint AddFingerprint(string customerId, Fingerprint body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AddFingerprint");
        public ApiResponse<Fingerprint> AddFingerprintWithHttpInfo(string customerId, Fingerprint body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AddFingerprint");
        public EntitlementFingerprints AssociateFingerprint(string entitlementId, EntitlementFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprint");
        public ApiResponse<EntitlementFingerprints> AssociateFingerprintWithHttpInfo(string entitlementId, EntitlementFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprint");
        public ProductVariantFingerprints AssociateFingerprintWithLineitemVariant(string pkId, string productVariant, ProductVariantFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprintWithLineitemVariant");
        public ApiResponse<ProductVariantFingerprints> AssociateFingerprintWithLineitemVariantWithHttpInfo(string pkId, string productVariant, ProductVariantFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprintWithLineitemVariant");
        public ProductKeyFingerprints AssociateFingerprintWithProductKey(string pkId, ProductKeyFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprintWithProductKey");
        public ApiResponse<ProductKeyFingerprints> AssociateFingerprintWithProductKeyWithHttpInfo(string pkId, ProductKeyFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprintWithProductKey");
        public void DeleteFingerprintWithProductKey(string pkId, string fingerprintId, string comments = null, string executedBy = null) => Task.Run(() => DeleteFingerprintWithProductKeyAsyncWithHttpInfo(pkId, fingerprintId, comments, executedBy)).GetAwaiter().GetResult();
        public ApiResponse<object> DeleteFingerprintWithProductKeyWithHttpInfo(string pkId, string fingerprintId, string comments = null, string executedBy = null) => Task.Run(() => DeleteFingerprintWithProductKeyAsyncWithHttpInfo(pkId, fingerprintId, comments, executedBy)).GetAwaiter().GetResult();
        public void DeleteFingerprintWithProductKeyVariant(string pkId, string productVariant, string fingerprintId, string comments = null, string executedBy = null) => Task.Run(() => DeleteFingerprintWithProductKeyVariantAsyncWithHttpInfo(pkId, productVariant, fingerprintId, comments, executedBy)).GetAwaiter().GetResult();
        public ApiResponse<object> DeleteFingerprintWithProductKeyVariantWithHttpInfo(string pkId, string productVariant, string fingerprintId, string comments = null, string executedBy = null) => Task.Run(() => DeleteFingerprintWithProductKeyVariantAsyncWithHttpInfo(pkId, productVariant, fingerprintId, comments, executedBy)).GetAwaiter().GetResult();
        public ApiResponse<ProductVariantFingerprints> GetVariantFingerprintsWithHttpInfo(string pkId, string productVariant, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null) => throw NoPath("GetVariantFingerprints");
        public Fingerprints SearchFingerprints(string customerId, string friendlyName = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null) => Task.Run(() => SearchFingerprintsAsyncWithHttpInfo(customerId, friendlyName, refId1, refId2, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc)).GetAwaiter().GetResult().Data;
        public ApiResponse<Fingerprints> SearchFingerprintsWithHttpInfo(string customerId, string friendlyName = null, string refId1 = null, string refId2 = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null) => Task.Run(() => SearchFingerprintsAsyncWithHttpInfo(customerId, friendlyName, refId1, refId2, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc)).GetAwaiter().GetResult();
        public Task<Fingerprint> AddFingerprintAsync(string customerId, Fingerprint body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AddFingerprint");
        public Task<ApiResponse<Fingerprint>> AddFingerprintAsyncWithHttpInfo(string customerId, Fingerprint body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AddFingerprint");
        public Task<EntitlementFingerprints> AssociateFingerprintAsync(string entitlementId, EntitlementFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprint");
        public Task<ApiResponse<EntitlementFingerprints>> AssociateFingerprintAsyncWithHttpInfo(string entitlementId, EntitlementFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprint");
        public Task<ProductVariantFingerprints> AssociateFingerprintWithLineitemVariantAsync(string pkId, string productVariant, ProductVariantFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprintWithLineitemVariant");
        public Task<ApiResponse<ProductVariantFingerprints>> AssociateFingerprintWithLineitemVariantAsyncWithHttpInfo(string pkId, string productVariant, ProductVariantFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprintWithLineitemVariant");
        public Task<ProductKeyFingerprints> AssociateFingerprintWithProductKeyAsync(string pkId, ProductKeyFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprintWithProductKey");
        public Task<ApiResponse<ProductKeyFingerprints>> AssociateFingerprintWithProductKeyAsyncWithHttpInfo(string pkId, ProductKeyFingerprints body, string comments = null, string executedBy = null, bool? returnResource = default) => throw NoPath("AssociateFingerprintWithProductKey");
        public Task DeleteFingerprintWithProductKeyAsync(string pkId, string fingerprintId, string comments = null, string executedBy = null) => DeleteFingerprintWithProductKeyAsyncWithHttpInfo(pkId, fingerprintId, comments, executedBy);
        public Task<ApiResponse<ProductVariantFingerprints>> GetVariantFingerprintsAsyncWithHttpInfo(string pkId, string productVariant, string friendlyName = null, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = null, string sortByAsc = null, string sortByDesc = null) => throw NoPath("GetVariantFingerprints");
    }
}
