/*
 * Results carry success or failure, a not-found flag and an Error, and Result<TValue> adds a value
 * readable only on success. The static factories build every instance, and the constructor rejects
 * a success without the NoError code or a failure with it.
 */
using ObvaTec.Errors;

namespace GarteVia.Core.Messaging;

public class Result
{
    public bool IsSuccess { get; }
    public bool IsNotFound { get; }
    public bool IsFailure => !IsSuccess;
    public Error Error { get; }

    protected internal Result(bool isSuccess, bool isNotFound, Error error)
    {
        // Failure and NotFound therefore need an error whose code isn't NoError; passing one that
        // has it throws here.
        if (isSuccess && !error.IsCode(ObvaTec.Enums.ServiceErrors.NoError))
            throw new InvalidOperationException();
        if (!isSuccess && error.IsCode(ObvaTec.Enums.ServiceErrors.NoError))
            throw new InvalidOperationException();

        IsSuccess = isSuccess;
        IsNotFound = isNotFound;
        Error = error;
    }

    public static Result Success() => new(true, false, Error.None());

    public static Result<TValue> Success<TValue>(TValue value) =>
        new(value, true, false, Error.None());

    public static Result Failure(Error error) => new(false, false, error);

    public static Result<TValue> Failure<TValue>(Error error) =>
        new(default, false, false, error);

    public static Result NotFound(Error error) => new(false, true, error);

    public static Result<TValue> NotFound<TValue>(Error error) =>
        new(default, false, true, error);

    /// <summary>
    /// A null value becomes a failure with Error.NullValue() rather than a success holding null;
    /// the implicit conversion uses this, so returning null yields that failure.
    /// </summary>
    public static Result<TValue> Create<TValue>(TValue? value) =>
        value is not null ? Success(value) : Failure<TValue>(Error.NullValue());
}

public class Result<TValue> : Result
{
    private readonly TValue? _value;

    /// <summary>
    /// Also throws for NotFound and validation results, since IsSuccess is false for both; check
    /// IsSuccess first.
    /// </summary>
    public TValue Value =>
        IsSuccess
            ? _value!
            : throw new InvalidOperationException("The value of a failure result can't be accessed.");

    protected internal Result(TValue? value, bool isSuccess, bool isNotFound, Error error)
        : base(isSuccess, isNotFound, error)
    {
        _value = value;
    }

    public static implicit operator Result<TValue>(TValue? value) => Create(value);
}
