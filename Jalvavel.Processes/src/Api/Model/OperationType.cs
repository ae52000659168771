/*
 * Describes a kind of operation: its id, name, description, default duration and whether it is
 * enabled. Operation derives from it, so every operation also carries these fields. Explicit
 * serialized names put an OperationType prefix on most members, which keeps them apart from the
 * operation's own fields.
 */
using Jalvavel.Processes.Api.Model.Interfaces;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using Newtonsoft.Json;
namespace Jalvavel.Processes.Api.Model
{
    [Description("OperationType")]
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class OperationType : IModelEntity
    {
        [DataMember(Name = "OperationTypeId")]
        [JsonProperty("OperationTypeId")]
        [Description("Operation type Id")]
        public int Id { get; set; }

        [DataMember(Name = "OperationTypeName")]
        [JsonProperty("OperationTypeName")]
        [Description("Operation type Name")]
        public string Name { get; set; }

        [DataMember(Name = "OperationTypeDescription")]
        [JsonProperty("OperationTypeDescription")]
        [Description("Operation type Description")]
        public string Description { get; set; }

        [DataMember(Name = "OperationTypeDuration")]
        [JsonProperty("OperationTypeDuration")]
        [Description("Operation type default duration")]
        public int DefaultDuration { get; set; }

        /// <summary>
        /// Carries no explicit name, so it serializes under its property name Enabled.
        /// </summary>
        [DataMember]
        [Description("Operation type Enabled")]
        public bool Enabled { get; set; }
    }
}
