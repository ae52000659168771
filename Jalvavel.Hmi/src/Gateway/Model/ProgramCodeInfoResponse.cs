// Written here: the model did not come with the commit; it holds the members its callers use.
using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Answer of gateways older than 1.27.0 to the program-code-info call: the info wrapped in Result.
    /// </summary>
    [DataContract(Name = "ProgramCodeInfoResponse")]
    public class ProgramCodeInfoResponse
    {
        [DataMember(Name = "Result", EmitDefaultValue = true)]
        public ProgramCodeInfo Result { get; set; }
    }
}
