/*
 * Maps one product-key entry: three string identifiers, one nested ActivationItem object and any
 * unrecognised keys. All members are field-backed accessors with no checks. Keeping ItemId,
 * ItemExternalId and the nested object consistent is therefore up to whoever fills or reads the
 * instance.
 */
using System = global::System;

namespace VelviLor.EMS53.Activation
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ActivationProductKey
    {
        private string _itemId;
    
        [global::Newtonsoft.Json.JsonProperty("itemId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
    
        private string _pkId;
    
        [global::Newtonsoft.Json.JsonProperty("pkId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PkId
        {
            get { return _pkId; }
            set { _pkId = value; }
        }
    
        private string _itemExternalId;
    
        [global::Newtonsoft.Json.JsonProperty("itemExternalId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ItemExternalId
        {
            get { return _itemExternalId; }
            set { _itemExternalId = value; }
        }
    
        private ActivationItem _activationItem;
    
        /// <summary>
        /// The nested object is serialized in place under activationItem. When it is null it is
        /// left out of the output, and a missing or null key on input leaves it null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activationItem", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ActivationItem ActivationItem
        {
            get { return _activationItem; }
            set { _activationItem = value; }
        }
    
        private global::System.Collections.Generic.IDictionary<string, object> _additionalProperties;
    
        [global::Newtonsoft.Json.JsonExtensionData]
        public global::System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            // An empty dictionary is created lazily, so unknown keys can be added without a null
            // check. Setting this to null only causes a fresh, empty dictionary on the next read.
            get { return _additionalProperties ?? (_additionalProperties = new global::System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }        
    }
}
