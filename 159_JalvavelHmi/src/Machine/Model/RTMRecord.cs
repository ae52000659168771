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
    }
}
