using System.Collections.Generic;
using ObvaTec.Enums;

namespace GarteVia.Core.Services.Http
{
    /// <summary>
    /// Represents a request to be sent to a backend application via HTTP.
    /// </summary>
    public record HttpRequestDto(
        HttpMethodType Method = HttpMethodType.Get,
        BackendApplication Application = BackendApplication.Unknown,
        string Url = "",
        ContentType ContentType = ContentType.Json,
        object? Content = null,
        AuthenticationType AuthenticationType = AuthenticationType.None,
        string Token = null,
        Dictionary<string, string> Headers = null
    );
}
