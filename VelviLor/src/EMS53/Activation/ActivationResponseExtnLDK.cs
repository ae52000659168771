/*
 * Carries a single key identifier, read from and written to JSON as keyId. Any further keys of the
 * same object are kept in AdditionalProperties and written back out on serialization.
 */
using System = global::System;

namespace VelviLor.EMS53.Activation
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ActivationResponseExtnLDK
    {
        private string _keyId;
    
        /// <summary>
        /// If keyId is absent or null in the input, the property stays null and is left out when
        /// the object is written back out.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("keyId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KeyId
        {
            get { return _keyId; }
            set { _keyId = value; }
        }
    
        private global::System.Collections.Generic.IDictionary<string, object> _additionalProperties;
    
        [global::Newtonsoft.Json.JsonExtensionData]
        public global::System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new global::System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }        
    }
}
