using System.Runtime.Serialization;

namespace Jalvavel.Hmi.Gateway.Model
{
    // Written here: the model did not come with the commit; it holds the members its callers use.
    /// <summary>
    /// One attribute of a tool: which attribute it is and its value.
    /// </summary>
    [DataContract(Name = "ToolAttribute")]
    public class ToolAttribute
    {
        [DataMember(Name = "EnumId", EmitDefaultValue = true)]
        public AttributeDefinitionEnum EnumId { get; set; }

        [DataMember(Name = "Value", EmitDefaultValue = true)]
        public AttributeValue Value { get; set; }
    }
}
