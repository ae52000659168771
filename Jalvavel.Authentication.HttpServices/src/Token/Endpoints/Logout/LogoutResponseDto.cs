using System.Text;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Logout;

/// <summary>
/// Represents the response object returned by a logout operation.
/// </summary>
/// <remarks>The response carries no data; its presence signals that the logout request was handled.</remarks>
public sealed class LogoutResponseDto : IEquatable<LogoutResponseDto>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LogoutResponseDto"/> class.
    /// </summary>
    public LogoutResponseDto()
    {
    }

    private Type EqualityContract
    {
        get
        {
            return typeof(LogoutResponseDto);
        }
    }

    /// <summary>
    /// Appends the members of this instance to the builder. The type has no members, so nothing is appended.
    /// </summary>
    /// <param name="builder">The builder to append to.</param>
    /// <returns>Always false.</returns>
    private bool PrintMembers(StringBuilder builder) => false;

    /// <summary>
    /// Determines whether two instances of LogoutResponseDto are not equal.
    /// </summary>
    /// <param name="left">The first LogoutResponseDto instance to compare. Can be null.</param>
    /// <param name="right">The second LogoutResponseDto instance to compare. Can be null.</param>
    /// <returns>true if the instances are not equal; otherwise, false.</returns>
    public static bool operator !=(LogoutResponseDto left, LogoutResponseDto right)
    {
        // Inequality is defined as the negation of == so that the two operators cannot disagree.
        return !(left == right);
    }

    /// <summary>
    /// Determines whether two LogoutResponseDto instances are equal.
    /// </summary>
    /// <param name="left">The first LogoutResponseDto instance to compare. Can be null.</param>
    /// <param name="right">The second LogoutResponseDto instance to compare. Can be null.</param>
    /// <returns>true if both references are the same or both are null, or if the instances have the same value;
    /// otherwise, false.</returns>
    public static bool operator ==(LogoutResponseDto? left, LogoutResponseDto? right)
    {
        // A null left side yields false through the null-conditional call instead of throwing. The
        // case where both are null is settled by ReferenceEquals first.
        if (ReferenceEquals(left, right) || left?.Equals(right) == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Serves as the default hash function for the LogoutResponseDto type.
    /// </summary>
    /// <returns>An integer hash code that represents the current instance.</returns>
    public override int GetHashCode()
    {
        // Every instance hashes to the same value, so hashed collections keep at most one distinct
        // LogoutResponseDto.
        return EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns>true if the specified object is equal to the current instance; otherwise, false.</returns>
    public override bool Equals(object? obj)
    {
        return Equals(obj as LogoutResponseDto);
    }

    /// <summary>
    /// Determines whether the specified LogoutResponseDto instance is equal to the current instance.
    /// </summary>
    /// <remarks>Two LogoutResponseDto instances are considered equal if they have the same runtime type.
    /// This method does not compare properties or state beyond type identity.</remarks>
    /// <param name="other">The LogoutResponseDto instance to compare with the current instance. Can be null.</param>
    /// <returns>true if the specified instance has the same type as the current instance; otherwise, false.</returns>
    public bool Equals(LogoutResponseDto? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // There are no fields to compare, so any two non-null instances are equal. Adding a
        // property to this type requires extending this check and GetHashCode together.
        return EqualityContract == other.EqualityContract;
    }

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a copy of this instance.
    /// </returns>
    public LogoutResponseDto Copy()
    {
        // The copy is a distinct object that still equals the original, since equality is based
        // only on type.
        return new LogoutResponseDto(this);
    }

    private LogoutResponseDto(LogoutResponseDto original)
    {
    }
}
