// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// The milling and robot macros configured on the machine.
    /// </summary>
    [DataContract(Name = "MachineMacrosConfiguration")]
    public class MachineMacrosConfiguration
    {
        [DataMember(Name = "MacroMill", EmitDefaultValue = true)]
        public List<MacroGroupConfiguration> MacroMill { get; set; }

        [DataMember(Name = "MacroRobot", EmitDefaultValue = true)]
        public List<MacroGroupConfiguration> MacroRobot { get; set; }
    }
}
