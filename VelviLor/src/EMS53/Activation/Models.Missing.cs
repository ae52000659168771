using System.Collections.Generic;
using Newtonsoft.Json;

// EMS 5.3 activation models that ActivationApiClt, the models in the commit and EMS53Helper name but that did not
// come. Each is written from its uses: the members something reads or sets, under the JSON names of the service's
// fields; a model whose members nothing reads holds none.
namespace VelviLor.EMS53.Activation
{
    /// <summary>The body of an activation request: the bulk activation to make.</summary>
    public class AddActivationBody
    {
        [JsonProperty("bulkActivation", NullValueHandling = NullValueHandling.Ignore)]
        public BulkActivation BulkActivation { get; set; }
    }

    /// <summary>The product keys to draw on, the activation attributes (the lock code) or, for LDK keys, the machine's C2V.</summary>
    public class BulkActivation
    {
        [JsonProperty("activationProductKeys", NullValueHandling = NullValueHandling.Ignore)]
        public BulkActivationProductKeys ActivationProductKeys { get; set; }

        [JsonProperty("activationAttributes", NullValueHandling = NullValueHandling.Ignore)]
        public BulkActivationAttributes ActivationAttributes { get; set; }

        [JsonProperty("extnLDK", NullValueHandling = NullValueHandling.Ignore)]
        public ActivationExtnLDK ExtnLDK { get; set; }
    }

    public class BulkActivationProductKeys
    {
        [JsonProperty("activationProductKey", NullValueHandling = NullValueHandling.Ignore)]
        public List<BulkActivationProductKey> ActivationProductKey { get; set; }
    }

    public class BulkActivationProductKey
    {
        [JsonProperty("pkId", NullValueHandling = NullValueHandling.Ignore)]
        public string PkId { get; set; }

        [JsonProperty("activationQuantity", NullValueHandling = NullValueHandling.Ignore)]
        public int? ActivationQuantity { get; set; }
    }

    public class BulkActivationAttributes
    {
        [JsonProperty("activationAttribute", NullValueHandling = NullValueHandling.Ignore)]
        public List<BulkActivationAttribute> ActivationAttribute { get; set; }
    }

    public class BulkActivationAttribute
    {
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty("associatedAttribute", NullValueHandling = NullValueHandling.Ignore)]
        public AssociatedAttribute AssociatedAttribute { get; set; }
    }

    public class AssociatedAttribute
    {
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        [JsonProperty("mandatory", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Mandatory { get; set; }
    }

    public class ActivationExtnLDK
    {
        [JsonProperty("c2v", NullValueHandling = NullValueHandling.Ignore)]
        public string C2V { get; set; }
    }

    /// <summary>The answer to a permission-ticket request.</summary>
    public class GeneratePermissionTicketsResponse
    {
        [JsonProperty("revocation", NullValueHandling = NullValueHandling.Ignore)]
        public Revocation Revocation { get; set; }
    }

    public class Revocation
    {
        [JsonProperty("permissionTickets", NullValueHandling = NullValueHandling.Ignore)]
        public PermissionTickets PermissionTickets { get; set; }
    }

    public class PermissionTickets
    {
        [JsonProperty("permissionTicket", NullValueHandling = NullValueHandling.Ignore)]
        public string PermissionTicket { get; set; }
    }

    /// <summary>The body that hands the machine's revocation proof back.</summary>
    public class SubmitRevokeProofsBody
    {
        [JsonProperty("revocation", NullValueHandling = NullValueHandling.Ignore)]
        public SubmitRevokeProofsBodyRevocation Revocation { get; set; }
    }

    public class SubmitRevokeProofsBodyRevocation
    {
        [JsonProperty("revokeProofs", NullValueHandling = NullValueHandling.Ignore)]
        public RevokeProofs RevokeProofs { get; set; }
    }

    public class RevokeProofs
    {
        [JsonProperty("revokeProof", NullValueHandling = NullValueHandling.Ignore)]
        public string RevokeProof { get; set; }
    }

    public class LicenseKeys
    {
        [JsonProperty("licenseKey", NullValueHandling = NullValueHandling.Ignore)]
        public List<LicenseKey> LicenseKey { get; set; }
    }

    public class LicenseKey
    {
        [JsonProperty("key", NullValueHandling = NullValueHandling.Ignore)]
        public string Key { get; set; }
    }

    // Models that only stand as a member type or a query parameter: nothing reads a member of them.
    public class ActivationItem { }
    public class ActivationAttributes { }
    public class Device { }
    public class ResultantStates { }
    public class Downloads { }
    public class CustomAttributes { }
    public class LicenseGrant { }
    public enum SearchPattern { }
}
