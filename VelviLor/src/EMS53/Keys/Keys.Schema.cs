namespace VelviLor.EMS53.Keys
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyEntitlement
    {
        
        private string _id;
        
        private string _eId;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("eId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EId
        {
            get
            {
                return this._eId;
            }
            set
            {
                this._eId = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyEntitlements
    {
        
        private System.Collections.Generic.ICollection<KeyEntitlement> _entitlement;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("entitlement", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyEntitlement> Entitlement
        {
            get
            {
                return this._entitlement;
            }
            set
            {
                this._entitlement = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Key
    {
        
        private string _id;
        
        private KeyState? _state;
        
        private string _marketGroup;
        
        private string _customerName;
        
        private string _customerIdentifier;
        
        private string _keyType;
        
        private bool? _hostedService;
        
        private bool? _pendingUpdates;

        private System.DateTimeOffset? _creationDate;

        private System.DateTimeOffset? _lastModifiedDate;
        
        private KeyEntitlements _entitlements;
        
        private KeyProducts _products;
        
        private KeyMemoryFiles _memoryFiles;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("state", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public KeyState? State
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("marketGroup", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MarketGroup
        {
            get
            {
                return this._marketGroup;
            }
            set
            {
                this._marketGroup = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("customerName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomerName
        {
            get
            {
                return this._customerName;
            }
            set
            {
                this._customerName = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("customerIdentifier", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CustomerIdentifier
        {
            get
            {
                return this._customerIdentifier;
            }
            set
            {
                this._customerIdentifier = value;
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("keyType", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KeyType
        {
            get
            {
                return this._keyType;
            }
            set
            {
                this._keyType = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("hostedService", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? HostedService
        {
            get
            {
                return this._hostedService;
            }
            set
            {
                this._hostedService = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("pendingUpdates", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? PendingUpdates
        {
            get
            {
                return this._pendingUpdates;
            }
            set
            {
                this._pendingUpdates = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("creationDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? CreationDate
        {
            get
            {
                return this._creationDate;
            }
            set
            {
                this._creationDate = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("lastModifiedDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastModifiedDate
        {
            get
            {
                return this._lastModifiedDate;
            }
            set
            {
                this._lastModifiedDate = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("entitlements", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public KeyEntitlements Entitlements
        {
            get
            {
                return this._entitlements;
            }
            set
            {
                this._entitlements = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("products", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public KeyProducts Products
        {
            get
            {
                return this._products;
            }
            set
            {
                this._products = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("memoryFiles", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public KeyMemoryFiles MemoryFiles
        {
            get
            {
                return this._memoryFiles;
            }
            set
            {
                this._memoryFiles = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SearchKeysResponse
    {
        
        private int? _count;
        
        private System.Collections.Generic.ICollection<Key> _key;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("count", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        [Newtonsoft.Json.JsonPropertyAttribute("key", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Key> Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SearchKeysResponseWrapper
    {
        
        private SearchKeysResponse _keys;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("keys", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public SearchKeysResponse Keys
        {
            get
            {
                return this._keys;
            }
            set
            {
                this._keys = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class GetKeyByIdWrapper
    {
        
        private Key _key;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("key", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public Key Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyFeatureConcurrency
    {
        
        private string _count;
        
        private string _countCriteria;
        
        private bool? _networkAccess;
        
        private bool? _detachable;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("count", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("countCriteria", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountCriteria
        {
            get
            {
                return this._countCriteria;
            }
            set
            {
                this._countCriteria = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("networkAccess", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? NetworkAccess
        {
            get
            {
                return this._networkAccess;
            }
            set
            {
                this._networkAccess = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("detachable", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Detachable
        {
            get
            {
                return this._detachable;
            }
            set
            {
                this._detachable = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyFeatureLicenseTerms
    {
        
        private string _licenseSummary;
        
        private string _licenseType;
        
        private KeyFeatureConcurrency _concurrency;
        
        private bool? _remoteDesktopAccess;
        
        private bool? _virtualMachineAccess;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("licenseSummary", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LicenseSummary
        {
            get
            {
                return this._licenseSummary;
            }
            set
            {
                this._licenseSummary = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("licenseType", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LicenseType
        {
            get
            {
                return this._licenseType;
            }
            set
            {
                this._licenseType = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("concurrency", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public KeyFeatureConcurrency Concurrency
        {
            get
            {
                return this._concurrency;
            }
            set
            {
                this._concurrency = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("remoteDesktopAccess", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RemoteDesktopAccess
        {
            get
            {
                return this._remoteDesktopAccess;
            }
            set
            {
                this._remoteDesktopAccess = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("virtualMachineAccess", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? VirtualMachineAccess
        {
            get
            {
                return this._virtualMachineAccess;
            }
            set
            {
                this._virtualMachineAccess = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyFeature
    {
        
        private string _id;
        
        private string _name;
        
        private string _customInfo;
        
        private KeyFeatureLicenseTerms _licenseTerms;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("custom_info", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Custom_info
        {
            get
            {
                return this._customInfo;
            }
            set
            {
                this._customInfo = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("licenseTerms", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public KeyFeatureLicenseTerms LicenseTerms
        {
            get
            {
                return this._licenseTerms;
            }
            set
            {
                this._licenseTerms = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyFeatures
    {
        
        private System.Collections.Generic.ICollection<KeyFeature> _feature;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("feature", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyFeature> Feature
        {
            get
            {
                return this._feature;
            }
            set
            {
                this._feature = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyCloneProtection
    {
        
        private string _physicalMachine;
        
        private string _virtualMachine;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("physicalMachine", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PhysicalMachine
        {
            get
            {
                return this._physicalMachine;
            }
            set
            {
                this._physicalMachine = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("virtualMachine", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string VirtualMachine
        {
            get
            {
                return this._virtualMachine;
            }
            set
            {
                this._virtualMachine = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyProduct
    {
        
        private string _name;
        
        private string _id;
        
        private KeyCloneProtection _cloneProtection;
        
        private KeyFeatures _features;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("id", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("cloneProtection", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public KeyCloneProtection CloneProtection
        {
            get
            {
                return this._cloneProtection;
            }
            set
            {
                this._cloneProtection = value;
            }
        }
        
        [Newtonsoft.Json.JsonPropertyAttribute("features", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public KeyFeatures Features
        {
            get
            {
                return this._features;
            }
            set
            {
                this._features = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class KeyProducts
    {
        
        private System.Collections.Generic.ICollection<KeyProduct> _product;
        
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        
        [Newtonsoft.Json.JsonPropertyAttribute("product", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<KeyProduct> Product
        {
            get
            {
                return this._product;
            }
            set
            {
                this._product = value;
            }
        }
        
        [Newtonsoft.Json.JsonExtensionDataAttribute()]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get
            {
                return this._additionalProperties ?? (this._additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
            }
            set
            {
                this._additionalProperties = value;
            }
        }
    }
}
