using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of ProductSuiteApi that no piece holds, written as FeatureApi has them: the client works on the given
    /// configuration (the shared default without one), errors come back through the default exception factory, and a
    /// blocking or async form runs the other form that a piece holds.
    /// </summary>
    public partial class ProductSuiteApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public ProductSuiteApi(Configuration configuration = null)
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

        public ProductSuite PartialUpdateProductSuite(string suiteId, ProductSuite body, bool? returnResource = default) => PartialUpdateProductSuiteWithHttpInfo(suiteId, body, returnResource).Data;
        public ApiResponse<ProductSuite> PartialUpdateProductSuiteWithHttpInfo(string suiteId, ProductSuite body, bool? returnResource = default) => Task.Run(() => PartialUpdateProductSuiteAsyncWithHttpInfo(suiteId, body, returnResource)).GetAwaiter().GetResult();

        public ProductSuites SearchProductSuites(string id = default, string namespaceId = default, string namespaceName = default, string name = default, string version = default, string state = default, string refId1 = default, string refId2 = default, string productId = default, string productName = default, string featureId = default, string featureName = default, string licenseModelId = default, string licenseModelName = default, uint? pageStartIndex = default, uint? pageSize = default, string searchPattern = default, string sortByAsc = default, string sortByDesc = default, string creationDateFrom = default, string creationDateTo = default, string raw = default, string embed = default)
            => SearchProductSuitesWithHttpInfo(id, namespaceId, namespaceName, name, version, state, refId1, refId2, productId, productName, featureId, featureName, licenseModelId, licenseModelName, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed).Data;

        public Task<ApiResponse<object>> UpdateProductAssociationAsyncWithHttpInfo(string suiteId, ProductSuiteProducts body) => Task.Run(() => UpdateProductAssociationWithHttpInfo(suiteId, body));

        public ProductSuite AddProductSuite(ProductSuite body, bool? returnResource = default) => throw NoPath("AddProductSuite");
        public ApiResponse<ProductSuite> AddProductSuiteWithHttpInfo(ProductSuite body, bool? returnResource = default) => throw NoPath("AddProductSuite");
        public Task<ProductSuite> AddProductSuiteAsync(ProductSuite body, bool? returnResource = default) => throw NoPath("AddProductSuite");
        public Task<ApiResponse<ProductSuite>> AddProductSuiteAsyncWithHttpInfo(ProductSuite body, bool? returnResource = default) => throw NoPath("AddProductSuite");
        public void DeleteProductAssociation(string suiteId, string id) => throw NoPath("DeleteProductAssociation");
        public ApiResponse<object> DeleteProductAssociationWithHttpInfo(string suiteId, string id) => throw NoPath("DeleteProductAssociation");
        public Task DeleteProductAssociationAsync(string suiteId, string id) => throw NoPath("DeleteProductAssociation");
        public Task<ApiResponse<object>> DeleteProductAssociationAsyncWithHttpInfo(string suiteId, string id) => throw NoPath("DeleteProductAssociation");
        public void DeleteProductSuite(string suiteId) => throw NoPath("DeleteProductSuite");
        public ApiResponse<object> DeleteProductSuiteWithHttpInfo(string suiteId) => throw NoPath("DeleteProductSuite");
        public Task DeleteProductSuiteAsync(string suiteId) => throw NoPath("DeleteProductSuite");
        public Task<ApiResponse<object>> DeleteProductSuiteAsyncWithHttpInfo(string suiteId) => throw NoPath("DeleteProductSuite");
        public ProductSuite GetProductSuite(string suiteId) => throw NoPath("GetProductSuite");
        public ApiResponse<ProductSuite> GetProductSuiteWithHttpInfo(string suiteId) => throw NoPath("GetProductSuite");
        public Task<ProductSuite> GetProductSuiteAsync(string suiteId) => throw NoPath("GetProductSuite");
        public Task<ApiResponse<ProductSuite>> GetProductSuiteAsyncWithHttpInfo(string suiteId) => throw NoPath("GetProductSuite");
        public void PartialUpdateProductAssociation(string suiteId, ProductSuiteProducts body) => throw NoPath("PartialUpdateProductAssociation");
        public ApiResponse<object> PartialUpdateProductAssociationWithHttpInfo(string suiteId, ProductSuiteProducts body) => throw NoPath("PartialUpdateProductAssociation");
        public Task PartialUpdateProductAssociationAsync(string suiteId, ProductSuiteProducts body) => throw NoPath("PartialUpdateProductAssociation");
        public Task<ApiResponse<object>> PartialUpdateProductAssociationAsyncWithHttpInfo(string suiteId, ProductSuiteProducts body) => throw NoPath("PartialUpdateProductAssociation");
        public ProductSuite UpdateProductSuite(string suiteId, ProductSuite body, bool? returnResource = default) => throw NoPath("UpdateProductSuite");
        public ApiResponse<ProductSuite> UpdateProductSuiteWithHttpInfo(string suiteId, ProductSuite body, bool? returnResource = default) => throw NoPath("UpdateProductSuite");
        public Task<ProductSuite> UpdateProductSuiteAsync(string suiteId, ProductSuite body, bool? returnResource = default) => throw NoPath("UpdateProductSuite");
        public Task<ApiResponse<ProductSuite>> UpdateProductSuiteAsyncWithHttpInfo(string suiteId, ProductSuite body, bool? returnResource = default) => throw NoPath("UpdateProductSuite");

        // Declared by no piece's request (its path, verb and body are in no part), so it cannot be sent.
        private static System.NotSupportedException NoPath(string operation)
        {
            return new System.NotSupportedException("The request of the EMS operation " + operation + " is in no part of the commit.");
        }
    }
}
