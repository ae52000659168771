/*
 * Holds one activatee record that is read from and written to JSON through Newtonsoft.Json. It has
 * two string identifiers, three optional flags and a dictionary of unrecognised keys. Every mapped
 * property is a plain field-backed accessor with no validation. A caller sets the values, and the
 * serializer matches them by the JSON names in the attributes. Activatees groups instances of this
 * type in a collection.
 */
using System = global::System;

namespace VelviLor.EMS53.Activation
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class Activatee
    {
        private string _activateeEmailId;
    
        /// <summary>
        /// Required.Default lets the JSON omit this key or send null. With
        /// NullValueHandling.Ignore, a null value is left out when writing and skipped when
        /// reading, so the field stays null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("activateeEmailId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ActivateeEmailId
        {
            get { return _activateeEmailId; }
            set { _activateeEmailId = value; }
        }
    
        private string _activateeExternalId;
    
        [global::Newtonsoft.Json.JsonProperty("activateeExternalId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ActivateeExternalId
        {
            get { return _activateeExternalId; }
            set { _activateeExternalId = value; }
        }
    
        /// <summary>
        /// The type is nullable so that three states survive a round trip. Null means the key was
        /// absent and is not written, while true and false are sent exactly as given.
        /// </summary>
        private bool? _isDefault;
    
        [global::Newtonsoft.Json.JsonProperty("isDefault", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }
    
        private bool? _isEnabled;
    
        [global::Newtonsoft.Json.JsonProperty("isEnabled", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
    
        private bool? _addIfNotAvailable;
    
        [global::Newtonsoft.Json.JsonProperty("addIfNotAvailable", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? AddIfNotAvailable
        {
            get { return _addIfNotAvailable; }
            set { _addIfNotAvailable = value; }
        }
    
        private global::System.Collections.Generic.IDictionary<string, object> _additionalProperties;
    
        /// <summary>
        /// Newtonsoft.Json puts every incoming key not matched by the properties above into this
        /// dictionary. It writes the entries back out as top-level properties of the same object.
        /// </summary>
        [global::Newtonsoft.Json.JsonExtensionData]
        public global::System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            // The dictionary is created on first read, so this getter never returns null, even
            // after the setter has been given null.
            get { return _additionalProperties ?? (_additionalProperties = new global::System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }        
    }
}
