// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A tool holder of the machine.
    /// </summary>
    [DataContract(Name = "ToolHolderListRecord")]
    public class ToolHolderListRecord
    {
        [DataMember(Name = "Id", EmitDefaultValue = true)]
        public int Id { get; set; }

        [DataMember(Name = "Code", EmitDefaultValue = true)]
        public string Code { get; set; }
    }
}
