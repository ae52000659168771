// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Melbevan settings of the machine's CNC.
    /// </summary>
    [DataContract(Name = "MachineConfigurationCncMelbevan")]
    public class MachineConfigurationCncMelbevan
    {
    }
}
