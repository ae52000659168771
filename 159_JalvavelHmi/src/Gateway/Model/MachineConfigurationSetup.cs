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
    }
}
