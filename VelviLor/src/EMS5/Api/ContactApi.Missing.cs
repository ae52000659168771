using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of ContactApi that no piece holds, written as ReportApi has them: the client works on the given
    /// configuration (the shared default without one) and errors come back through the default exception factory.
    /// </summary>
    public partial class ContactApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public ContactApi(Configuration configuration = null)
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
    }
}
