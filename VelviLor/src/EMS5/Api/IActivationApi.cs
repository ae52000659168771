/*
 * Declares the client contract for activation operations: adding, reading, searching, renewing and
 * partly updating activations, plus a set of revocation calls keyed by activation id or by a bulk
 * body. Every operation comes in four forms with the same parameters: a synchronous call returning
 * the model or nothing, a WithHttpInfo call returning ApiResponse of that model, and the two
 * matching forms returning System.Threading.Tasks.Task. Calls with no result model use
 * ApiResponse<object> in their WithHttpInfo forms. Optional arguments default to null, so callers
 * name only the ones they need.
 */
using System.Threading.Tasks;
using VelviLor.EMS5.Client;
using VelviLor.EMS5.Model;

namespace VelviLor.EMS5.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public interface IActivationApi : IApiAccessor {
	/// <summary>
	/// Takes one BulkActivation body and returns the plural Activations model; returnResource is a
	/// nullable bool, so it has three states: null, true or false.
	/// </summary>
	Activations AddActivation(BulkActivation body, string comments=null, string executedBy=null, bool? returnResource=null);
	/// <summary>
	/// Same arguments as AddActivation, but the Activations result comes wrapped in
	/// ApiResponse&lt;Activations&gt; instead of bare.
	/// </summary>
	ApiResponse<Activations> AddActivationWithHttpInfo(BulkActivation body, string comments=null, string executedBy=null, bool? returnResource=null);
	/// <summary>
	/// Acts on a BulkMarkRevoke body rather than a single activation id and returns nothing;
	/// sendNotification is a nullable flag.
	/// </summary>
	void BulkMarkRevoke(BulkMarkRevoke body, bool? sendNotification=null, string comments=null, string executedBy=null);
	ApiResponse<object> BulkMarkRevokeWithHttpInfo(BulkMarkRevoke body, bool? sendNotification=null, string comments=null, string executedBy=null);
	/// <summary>
	/// recreditQuantity is a nullable unsigned int, so a negative count cannot be passed, and null
	/// is its default.
	/// </summary>
	void ConfirmRevoke(string activationId, uint? recreditQuantity=null, bool? sendNotification=null, string comments=null, string executedBy=null);
	ApiResponse<object> ConfirmRevokeWithHttpInfo(string activationId, uint? recreditQuantity=null, bool? sendNotification=null, string comments=null, string executedBy=null);
	/// <summary>
	/// Same shape as ConfirmRevoke except that a string deactivationCode takes the place of
	/// recreditQuantity.
	/// </summary>
	void CustomRevoke(string activationId, string deactivationCode=null, bool? sendNotification=null, string comments=null, string executedBy=null);
	ApiResponse<object> CustomRevokeWithHttpInfo(string activationId, string deactivationCode=null, bool? sendNotification=null, string comments=null, string executedBy=null);
	/// <summary>
	/// Returns a Revocation model for the given activation id, unlike the other revocation calls
	/// here, which all return nothing.
	/// </summary>
	Revocation GeneratePermissionTicket(string activationId, string comments=null, string executedBy=null);
	ApiResponse<Revocation> GeneratePermissionTicketWithHttpInfo(string activationId, string comments=null, string executedBy=null);
	/// <summary>
	/// Takes only the activation id; it has no comments, executedBy or other optional arguments.
	/// </summary>
	Activation GetActivation(string activationId);
	ApiResponse<Activation> GetActivationWithHttpInfo(string activationId);
	/// <summary>
	/// Unlike its neighbours, this call has no comments argument and takes an optional performedBy
	/// string alongside executedBy.
	/// </summary>
	void MarkRevoke(string activationId, string performedBy=null, bool? sendNotification=null, string executedBy=null);
	ApiResponse<object> MarkRevokeWithHttpInfo(string activationId, string performedBy=null, bool? sendNotification=null, string executedBy=null);
	/// <summary>
	/// Sends an Activatees body for the activation named by activationId and returns nothing, while
	/// PartialUpdateActivation sends a whole Activation model and returns one.
	/// </summary>
	void PartialUpdateActivatees(string activationId, Activatees body, string comments=null, string executedBy=null);
	ApiResponse<object> PartialUpdateActivateesWithHttpInfo(string activationId, Activatees body, string comments=null, string executedBy=null);
	Activation PartialUpdateActivation(string activationId, Activation body, string comments=null, string executedBy=null, bool? returnResource=null);
	ApiResponse<Activation> PartialUpdateActivationWithHttpInfo(string activationId, Activation body, string comments=null, string executedBy=null, bool? returnResource=null);
	/// <summary>
	/// Rejects by activation id; its optional arguments match ConfirmRevoke without
	/// recreditQuantity.
	/// </summary>
	void RejectRevocation(string activationId, bool? sendNotification=null, string comments=null, string executedBy=null);
	ApiResponse<object> RejectRevocationWithHttpInfo(string activationId, bool? sendNotification=null, string comments=null, string executedBy=null);
	/// <summary>
	/// Renews by activation id alone with optional comments and executedBy, returning an Activation
	/// model.
	/// </summary>
	Activation RenewActivation(string activationId, string comments=null, string executedBy=null);
	ApiResponse<Activation> RenewActivationWithHttpInfo(string activationId, string comments=null, string executedBy=null);
	/// <summary>
	/// Every filter, sort, paging and embed argument is optional, so a call with none of them
	/// compiles; creationDateFrom and creationDateTo are plain strings, not DateTime values, and
	/// pageStartIndex and pageSize are unsigned, so neither can be negative.
	/// </summary>
	Activations SearchActivation(string aId=null, string externalId=null, string groupActivationId=null, bool? peerActivations=null, string deviceName=null, string fingerprintFriendlyName=null, string lockCode=null, string creationDateFrom=null, string creationDateTo=null, string eId=null, string entId=null, string productId=null, string productNames=null, string productExternalId=null, string productKey=null, string suiteId=null, string productSuites=null, string namespaceName=null, string customerId=null, string customerName=null, string contactName=null, string contactEmailId=null, string state=null, string sortByAsc=null, string sortByDesc=null, string channelPartner=null, string raw=null, bool? isTest=null, string searchPattern=null, uint? pageStartIndex=null, uint? pageSize=null, string embed=null);
	ApiResponse<Activations> SearchActivationWithHttpInfo(string aId=null, string externalId=null, string groupActivationId=null, bool? peerActivations=null, string deviceName=null, string fingerprintFriendlyName=null, string lockCode=null, string creationDateFrom=null, string creationDateTo=null, string eId=null, string entId=null, string productId=null, string productNames=null, string productExternalId=null, string productKey=null, string suiteId=null, string productSuites=null, string namespaceName=null, string customerId=null, string customerName=null, string contactName=null, string contactEmailId=null, string state=null, string sortByAsc=null, string sortByDesc=null, string channelPartner=null, string raw=null, bool? isTest=null, string searchPattern=null, uint? pageStartIndex=null, uint? pageSize=null, string embed=null);
	/// <summary>
	/// Carries the proof in a Body model together with the activation id.
	/// </summary>
	void SubmitRevokeProof(string activationId, Body body, string comments=null, string executedBy=null);
	ApiResponse<object> SubmitRevokeProofWithHttpInfo(string activationId, Body body, string comments=null, string executedBy=null);
	/// <summary>
	/// The asynchronous forms below mirror the synchronous ones above in the same order with the
	/// same parameters; awaiting one yields the same result type, and a call with no result becomes
	/// a plain Task.
	/// </summary>
	System.Threading.Tasks.Task<Activations> AddActivationAsync(BulkActivation body, string comments=null, string executedBy=null, bool? returnResource=null);
	/// <summary>
	/// Async comes before WithHttpInfo in the name, so this is the awaitable counterpart of
	/// AddActivationWithHttpInfo.
	/// </summary>
	System.Threading.Tasks.Task<ApiResponse<Activations>> AddActivationAsyncWithHttpInfo(BulkActivation body, string comments=null, string executedBy=null, bool? returnResource=null);
	System.Threading.Tasks.Task BulkMarkRevokeAsync(BulkMarkRevoke body, bool? sendNotification=null, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<object>> BulkMarkRevokeAsyncWithHttpInfo(BulkMarkRevoke body, bool? sendNotification=null, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task ConfirmRevokeAsync(string activationId, uint? recreditQuantity=null, bool? sendNotification=null, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<object>> ConfirmRevokeAsyncWithHttpInfo(string activationId, uint? recreditQuantity=null, bool? sendNotification=null, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task CustomRevokeAsync(string activationId, string deactivationCode=null, bool? sendNotification=null, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<object>> CustomRevokeAsyncWithHttpInfo(string activationId, string deactivationCode=null, bool? sendNotification=null, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<Revocation> GeneratePermissionTicketAsync(string activationId, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<Revocation>> GeneratePermissionTicketAsyncWithHttpInfo(string activationId, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<Activation> GetActivationAsync(string activationId);
	System.Threading.Tasks.Task<ApiResponse<Activation>> GetActivationAsyncWithHttpInfo(string activationId);
	System.Threading.Tasks.Task MarkRevokeAsync(string activationId, string performedBy=null, bool? sendNotification=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<object>> MarkRevokeAsyncWithHttpInfo(string activationId, string performedBy=null, bool? sendNotification=null, string executedBy=null);
	System.Threading.Tasks.Task PartialUpdateActivateesAsync(string activationId, Activatees body, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<object>> PartialUpdateActivateesAsyncWithHttpInfo(string activationId, Activatees body, string comments=null, string executedBy=null);
	/// <summary>
	/// returnResource stays nullable in the async form too, keeping the parameter lists identical.
	/// </summary>
	System.Threading.Tasks.Task<Activation> PartialUpdateActivationAsync(string activationId, Activation body, string comments=null, string executedBy=null, bool? returnResource=null);
	System.Threading.Tasks.Task<ApiResponse<Activation>> PartialUpdateActivationAsyncWithHttpInfo(string activationId, Activation body, string comments=null, string executedBy=null, bool? returnResource=null);
	System.Threading.Tasks.Task RejectRevocationAsync(string activationId, bool? sendNotification=null, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<object>> RejectRevocationAsyncWithHttpInfo(string activationId, bool? sendNotification=null, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<Activation> RenewActivationAsync(string activationId, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<Activation>> RenewActivationAsyncWithHttpInfo(string activationId, string comments=null, string executedBy=null);
	/// <summary>
	/// Has the same all-optional parameter list as SearchActivation, so changing one search
	/// signature needs the matching change in all four search forms.
	/// </summary>
	System.Threading.Tasks.Task<Activations> SearchActivationAsync(string aId=null, string externalId=null, string groupActivationId=null, bool? peerActivations=null, string deviceName=null, string fingerprintFriendlyName=null, string lockCode=null, string creationDateFrom=null, string creationDateTo=null, string eId=null, string entId=null, string productId=null, string productNames=null, string productExternalId=null, string productKey=null, string suiteId=null, string productSuites=null, string namespaceName=null, string customerId=null, string customerName=null, string contactName=null, string contactEmailId=null, string state=null, string sortByAsc=null, string sortByDesc=null, string channelPartner=null, string raw=null, bool? isTest=null, string searchPattern=null, uint? pageStartIndex=null, uint? pageSize=null, string embed=null);
	System.Threading.Tasks.Task<ApiResponse<Activations>> SearchActivationAsyncWithHttpInfo(string aId=null, string externalId=null, string groupActivationId=null, bool? peerActivations=null, string deviceName=null, string fingerprintFriendlyName=null, string lockCode=null, string creationDateFrom=null, string creationDateTo=null, string eId=null, string entId=null, string productId=null, string productNames=null, string productExternalId=null, string productKey=null, string suiteId=null, string productSuites=null, string namespaceName=null, string customerId=null, string customerName=null, string contactName=null, string contactEmailId=null, string state=null, string sortByAsc=null, string sortByDesc=null, string channelPartner=null, string raw=null, bool? isTest=null, string searchPattern=null, uint? pageStartIndex=null, uint? pageSize=null, string embed=null);
	System.Threading.Tasks.Task SubmitRevokeProofAsync(string activationId, Body body, string comments=null, string executedBy=null);
	System.Threading.Tasks.Task<ApiResponse<object>> SubmitRevokeProofAsyncWithHttpInfo(string activationId, Body body, string comments=null, string executedBy=null);
}
