/*
 * Wraps a collection of Activatee records under the JSON key activatee. Any other keys of the
 * enclosing object are kept in AdditionalProperties, so they are written back out when the object
 * is serialized again.
 */
using System = global::System;

namespace VelviLor.EMS53.Activation
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Activatees
    {
        private global::System.Collections.Generic.ICollection<Activatee> _activatee;
    
        [global::Newtonsoft.Json.JsonProperty("activatee", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.ICollection<Activatee> Activatee
        {
            // Unlike AdditionalProperties, this collection is not created on demand. It stays null
            // until it is set or read from JSON, so callers must check for null before adding
            // items.
            get { return _activatee; }
            set { _activatee = value; }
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
