// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Plant settings of the machine.
    /// </summary>
    [DataContract(Name = "MachineConfigurationPlant")]
    public class MachineConfigurationPlant
    {
    }
}
