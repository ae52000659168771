// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A machine parameter.
    /// </summary>
    [DataContract(Name = "MachineParameter")]
    public class MachineParameter
    {
        // The members 053's workstation screen copies into its parameter-set rows (WSPP_CAT/VAL/V_MIN/V_MAX); types chosen.
        [DataMember(Name = "Category")]
        public string Category { get; set; }
        [DataMember(Name = "Value")]
        public string Value { get; set; }
        [DataMember(Name = "MinimumValue")]
        public string MinimumValue { get; set; }
        [DataMember(Name = "MaximumValue")]
        public string MaximumValue { get; set; }
    }
}
