
/*
 * Maps one activation record from a JSON reply onto a plain property bag that Newtonsoft.Json
 * reads and writes. Each property is a get/set over its own private field, and its JsonProperty
 * attribute gives the wire key. Required.Default lets a key be missing or null on read, and
 * NullValueHandling.Ignore drops null properties on write. Scalars are kept as strings or nullable
 * numbers and flags, the two audit timestamps are parsed to DateTimeOffset, and nested objects map
 * to their own types. Keys that no property claims are gathered in AdditionalProperties and
 * written back out.
 */
namespace VelviLor.EMS53.Activation
{
    /// <summary>
    /// One activation record. Every field is optional. Missing JSON fields stay null, and null
    /// fields are left out when written back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ActivationResponseActivation
    {
        /// <summary>
        /// Like every field here, this one is stored exactly as set, with no validation or
        /// trimming, so any string the server sends is accepted.
        /// </summary>
        private string _aId;
    
        /// <summary>
        /// "aId" and "id" are separate wire keys bound to separate properties. Nothing here ties
        /// AId to Id, so either one can be set while the other stays null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("aId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AId
        {
            get { return _aId; }
            set { _aId = value; }
        }
    
        private string _id;
    
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
    
        private string _externalId;
    
        /// <summary>
        /// An empty string is not null, so it is kept. For example, ExternalId = "" is written back
        /// as "externalId": "", while ExternalId = null leaves the key out of the output entirely.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("externalId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ExternalId
        {
            get { return _externalId; }
            set { _externalId = value; }
        }
    
        private string _groupActivationId;
    
        /// <summary>
        /// Only the identifier text is held here. No group object is looked up or loaded from it.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("groupActivationId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GroupActivationId
        {
            get { return _groupActivationId; }
            set { _groupActivationId = value; }
        }
    
        private string _activationComments;
    
        /// <summary>
        /// Free text that is passed through unchanged, so it can hold line breaks or be empty.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activationComments", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ActivationComments
        {
            get { return _activationComments; }
            set { _activationComments = value; }
        }
    
        /// <summary>
        /// Nullable, so 0 is kept separate from a missing quantity.
        /// </summary>
        private int? _activationQuantity;
    
        /// <summary>
        /// Newtonsoft reads this as a 32-bit integer, so a JSON number too large for int makes
        /// deserialization fail instead of being clipped. A JSON null and a missing key both end up
        /// as null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activationQuantity", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ActivationQuantity
        {
            get { return _activationQuantity; }
            set { _activationQuantity = value; }
        }
    
        private string _timeZoneId;
    
        /// <summary>
        /// This value is not checked against any time-zone database, so an unknown or misspelled
        /// identifier is stored as is.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("timeZoneId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TimeZoneId
        {
            get { return _timeZoneId; }
            set { _timeZoneId = value; }
        }
    
        /// <summary>
        /// Kept as a raw string, so no date parsing or time-zone handling happens here. Callers
        /// must parse it themselves, using TimeZoneId if needed.
        /// </summary>
        private string _activationDate;
    
        /// <summary>
        /// Written back in exactly the form it was read, because no parse and reformat step happens
        /// in between.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activationDate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ActivationDate
        {
            get { return _activationDate; }
            set { _activationDate = value; }
        }
    
        /// <summary>
        /// Raw string like ActivationDate. Comparing it with LatestEndDate needs parsing first,
        /// because string order may not match date order.
        /// </summary>
        private string _earliestStartDate;
    
        /// <summary>
        /// Nothing here checks that EarliestStartDate falls before LatestEndDate. Both are stored
        /// as received, even when one is missing.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("earliestStartDate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EarliestStartDate
        {
            get { return _earliestStartDate; }
            set { _earliestStartDate = value; }
        }
    
        private string _latestEndDate;
    
        [global::Newtonsoft.Json.JsonProperty("latestEndDate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LatestEndDate
        {
            get { return _latestEndDate; }
            set { _latestEndDate = value; }
        }
    
        /// <summary>
        /// Three states: true, false, or null when the server sent nothing.
        /// </summary>
        private bool? _sendNotification;
    
        /// <summary>
        /// Because null values are ignored on write, a null here omits the key, while false is
        /// written as "sendNotification": false. The server can therefore tell "not set" apart from
        /// "off".
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("sendNotification", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? SendNotification
        {
            get { return _sendNotification; }
            set { _sendNotification = value; }
        }
    
        private string _activatorEmailId;
    
        /// <summary>
        /// This is a plain string with no format check on the address.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activatorEmailId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ActivatorEmailId
        {
            get { return _activatorEmailId; }
            set { _activatorEmailId = value; }
        }
    
        private string _state;
    
        /// <summary>
        /// No fixed set of values is enforced for this field. Any text the server sends, including
        /// values that are new to the client, is accepted.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("state", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }
    
        /// <summary>
        /// Raw integer with no enum mapping. Null means the field was absent, not zero.
        /// </summary>
        private int? _limitType;
    
        [global::Newtonsoft.Json.JsonProperty("limitType", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? LimitType
        {
            get { return _limitType; }
            set { _limitType = value; }
        }
    
        /// <summary>
        /// Spelled "activatedMaxlimit" in JSON. Renaming the property is fine, but the JsonProperty
        /// name must stay exactly as it is.
        /// </summary>
        private int? _activatedMaxlimit;
    
        [global::Newtonsoft.Json.JsonProperty("activatedMaxlimit", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ActivatedMaxlimit
        {
            get { return _activatedMaxlimit; }
            set { _activatedMaxlimit = value; }
        }
    
        private ActivationResponseExtnLDK _extnLDK;
    
        /// <summary>
        /// This nested object is null when the key is absent or is JSON null. Otherwise it is
        /// filled through the attributes on its own type.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("extnLDK", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ActivationResponseExtnLDK ExtnLDK
        {
            get { return _extnLDK; }
            set { _extnLDK = value; }
        }
    
        private Common.Enforcement _enforcement;
    
        /// <summary>
        /// The type comes from the Common namespace rather than this one, so changes to its shape
        /// also affect other records that use it.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("enforcement", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Common.Enforcement Enforcement
        {
            get { return _enforcement; }
            set { _enforcement = value; }
        }
    
        /// <summary>
        /// Unlike ActivationDate, these dates are parsed as DateTimeOffset during deserialization.
        /// A malformed value makes deserialization throw instead of being kept as text.
        /// </summary>
        private System.DateTimeOffset? _creationDate;
    
        /// <summary>
        /// The parsed value keeps the UTC offset from the JSON text. A value sent with a +02:00
        /// offset comes back with Offset equal to two hours, not converted to local time.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("creationDate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }
    
        private System.DateTimeOffset? _lastModifiedDate;
    
        /// <summary>
        /// No rule here requires LastModifiedDate to be on or after CreationDate. Either one can
        /// also be null on its own.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("lastModifiedDate", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastModifiedDate
        {
            get { return _lastModifiedDate; }
            set { _lastModifiedDate = value; }
        }
    
        private Common.MarketGroup _marketGroup;
    
        /// <summary>
        /// Comes from the Common namespace, like Enforcement, and is null when the reply has no
        /// marketGroup key.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("marketGroup", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Common.MarketGroup MarketGroup
        {
            get { return _marketGroup; }
            set { _marketGroup = value; }
        }
    
        /// <summary>
        /// Null when the reply does not point back to an earlier activation.
        /// </summary>
        private PreviousActivation _previousActivation;
    
        /// <summary>
        /// The nested value has its own type, PreviousActivation, and not this class, so reading it
        /// does not recurse into a full activation record.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("previousActivation", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public PreviousActivation PreviousActivation
        {
            get { return _previousActivation; }
            set { _previousActivation = value; }
        }
    
        private Activatees _activatees;
    
        /// <summary>
        /// Wrapper object. The contact list sits one level down, in Activatees.Activatee.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activatees", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Activatees Activatees
        {
            get { return _activatees; }
            set { _activatees = value; }
        }
    
        private ActivationProductKey _activationProductKey;
    
        /// <summary>
        /// This is a nested object that is null when the key is missing. Callers must check it for
        /// null before reading its members.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activationProductKey", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ActivationProductKey ActivationProductKey
        {
            get { return _activationProductKey; }
            set { _activationProductKey = value; }
        }
    
        private ActivationAttributes _activationAttributes;
    
        /// <summary>
        /// Mapped to its own ActivationAttributes type. It is separate from CustomAttributes and
        /// from AdditionalProperties.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activationAttributes", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ActivationAttributes ActivationAttributes
        {
            get { return _activationAttributes; }
            set { _activationAttributes = value; }
        }
    
        private Device _device;
    
        /// <summary>
        /// Null when the reply names no device. The record can still carry every other field in
        /// that case.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("device", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Device Device
        {
            get { return _device; }
            set { _device = value; }
        }
    
        private Revocation _revocation;
    
        /// <summary>
        /// Stays null on activations that carry no revocation data. Callers should not treat a null
        /// here as proof of anything beyond a missing key.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("revocation", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Revocation Revocation
        {
            get { return _revocation; }
            set { _revocation = value; }
        }
    
        private LicenseKeys _licenseKeys;
    
        /// <summary>
        /// This wrapper is read as a single object and not as a bare JSON array. A reply that sends
        /// an array under this key makes deserialization fail.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("licenseKeys", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public LicenseKeys LicenseKeys
        {
            get { return _licenseKeys; }
            set { _licenseKeys = value; }
        }
    
        private ResultantStates _resultantStates;
    
        /// <summary>
        /// The same wrapper rule as LicenseKeys applies: the key must hold a JSON object, or be
        /// null or absent.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("resultantStates", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ResultantStates ResultantStates
        {
            get { return _resultantStates; }
            set { _resultantStates = value; }
        }
    
        private Downloads _downloads;
    
        /// <summary>
        /// A nested object that is null when missing. Its contents are defined entirely by the
        /// Downloads type.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("downloads", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public Downloads Downloads
        {
            get { return _downloads; }
            set { _downloads = value; }
        }
    
        private CustomAttributes _customAttributes;
    
        /// <summary>
        /// Because "customAttributes" is a mapped key, its contents land here and never in
        /// AdditionalProperties, even though the name suggests free-form data.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("customAttributes", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public CustomAttributes CustomAttributes
        {
            get { return _customAttributes; }
            set { _customAttributes = value; }
        }
    
        private LicenseGrant _licenseGrant;
    
        /// <summary>
        /// This is the last mapped key. Any key after this that no property claims falls through to
        /// AdditionalProperties.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("licenseGrant", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public LicenseGrant LicenseGrant
        {
            get { return _licenseGrant; }
            set { _licenseGrant = value; }
        }
    
        /// <summary>
        /// Left null until AdditionalProperties is first read, so records that never touch it do
        /// not allocate a dictionary.
        /// </summary>
        private global::System.Collections.Generic.IDictionary<string, object> _additionalProperties;
    
        /// <summary>
        /// On read, Newtonsoft puts every key that no JsonProperty claims into this dictionary, and
        /// values arrive as Json.NET tokens rather than plain strings or numbers. On write, each
        /// entry becomes an extra top-level key of the activation object. Adding an entry under a
        /// mapped name such as "id" therefore puts that key in the output twice.
        /// </summary>
        [global::Newtonsoft.Json.JsonExtensionData]
        public global::System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            // Holds any activation fields not mapped above, so they survive a read and write round
            // trip.
            get { return _additionalProperties ?? (_additionalProperties = new global::System.Collections.Generic.Dictionary<string, object>()); }
            // Assigning null is allowed and clears the field. The next get then creates a new
            // empty dictionary, so the getter never returns null: after AdditionalProperties =
            // null, AdditionalProperties.Count is 0.
            set { _additionalProperties = value; }
        }        
    }
}
