// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Answer of the alarms-to-show call.
    /// </summary>
    [DataContract(Name = "AlarmToShowResponse")]
    public class AlarmToShowResponse
    {
        [DataMember(Name = "Result", EmitDefaultValue = true)]
        public AlarmToShow Result { get; set; }
    }
}
