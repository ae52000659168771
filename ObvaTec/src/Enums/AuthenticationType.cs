namespace ObvaTec.Enums;

/// <summary>
/// Defines the method used to authenticate a request.
/// </summary>
public enum AuthenticationType
{
    /// <summary>
    /// None is zero, so the default means no authentication is applied.
    /// </summary>
    None,
    Basic,
    Bearer,
    ApiKey
}
