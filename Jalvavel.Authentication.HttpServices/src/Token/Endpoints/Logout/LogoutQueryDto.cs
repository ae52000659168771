using System.Text;
using GarteVia.Core.Messaging;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Logout;


/// <summary>Represents a logout query object used to end a user's authenticated session.</summary>
/// <remarks>Use this class to initiate a logout operation. No additional properties are required for logout,
/// as session identification is handled elsewhere.</remarks>
public sealed class LogoutQueryDto : IQuery<LogoutResponseDto>, IEquatable<LogoutQueryDto>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LogoutQueryDto"/> class.
    /// </summary>
    public LogoutQueryDto()
    {
    }

    private Type EqualityContract
    {
        get
        {
            return typeof(LogoutQueryDto);
        }
    }

    /// <summary>
    /// Appends the members of this instance to the builder. The type has no members, so nothing is appended.
    /// </summary>
    /// <param name="builder">The builder to append to.</param>
    /// <returns>Always false.</returns>
    private bool PrintMembers(StringBuilder builder) => false;


    /// <summary>
    /// Determines whether two LogoutQueryDto instances are not equal.
    /// </summary>
    /// <param name="left">The first LogoutQueryDto instance to compare. Can be null.</param>
    /// <param name="right">The second LogoutQueryDto instance to compare. Can be null.</param>
    /// <returns>true if the instances are not equal; otherwise, false.</returns>
    public static bool operator !=(LogoutQueryDto left, LogoutQueryDto right)
    {
        // This operator delegates to ==, so null handling lives in one place.
        return !(left == right);
    }



    /// <summary>
    /// Determines whether two specified LogoutQueryDto instances are equal.
    /// </summary>
    /// <remarks>Two instances are considered equal if their values are the same. If both references are
    /// null or refer to the same object, the method returns true.</remarks>
    /// <param name="left">The first LogoutQueryDto instance to compare, or null.</param>
    /// <param name="right">The second LogoutQueryDto instance to compare, or null.</param>
    /// <returns>true if both instances are equal; otherwise, false.</returns>
    public static bool operator ==(LogoutQueryDto? left, LogoutQueryDto? right)
    {
        // If both sides are null, ReferenceEquals returns true. If only left is null, left?.Equals
        // gives null, and comparing that with true yields false, so no NullReferenceException is
        // thrown.
        if (ReferenceEquals(left, right) || left?.Equals(right) == true)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Serves as the default hash function for the LogoutQueryDto type.
    /// </summary>
    /// <remarks>This method uses the type's value to generate a consistent hash code, which can be used in
    /// hash-based collections such as dictionaries or hash sets. The hash code is intended for fast equality checks and
    /// is not suitable for cryptographic purposes.</remarks>
    /// <returns>An integer hash code that represents the current object.</returns>
    public override int GetHashCode()
    {
        // Every instance has the same hash, derived only from the type, which matches the rule
        // that all instances are equal.
        return EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <remarks>If obj is null or is not a LogoutQueryDto, the method returns false. If obj refers to the
    /// current instance, the method returns true.</remarks>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns>true if the specified object is equal to the current instance; otherwise, false.</returns>
    public override bool Equals(object? obj)
    {
        return Equals(obj as LogoutQueryDto);
    }

    /// <summary>
    /// Determines whether the specified LogoutQueryDto instance is equal to the current instance.
    /// </summary>
    /// <remarks>Two LogoutQueryDto instances are considered equal if they have the same runtime type. A null
    /// argument is never equal to the current instance.</remarks>
    /// <param name="other">The LogoutQueryDto instance to compare with the current instance. Can be null.</param>
    /// <returns>true if the specified instance has the same type as the current instance; otherwise, false.</returns>
    public bool Equals(LogoutQueryDto? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The type has no fields, so any two non-null instances are equal. EqualityContract is
        // fixed by the sealed type, which makes this comparison always true.
        return EqualityContract == other.EqualityContract;
    }



    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a copy of this instance.
    /// </returns>
    public LogoutQueryDto Copy()
    {
        // The private copy constructor copies nothing because there is no state. The copy is a new
        // reference that still compares equal to the original.
        return new LogoutQueryDto(this);
    }

    /// <summary>
    /// The private constructor takes the original only so it can be told apart from the public
    /// parameterless one; its body has nothing to copy.
    /// </summary>
    private LogoutQueryDto(LogoutQueryDto original)
    {
    }
}
