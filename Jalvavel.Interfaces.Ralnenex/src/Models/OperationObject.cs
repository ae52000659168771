/*
 * Wraps one operation's attributes under an "operation" key and is the element type of a part's
 * operations list; a null operation is left out.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Ralnenex.Models {
    [DebuggerDisplay("{debuggerDisplay,nq}")]
    public class OperationObject {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public OperationObjectAttributes operation {
            get;
            set;
        }
    }
}
