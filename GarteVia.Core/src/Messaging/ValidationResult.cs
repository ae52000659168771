/*
 * Failure results that also list validation errors, for both the plain and the value-carrying
 * result. The base Error is always the generic validation error from IValidationResult, and the
 * individual errors are kept in Errors as passed to WithErrors.
 */
using ObvaTec.Errors;

namespace GarteVia.Core.Messaging;

public sealed class ValidationResult : Result, IValidationResult
{
    private ValidationResult(Error[] errors)
        : base(false, false, IValidationResult.ValidationError())
    {
        Errors = errors;
    }

    public Error[] Errors { get; }

    public static ValidationResult WithErrors(Error[] errors) => new(errors);
}

public sealed class ValidationResult<TValue> : Result<TValue>, IValidationResult
{
    private ValidationResult(Error[] errors)
        : base(default, false, false, IValidationResult.ValidationError())
    {
        Errors = errors;
    }

    public Error[] Errors { get; }

    public static ValidationResult<TValue> WithErrors(Error[] errors) => new(errors);
}
