using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of EntitlementApi that no piece holds, written as ReportApi has them: the client works on the given
    /// configuration (the shared default without one) and errors come back through the default exception factory.
    /// </summary>
    public partial class EntitlementApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public EntitlementApi(Configuration configuration = null)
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

        // The blocking form of GetEntitlementAsync, waited for off the caller's thread.
        public Entitlement GetEntitlement(string entitlementId)
        {
            return Task.Run(() => GetEntitlementAsync(entitlementId)).GetAwaiter().GetResult();
        }

        public ApiResponse<object> PartiallyUpdateNameUsersWithHttpInfo(string pkId, NamedUsers body)
        {
            return Task.Run(() => PartiallyUpdateNameUsersAsyncWithHttpInfo(pkId, body)).GetAwaiter().GetResult();
        }

        public ApiResponse<Entitlement> UpdateEntitlementWithHttpInfo(string entitlementId, Entitlement body, string comments = null, string executedBy = null, bool? returnResource = null) => throw NoPath("UpdateEntitlement");

        // Declared by no piece's request (its path, verb and body are in no part), so it cannot be sent.
        private static System.NotSupportedException NoPath(string operation)
        {
            return new System.NotSupportedException("The request of the EMS operation " + operation + " is in no part of the commit.");
        }
    }
}
