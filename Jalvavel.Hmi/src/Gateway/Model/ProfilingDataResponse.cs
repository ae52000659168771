// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Answer of the profiling-data call: its own status code, the data, and what went wrong.
    /// </summary>
    [DataContract(Name = "ProfilingDataResponse")]
    public class ProfilingDataResponse
    {
        [DataMember(Name = "ResponseType", EmitDefaultValue = true)]
        public int ResponseType { get; set; }

        [DataMember(Name = "Result", EmitDefaultValue = true)]
        public ProfilingData Result { get; set; }

        [DataMember(Name = "ErrorDetails", EmitDefaultValue = true)]
        public ErrorDetail ErrorDetails { get; set; }
    }
}
