/*
 * Serializable response shapes. JsonResult<T> is the envelope every shown controller action
 * returns, carrying a status string, a message and a typed payload. Error holds status, code,
 * title and detail strings for an error body.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Web;

namespace Jalvavel.Rest.FeedbackMobile.Json
{
    /// <summary>
    /// Each field is exposed through a DataMember property, so all four appear in serialized output
    /// under their lowercase property names.
    /// </summary>
    [DataContract(Name = "error", Namespace = "FeedbackMobile")]
    public class Error
    {
        private string _status;
        private string _code;
        private string _title;
        private string _detail;

        [DataMember]
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }

        [DataMember]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        [DataMember]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        [DataMember]
        public string detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
    }

    [DataContract(Namespace = "FeedbackMobile", Name = "result")]
    public class JsonResult<T>
    {
        private string _status;
        private string _message;
        private T _data;

        /// <summary>
        /// Controllers store the name from ToString, not the number, so clients see "Success",
        /// "Fail" or "Error" in status.
        /// </summary>
        public enum Status
        {
            Success = 0,
            Fail = 1,
            Error = 2,
            Timeout = 3
        }

        public JsonResult()
        {
        }

        [DataMember]
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }

        [DataMember]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// The shown actions set this to null whenever status is Fail or Error.
        /// </summary>
        [DataMember]
        public T data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
