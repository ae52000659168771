/*
 * Top level of an activation response. The activations object is deserialized into
 * ActivationResponseActivations, which holds a count and a list, while other top-level keys land
 * in AdditionalProperties.
 */
using System = global::System;

namespace VelviLor.EMS53.Activation
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ActivationResponse
    {
        private ActivationResponseActivations _activations;
    
        [global::Newtonsoft.Json.JsonProperty("activations", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ActivationResponseActivations Activations
        {
            // This is null when the response has no activations key or sends it as null, so
            // readers must check it before reaching Count or Activation.
            get { return _activations; }
            set { _activations = value; }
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
