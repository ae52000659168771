/*
 * Generic result envelope pairing a status string and a message with a typed data payload,
 * serialized as contract "result".
 */
namespace PelneRen.Common.Json
{
    using System.Runtime.Serialization;

    [DataContract(Name = "result", Namespace = "AppCloud")]
    public class JsonResult<T>
    {
        [DataMember]
        public string status { get; set; }

        [DataMember]
        public string message { get; set; }

        [DataMember]
        public T data { get; set; }

        /// <summary>
        /// Outcome names; the status member is a plain string, so nothing here ties its value to
        /// them.
        /// </summary>
        public enum Status
        {
            Success,

            Fail,

            Error,

            Timeout,
        }
    }
}
