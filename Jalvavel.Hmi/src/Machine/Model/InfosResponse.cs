// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NJsonSchema;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// Status of older gateways: the infos wrapped in Result. GetStatus200Response.FromJson reads an answer as this when
    /// it holds Result (schemaJson).
    /// </summary>
    [DataContract(Name = "InfosResponse")]
    public class InfosResponse
    {
        public static readonly Lazy<JsonSchema> schemaJson = new Lazy<JsonSchema>(() => JsonSchema.FromJsonAsync("{\"type\":\"object\",\"required\":[\"Result\"]}").GetAwaiter().GetResult());

        [DataMember(Name = "Result", IsRequired = true, EmitDefaultValue = true)]
        public InfosOld Result { get; set; }
    }
}
