using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The members of ActivationApi that no piece holds, written as ReportApi has them: the client works on the given
    /// configuration (the shared default without one) and errors come back through the default exception factory.
    /// </summary>
    public partial class ActivationApi
    {
        private ExceptionFactory _exceptionFactory = (name, response) => null;

        public ActivationApi(Configuration configuration = null)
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

        public ApiResponse<Activation> CancelActivationWithHttpInfo(string activationId, string comments, string executedBy)
        {
            return Task.Run(() => CancelActivationAsyncWithHttpInfo(activationId, comments, executedBy)).GetAwaiter().GetResult();
        }

        public ApiResponse<Activations> ActivateOnDemandLicenseWithHttpInfo(string productId = null, string scope = null, LockCodeRequest lockingCode = null, string hostIdType = null) => throw NoPath("ActivateOnDemandLicense");
        public Task<ApiResponse<Activations>> ActivateOnDemandLicenseAsyncWithHttpInfo(string productId = null, string scope = null, LockCodeRequest lockingCode = null, string hostIdType = null, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken)) => throw NoPath("ActivateOnDemandLicense");

        public Activation PartialUpdateActivation(string activationId, Activation body, string comments = null, string executedBy = null, bool? returnResource = null)
        {
            return PartialUpdateActivationWithHttpInfo(activationId, body, comments, executedBy, returnResource).Data;
        }

        // The activation search is the query that GetActivationsAsyncWithHttpInfo sends; the blocking form waits for it off
        // the caller's thread, so a window's thread does not wait on itself.
        public ApiResponse<Activations> SearchActivationWithHttpInfo(string aId = null, string externalId = null, string groupActivationId = null, bool? peerActivations = null, string deviceName = null, string fingerprintFriendlyName = null, string lockCode = null, string creationDateFrom = null, string creationDateTo = null, string eId = null, string entId = null, string productId = null, string productNames = null, string productExternalId = null, string productKey = null, string suiteId = null, string productSuites = null, string namespaceName = null, string customerId = null, string customerName = null, string contactName = null, string contactEmailId = null, string state = null, string sortByAsc = null, string sortByDesc = null, string channelPartner = null, string raw = null, bool? isTest = null, string searchPattern = null, uint? pageStartIndex = null, uint? pageSize = null, string embed = null)
        {
            return Task.Run(() => SearchActivationAsyncWithHttpInfo(aId, externalId, groupActivationId, peerActivations, deviceName, fingerprintFriendlyName, lockCode, creationDateFrom, creationDateTo, eId, entId, productId, productNames, productExternalId, productKey, suiteId, productSuites, namespaceName, customerId, customerName, contactName, contactEmailId, state, sortByAsc, sortByDesc, channelPartner, raw, isTest, searchPattern, pageStartIndex, pageSize, embed)).GetAwaiter().GetResult();
        }

        public Task<ApiResponse<Activations>> SearchActivationAsyncWithHttpInfo(string aId = null, string externalId = null, string groupActivationId = null, bool? peerActivations = null, string deviceName = null, string fingerprintFriendlyName = null, string lockCode = null, string creationDateFrom = null, string creationDateTo = null, string eId = null, string entId = null, string productId = null, string productNames = null, string productExternalId = null, string productKey = null, string suiteId = null, string productSuites = null, string namespaceName = null, string customerId = null, string customerName = null, string contactName = null, string contactEmailId = null, string state = null, string sortByAsc = null, string sortByDesc = null, string channelPartner = null, string raw = null, bool? isTest = null, string searchPattern = null, uint? pageStartIndex = null, uint? pageSize = null, string embed = null)
        {
            return GetActivationsAsyncWithHttpInfo(aId, externalId, groupActivationId, peerActivations, deviceName, fingerprintFriendlyName, lockCode, creationDateFrom, creationDateTo, eId, entId, productId, productNames, productExternalId, productKey, suiteId, productSuites, namespaceName, customerId, customerName, contactName, contactEmailId, state, sortByAsc, sortByDesc, channelPartner, raw, isTest, searchPattern, pageStartIndex, pageSize, embed);
        }

        public void SubmitRevokeProof(string activationId, Body body, string comments = null, string executedBy = null)
        {
            SubmitRevokeProofWithHttpInfo(activationId, body, comments, executedBy);
        }

        public ApiResponse<object> SubmitRevokeProofWithHttpInfo(string activationId, Body body, string comments = null, string executedBy = null)
        {
            return Task.Run(() => SubmitRevokeProofAsyncWithHttpInfo(activationId, body, comments, executedBy)).GetAwaiter().GetResult();
        }

        // The operations below are declared by IActivationApi, but no piece holds their request (its path, verb and body),
        // so they cannot be sent.
        private static System.NotSupportedException NoPath(string operation)
        {
            return new System.NotSupportedException("The request of the EMS operation " + operation + " is in no part of the commit.");
        }

        public Activations AddActivation(BulkActivation body, string comments=null, string executedBy=null, bool? returnResource=null) => throw NoPath("AddActivation");
        public ApiResponse<Activations> AddActivationWithHttpInfo(BulkActivation body, string comments=null, string executedBy=null, bool? returnResource=null) => throw NoPath("AddActivation");
        public void BulkMarkRevoke(BulkMarkRevoke body, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("BulkMarkRevoke");
        public ApiResponse<object> BulkMarkRevokeWithHttpInfo(BulkMarkRevoke body, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("BulkMarkRevoke");
        public void ConfirmRevoke(string activationId, uint? recreditQuantity=null, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("ConfirmRevoke");
        public ApiResponse<object> ConfirmRevokeWithHttpInfo(string activationId, uint? recreditQuantity=null, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("ConfirmRevoke");
        public void CustomRevoke(string activationId, string deactivationCode=null, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("CustomRevoke");
        public ApiResponse<object> CustomRevokeWithHttpInfo(string activationId, string deactivationCode=null, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("CustomRevoke");
        public Revocation GeneratePermissionTicket(string activationId, string comments=null, string executedBy=null) => throw NoPath("GeneratePermissionTicket");
        public ApiResponse<Revocation> GeneratePermissionTicketWithHttpInfo(string activationId, string comments=null, string executedBy=null) => throw NoPath("GeneratePermissionTicket");
        public Activation GetActivation(string activationId) => throw NoPath("GetActivation");
        public ApiResponse<Activation> GetActivationWithHttpInfo(string activationId) => throw NoPath("GetActivation");
        public void MarkRevoke(string activationId, string performedBy=null, bool? sendNotification=null, string executedBy=null) => throw NoPath("MarkRevoke");
        public ApiResponse<object> MarkRevokeWithHttpInfo(string activationId, string performedBy=null, bool? sendNotification=null, string executedBy=null) => throw NoPath("MarkRevoke");
        public void PartialUpdateActivatees(string activationId, Activatees body, string comments=null, string executedBy=null) => throw NoPath("PartialUpdateActivatees");
        public ApiResponse<object> PartialUpdateActivateesWithHttpInfo(string activationId, Activatees body, string comments=null, string executedBy=null) => throw NoPath("PartialUpdateActivatees");
        public ApiResponse<Activation> RenewActivationWithHttpInfo(string activationId, string comments=null, string executedBy=null) => throw NoPath("RenewActivation");
        public System.Threading.Tasks.Task<Activations> AddActivationAsync(BulkActivation body, string comments=null, string executedBy=null, bool? returnResource=null) => throw NoPath("AddActivation");
        public System.Threading.Tasks.Task<ApiResponse<Activations>> AddActivationAsyncWithHttpInfo(BulkActivation body, string comments=null, string executedBy=null, bool? returnResource=null) => throw NoPath("AddActivation");
        public System.Threading.Tasks.Task BulkMarkRevokeAsync(BulkMarkRevoke body, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("BulkMarkRevoke");
        public System.Threading.Tasks.Task<ApiResponse<object>> BulkMarkRevokeAsyncWithHttpInfo(BulkMarkRevoke body, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("BulkMarkRevoke");
        public System.Threading.Tasks.Task ConfirmRevokeAsync(string activationId, uint? recreditQuantity=null, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("ConfirmRevoke");
        public System.Threading.Tasks.Task<ApiResponse<object>> ConfirmRevokeAsyncWithHttpInfo(string activationId, uint? recreditQuantity=null, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("ConfirmRevoke");
        public System.Threading.Tasks.Task CustomRevokeAsync(string activationId, string deactivationCode=null, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("CustomRevoke");
        public System.Threading.Tasks.Task<ApiResponse<object>> CustomRevokeAsyncWithHttpInfo(string activationId, string deactivationCode=null, bool? sendNotification=null, string comments=null, string executedBy=null) => throw NoPath("CustomRevoke");
        public System.Threading.Tasks.Task<Revocation> GeneratePermissionTicketAsync(string activationId, string comments=null, string executedBy=null) => throw NoPath("GeneratePermissionTicket");
        public System.Threading.Tasks.Task<ApiResponse<Revocation>> GeneratePermissionTicketAsyncWithHttpInfo(string activationId, string comments=null, string executedBy=null) => throw NoPath("GeneratePermissionTicket");
        public System.Threading.Tasks.Task<Activation> GetActivationAsync(string activationId) => throw NoPath("GetActivation");
        public System.Threading.Tasks.Task<ApiResponse<Activation>> GetActivationAsyncWithHttpInfo(string activationId) => throw NoPath("GetActivation");
        public System.Threading.Tasks.Task MarkRevokeAsync(string activationId, string performedBy=null, bool? sendNotification=null, string executedBy=null) => throw NoPath("MarkRevoke");
        public System.Threading.Tasks.Task<ApiResponse<object>> MarkRevokeAsyncWithHttpInfo(string activationId, string performedBy=null, bool? sendNotification=null, string executedBy=null) => throw NoPath("MarkRevoke");
        public System.Threading.Tasks.Task PartialUpdateActivateesAsync(string activationId, Activatees body, string comments=null, string executedBy=null) => throw NoPath("PartialUpdateActivatees");
        public System.Threading.Tasks.Task<ApiResponse<object>> PartialUpdateActivateesAsyncWithHttpInfo(string activationId, Activatees body, string comments=null, string executedBy=null) => throw NoPath("PartialUpdateActivatees");
        public System.Threading.Tasks.Task<Activation> RenewActivationAsync(string activationId, string comments=null, string executedBy=null) => throw NoPath("RenewActivation");
        public System.Threading.Tasks.Task<ApiResponse<Activation>> RenewActivationAsyncWithHttpInfo(string activationId, string comments=null, string executedBy=null) => throw NoPath("RenewActivation");
    }
}
