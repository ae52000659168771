// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Which tool's details to read.
    /// </summary>
    [DataContract(Name = "ToolDetailFilter")]
    public class ToolDetailFilter
    {
        [DataMember(Name = "ConversionSystem", EmitDefaultValue = true)]
        public int ConversionSystem { get; set; }

        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public int Id { get; set; }

        [DataMember(Name = "QuickAccessOnly", EmitDefaultValue = true)]
        public bool QuickAccessOnly { get; set; }
    }
}
