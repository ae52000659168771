// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// A record of a machine's RTM backlog.
    /// </summary>
    [DataContract(Name = "RTMRecord")]
    public class RTMRecord
    {
        /// <summary>
        /// The RTM counters of the record, in order (the feedback rows read the first twenty).
        /// </summary>
        [DataMember(Name = "Values", EmitDefaultValue = true)]
        public List<double> Values { get; set; }

        /// <summary>
        /// When the backlog ended.
        /// </summary>
        [DataMember(Name = "BackLogEndDate", EmitDefaultValue = true)]
        public DateTime BackLogEndDate { get; set; }
    }
}
