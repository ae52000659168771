// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A tool of the machine.
    /// </summary>
    [DataContract(Name = "ToolListRecord")]
    public class ToolListRecord
    {
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public int Id { get; set; }

        [DataMember(Name = "ToolType", EmitDefaultValue = true)]
        public int ToolType { get; set; }

        [DataMember(Name = "Code", EmitDefaultValue = true)]
        public string Code { get; set; }

        [DataMember(Name = "Percentage", EmitDefaultValue = true)]
        public int? Percentage { get; set; }

        [DataMember(Name = "IsInSetup", EmitDefaultValue = true)]
        public bool IsInSetup { get; set; }

        [DataMember(Name = "Status", EmitDefaultValue = true)]
        public int Status { get; set; }
    }
}
