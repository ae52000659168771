using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    // Written here: the model did not come with the commit; it holds the members its callers use.
    /// <summary>
    /// Value of an attribute of the gateway.
    /// </summary>
    [DataContract(Name = "AttributeValue")]
    public class AttributeValue
    {
        /// <summary>
        /// The value as the gateway gives it: a number, a text or a flag (callers read it as each).
        /// </summary>
        [DataMember(Name = "CurrentValue", EmitDefaultValue = true)]
        public dynamic CurrentValue { get; set; }

        /// <summary>
        /// Id of the value where the value is picked from a list (a tool holder's id, for one).
        /// </summary>
        [DataMember(Name = "CurrentValueId", EmitDefaultValue = true)]
        public int CurrentValueId { get; set; }
    }
}
