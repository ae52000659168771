/*
 * Refers to an earlier activation by its id string alone. The identifier is stored as text with no
 * format check, and other keys of the object are kept in AdditionalProperties.
 */
using System = global::System;

namespace VelviLor.EMS53.Activation
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class PreviousActivation
    {
        private string _id;
    
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
    
        private global::System.Collections.Generic.IDictionary<string, object> _additionalProperties;
    
        /// <summary>
        /// Entries added here are serialized next to id as sibling keys, not as a nested object.
        /// </summary>
        [global::Newtonsoft.Json.JsonExtensionData]
        public global::System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new global::System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }        
    }
}
