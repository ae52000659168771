using System.Collections.Generic;

namespace GarteVia.Core.Services.Http
{
    /// <summary>
    /// The <see cref="HttpResponseDto"/> class represents the response of an HTTP request.
    /// </summary>
    public record HttpResponseDto(
        int StatusCode,
        object Result,
        Dictionary<string, string>? Headers)
    {
        /// <summary>
        /// Parameterless construction yields a 200 status, an empty-string result and null headers.
        /// </summary>
        public HttpResponseDto()
            : this(200, string.Empty, null)
        {
        }
    }
}
