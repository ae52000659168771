/*
 * Enumerates four body content types: JSON, XML, form-url-encoded and multipart form data.
 */
namespace Jalvavel.Processes.Base.BackendService;

public enum ContentType
{
    Json,
    Xml,
    FormUrlEncoded,
    MultipartFormData
}
