using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Core.Messaging;

/// <summary>
/// Shared by both ValidationResult variants so callers can read the error list without knowing the
/// value type.
/// </summary>
public interface IValidationResult
{
    /// <summary>
    /// Array of validation errors.
    /// </summary>
    Error[] Errors { get; }

    /// <summary>
    /// Returns an error representing a failed validation due to one or more errors.
    /// </summary>
    public static Error ValidationError() => new(ServiceErrors.ValidationError, "Validation error");
}
