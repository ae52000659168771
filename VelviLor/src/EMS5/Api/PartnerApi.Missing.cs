using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of PartnerApi that no piece holds, written as ReportApi has them: the client works on the given
    /// configuration (the shared default without one) and errors come back through the default exception factory.
    /// </summary>
    public partial class PartnerApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public PartnerApi(Configuration configuration = null)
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

        public ApiResponse<Partner> GetPartnerWithHttpInfo(string partnerId)
        {
            return Task.Run(() => GetPartnerAsyncWithHttpInfo(partnerId)).GetAwaiter().GetResult();
        }

        public Task<ApiResponse<Partners>> SearchPartnersAsyncWithHttpInfo(string id = null, string state = null, string name = null, string refId1 = null, string refId2 = null, string identifier = null, string externalId = null, uint? pageStartIndex = null, uint? pageSize = null, string searchPattern = null, string sortByAsc = null, string sortByDesc = null, string creationDateFrom = null, string creationDateTo = null, string raw = null, string embed = null)
        {
            return Task.Run(() => SearchPartnersWithHttpInfo(id, state, name, refId1, refId2, identifier, externalId, pageStartIndex, pageSize, searchPattern, sortByAsc, sortByDesc, creationDateFrom, creationDateTo, raw, embed));
        }

        public Task<ApiResponse<PartnerUser>> GetPartnerUserAsyncWithHttpInfo(string partnerId, string userId) => throw NoPath("GetPartnerUser");

        // Declared by no piece's request (its path, verb and body are in no part), so it cannot be sent.
        private static System.NotSupportedException NoPath(string operation)
        {
            return new System.NotSupportedException("The request of the EMS operation " + operation + " is in no part of the commit.");
        }
    }
}
