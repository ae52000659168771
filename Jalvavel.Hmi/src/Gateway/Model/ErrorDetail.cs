using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Error Details for High-level Response
    /// </summary>
    public class ErrorDetail
    {
        /// <summary>
        /// Names the request field the errors apply to.
        /// </summary>
        private string _field;
        /// <summary> 
        /// Error field
        /// </summary>
        [JsonProperty(PropertyName = "Field")]
        public string Field
        {
            get => _field;
            set => _field = value;
        }

        /// <summary>
        /// May be null when the JSON has no ErrorCodes; the codes are passed through as plain
        /// strings.
        /// </summary>
        private List<string> _errorCodes;
        /// <summary>
        /// List of Error Codes
        /// </summary>
        [JsonProperty(PropertyName = "ErrorCodes")]
        public List<string> ErrorCodes
        {
            get => _errorCodes;
            set => _errorCodes = value;
        }
    }
}
