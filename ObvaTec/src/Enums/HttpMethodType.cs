namespace ObvaTec.Enums;

/// <summary>
/// Represents the HTTP methods for restful APIs.
/// </summary>
public enum HttpMethodType
{
    /// <summary>
    /// Get is zero and is therefore the default method.
    /// </summary>
    Get,
    Post,
    Put,
    Delete,
    Patch
}
