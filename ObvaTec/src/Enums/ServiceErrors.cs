using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents an error returned by a service call.
/// </summary>
public enum ServiceErrors
{
    /// <summary>
    /// NoError is zero, so a default value means success.
    /// </summary>
    NoError,
    NullValue,
    NotFound,
    ValidationError,
    InvalidResponse
}
