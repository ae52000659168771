// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A tolerance of the machine's general set-up.
    /// </summary>
    [DataContract(Name = "MachineConfigurationSetupGeneralTolerance")]
    public class MachineConfigurationSetupGeneralTolerance
    {
    }
}
