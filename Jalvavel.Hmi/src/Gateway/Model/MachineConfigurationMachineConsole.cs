// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Console of the machine.
    /// </summary>
    [DataContract(Name = "MachineConfigurationMachineConsole")]
    public class MachineConfigurationMachineConsole
    {
    }
}
