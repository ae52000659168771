// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Grid position of a unit of the machine's set-up.
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupGridPosition")]
    public class MachineConfigurationSetupGridPosition
    {
    }
}
