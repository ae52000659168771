/*
 * Generic request envelope serialized as contract "request"; only data is a data member,
 * reportingHost is not.
 */
namespace PelneRen.Common.Json
{
    using System.Runtime.Serialization;

    [DataContract(Name = "request", Namespace = "AppCloud")]
    public class JsonRequest<T>
    {
        [DataMember]
        private T data { get; set; }

        private string reportingHost { get; set; }
    }
}
