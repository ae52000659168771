/*
 * Represents an error as a code string, a message and an optional value, with factories for common
 * service errors. Errors built from an enum get their code through ToCodeString, and IsCode uses
 * the same conversion, so enum checks match the stored code. Two errors are equal when the code,
 * message and value all match. The hash uses only the code and message, so equal errors still hash
 * alike.
 */
namespace ObvaTec.Errors;

using ObvaTec.Enums;
using System.ComponentModel;

public partial class Error : IEquatable<Error>
{
    private readonly string code;
    private readonly string message;
    private readonly string? value;

    [Description("Code error")]
    public string Code
    {
        get { return code; }
    }

    [Description("Error details")]
    public string Message
    {
        get { return message; }
    }

    [Description("Error value")]
    public string? Value
    {
        get { return value; }
    }

    /// <summary>
    /// The message is empty, so any two None results compare equal.
    /// </summary>
    public static Error None()
    {
        return new Error(ServiceErrors.NoError, string.Empty);
    }

    public static Error NullValue()
    {
        return new Error(ServiceErrors.NullValue, "Null value was provided");
    }

    public static Error NotFound()
    {
        return new Error(ServiceErrors.NotFound, "No data was found");
    }

    public static Error InvalidResponse()
    {
        return new Error(ServiceErrors.InvalidResponse, "Invalid response was returned");
    }

    public Error(Enum code, string message, string? value = null)
        : this(ToCodeString(code), message, value)
    {
    }

    /// <summary>
    /// Uses the property name as the code instead of converting an enum, and the offending value as
    /// the value.
    /// </summary>
    public static Error FromProperty(string propertyName, string errorMessage, string value)
    {
        return new Error(propertyName, errorMessage, value);
    }

    public bool IsCode(Enum code)
    {
        return Code == ToCodeString(code);
    }

    public static bool operator ==(Error? left, Error? right)
    {
        // Two nulls are equal, and exactly one null is unequal, so Equals is called only on a
        // non-null left side.
        if (left is null && right is null)
        {
            return true;
        }

        if (left is null || right is null)
        {
            return false;
        }

        return left.Equals(right);
    }

    public static bool operator !=(Error left, Error right) => !(left == right);

    /// <summary>
    /// Lets an Error be used where a string is expected; only the code is kept, and the message and
    /// value are dropped.
    /// </summary>
    public static implicit operator string(Error error) => error.Code;

    public override bool Equals(object? other)
    {
        if (other is null || other is not Error)
        {
            return false;
        }

        return Equals(other as Error);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Code, Message);
    }

    public override string ToString()
    {
        return Code;
    }

    public bool Equals(Error? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Example: the same code and message with values "a" and null are unequal.
        return !(Code != other.Code || Message != other.Message)
            ? Value == other.Value
            : false;
    }
}
