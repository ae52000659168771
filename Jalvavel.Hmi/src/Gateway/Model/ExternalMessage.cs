// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A toast message sent to the machine's panel: a text key and the values put into it.
    /// </summary>
    [DataContract(Name = "ExternalMessage")]
    public class ExternalMessage
    {
        [DataMember(Name = "LocalizationKey", EmitDefaultValue = true)]
        public string LocalizationKey { get; set; }

        [DataMember(Name = "Persistent", EmitDefaultValue = true)]
        public bool Persistent { get; set; }

        [DataMember(Name = "Arguments", EmitDefaultValue = true)]
        public Dictionary<string, string> Arguments { get; set; }

        [DataMember(Name = "Severity", EmitDefaultValue = true)]
        public int Severity { get; set; }
    }
}
