// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A group of macros of the machine.
    /// </summary>
    [DataContract(Name = "MacroGroupConfiguration")]
    public class MacroGroupConfiguration
    {
        [DataMember(Name = "Macros", EmitDefaultValue = true)]
        public List<MacroConfiguration> Macros { get; set; }
    }
}
