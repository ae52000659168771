namespace ObvaTec.Enums;

/// <summary>
/// Defines the type of content to be sent in an HTTP request.
/// </summary>
public enum ContentType
{
    /// <summary>
    /// None is zero, so a request without an explicit content type has no body format.
    /// </summary>
    None,
    Text,
    Json,
    Xml,
    FormUrlEncoded,
    MultipartFormData
}
