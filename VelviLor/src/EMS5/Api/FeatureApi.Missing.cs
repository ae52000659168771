using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of FeatureApi that no piece holds, written as ReportApi has them: the client works on the given
    /// configuration (the shared default without one) and errors come back through the default exception factory.
    /// </summary>
    public partial class FeatureApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public FeatureApi(Configuration configuration = null)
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

        public ApiResponse<Feature> UpdateFeatureWithHttpInfo(string featureId, Feature body, bool? returnResource = null) => throw NoPath("UpdateFeature");
        public Task<ApiResponse<Feature>> UpdateFeatureAsyncWithHttpInfo(string featureId, Feature body, bool? returnResource = null) => throw NoPath("UpdateFeature");

        // Declared by no piece's request (its path, verb and body are in no part), so it cannot be sent.
        private static System.NotSupportedException NoPath(string operation)
        {
            return new System.NotSupportedException("The request of the EMS operation " + operation + " is in no part of the commit.");
        }
    }
}
