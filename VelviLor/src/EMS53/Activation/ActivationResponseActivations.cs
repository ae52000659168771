/*
 * Holds the activations block of a response: a count, the list of activation entries and any
 * unrecognised keys. ActivationResponse reaches it through its Activations property.
 */
using System = global::System;

namespace VelviLor.EMS53.Activation
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ActivationResponseActivations
    {
        /// <summary>
        /// Count is taken from the JSON as sent and is never derived from Activation, so the two
        /// can disagree. For example, a count of 5 with a three-item list is kept as both values.
        /// </summary>
        private int? _count;
    
        [global::Newtonsoft.Json.JsonProperty("count", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Count
        {
            get { return _count; }
            set { _count = value; }
        }
    
        private ActivationResponseActivationList _activation;
    
        [global::Newtonsoft.Json.JsonProperty("activation", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public ActivationResponseActivationList Activation
        {
            get { return _activation; }
            // This stays null until it is assigned or read from JSON, unlike AdditionalProperties,
            // which is created on demand.
            set { _activation = value; }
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
