// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Set-up of the machine.
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetup")]
    public class MachineConfigurationSetup
    {
        /// <summary>
        /// The marking units of the machine (116's Telsazo export reads the cutter units' disk characters).
        /// </summary>
        [DataMember(Name = "Mark", EmitDefaultValue = true)]
        public MachineConfigurationSetupMark Mark { get; set; }
    }
}
