using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// High-level Response model
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ResponseModel<T>
    {
        /// <summary>
        /// Serialized under the exact name "ResponseType" as the numeric status code, e.g. 404 for
        /// NotFound.
        /// </summary>
        private System.Net.HttpStatusCode _responseType;

        /// <summary> 
        /// Product Response Type
        /// </summary>
        [JsonProperty(PropertyName = "ResponseType")]
        public System.Net.HttpStatusCode ResponseType { get => _responseType; set => _responseType = value; }

        /// <summary>
        /// May be null when the JSON has no ErrorDetails, so check before iterating.
        /// </summary>
        private List<ErrorDetail> _errorDetails;
        /// <summary>
        /// Gets or Sets ErrorDetails
        /// </summary>        
        [JsonProperty(PropertyName = "ErrorDetails")]
        public List<ErrorDetail> ErrorDetails { get => _errorDetails; set => _errorDetails = value; }

        /// <summary>
        /// Left at default(T) when the reply carries no Result.
        /// </summary>
        private T _result;

        /// <summary> 
        /// Gets or Sets Result
        /// </summary>
        [JsonProperty(PropertyName = "Result")]
        public T Result { get => _result; set => _result = value; }
    }
}
