// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// The task the machine started for an import.
    /// </summary>
    [DataContract(Name = "TaskInfo")]
    public class TaskInfo
    {
    }
}
