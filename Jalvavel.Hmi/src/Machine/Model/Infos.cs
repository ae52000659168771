// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NJsonSchema;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// Status of the machine. GetStatus200Response.FromJson reads an answer as this when it holds MachineName
    /// (schemaJson; the required member is chosen).
    /// </summary>
    [DataContract(Name = "Infos")]
    public class Infos
    {
        public static readonly Lazy<JsonSchema> schemaJson = new Lazy<JsonSchema>(() => JsonSchema.FromJsonAsync("{\"type\":\"object\",\"required\":[\"MachineName\"]}").GetAwaiter().GetResult());

        [DataMember(Name = "MachineName", IsRequired = true, EmitDefaultValue = true)]
        public string MachineName { get; set; }

        [DataMember(Name = "PlantName", EmitDefaultValue = true)]
        public string PlantName { get; set; }

        [DataMember(Name = "DefaultCulture", EmitDefaultValue = true)]
        public string DefaultCulture { get; set; }

        [DataMember(Name = "MachineStatus", EmitDefaultValue = true)]
        public MachineStatus MachineStatus { get; set; }
    }
}
