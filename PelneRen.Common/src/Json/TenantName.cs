/*
 * Serializable wrapper carrying one tenant name under data contract "tenantName".
 */
namespace PelneRen.Common.Json
{
    using System.Runtime.Serialization;

    [DataContract(Name = "tenantName", Namespace = "AppCloud")]
    public class TenantName
    {
        [DataMember]
        public string Name { get; set; }
    }
}
