// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Which tool table to read: table kind (ToolTableRecordType) and unit system.
    /// </summary>
    [DataContract(Name = "PLMToolTableFilter")]
    public class PLMToolTableFilter
    {
        [DataMember(Name = "RecordType", EmitDefaultValue = true)]
        public int RecordType { get; set; }

        [DataMember(Name = "ConversionSystem", EmitDefaultValue = true)]
        public int ConversionSystem { get; set; }
    }
}
