using System.ComponentModel;

namespace Jalvavel.Authentication.HttpServices.Token.Endpoints.Refresh;

/// <summary>
/// Represents a response object containing a new access token, refresh token, and their expiration details for
/// authentication purposes.
/// </summary>
/// <remarks>Instances of this class are returned after a token refresh operation to provide both access
/// and refresh tokens. All properties are set at creation time and can be changed afterwards.</remarks>
public sealed partial class RefreshTokenResponseDto(string AccessToken, string RefreshToken, DateTime ExpiresIn) : IEquatable<RefreshTokenResponseDto>
{
    [Description("New access token")]
    public string AccessToken
    {
        get => _AccessToken;
        set => _AccessToken = value;
    }
    /// <summary>
    /// Each backing field is initialised from the primary-constructor parameter of the same name,
    /// and the public setters can overwrite it later. Equality and the hash read the current field
    /// values, so changing a property while the object is stored as a dictionary key or set member
    /// makes it unreachable.
    /// </summary>
    private string _AccessToken = AccessToken;

    [Description("Expiration datetime of the access token")]
    public DateTime ExpiresIn
    {
        get => _ExpiresIn;
        set => _ExpiresIn = value;
    }
    private DateTime _ExpiresIn = ExpiresIn;

    [Description("Refresh token")]
    public string RefreshToken
    {
        get => _RefreshToken;
        set => _RefreshToken = value;
    }
    private string _RefreshToken = RefreshToken;


    /// <summary>
    /// Private and constant, this property sits first in both the hash and the equality check,
    /// making type identity part of the value.
    /// </summary>
    private Type EqualityContract
    {
        get
        {
            return typeof(RefreshTokenResponseDto);
        }
    }

    /// <summary>
    /// Creates a copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new instance containing the same values as the current object.
    /// </returns>
    public RefreshTokenResponseDto Copy()
    {
        // Copy calls a constructor taking a RefreshTokenResponseDto, which must exist in another
        // part of this partial class; Copy and that constructor have to agree on which fields are
        // carried over.
        return new RefreshTokenResponseDto(this);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RefreshTokenResponseDto"/> class with default values.
    /// </summary>
    /// <remarks>The access token is set to an empty string, the refresh token is set to an empty string, and
    /// the expiration date is set to the current date and time in UTC format.</remarks>
    public RefreshTokenResponseDto()
        : this(AccessToken: string.Empty, RefreshToken: string.Empty, ExpiresIn: DateTime.Now.ToUniversalTime())
    {
    }

    /// <summary>
    /// Determines whether two <see cref="RefreshTokenResponseDto"/> instances are not equal.
    /// </summary>
    /// <param name="left">The first <see cref="RefreshTokenResponseDto"/> instance to compare.</param>
    /// <param name="right">The second <see cref="RefreshTokenResponseDto"/> instance to compare.</param>
    /// <returns>true if the instances differ in their access token, expiration or refresh token values, or only one
    /// of them is null; otherwise, false.</returns>
    public static bool operator !=(RefreshTokenResponseDto left, RefreshTokenResponseDto right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Determines whether two RefreshTokenResponseDto instances are equal based on their access token,
    /// expiration and refresh token values.
    /// </summary>
    /// <param name="left">The first RefreshTokenResponseDto instance to compare.</param>
    /// <param name="right">The second RefreshTokenResponseDto instance to compare.</param>
    /// <returns>true if both references are the same or both are null, or if the instances have equal access token,
    /// expiration and refresh token values; otherwise, false.</returns>
    public static bool operator ==(RefreshTokenResponseDto? left, RefreshTokenResponseDto? right)
    {
        // ReferenceEquals covers the case where both sides are null. Otherwise, a null left side
        // makes left?.Equals yield null, which is not true, so the operator returns false without
        // throwing.
        if (ReferenceEquals(left, right) || left?.Equals(right) == true)
        {
            return true;
        }

        return false;
    }



    /// <summary>
    /// Serves as the default hash function for the RefreshTokenResponseDto type.
    /// </summary>
    /// <remarks>The hash code is computed using the type instance and the values of AccessToken,
    /// ExpiresIn, and RefreshToken properties. This implementation ensures that instances with equivalent values
    /// produce the same hash code, which is important for use in hashing collections and comparisons.</remarks>
    /// <returns>An integer hash code that represents the current instance.</returns>
    public override int GetHashCode()
    {
        int hashCode = EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
        // -1521134295 is the multiplier used for every field, so the order of fields changes the
        // hash. Overflow wraps silently because the code runs unchecked by default. Any field
        // added to Equals must also be added here.
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_AccessToken);
        hashCode = (hashCode * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(_ExpiresIn);
        hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(_RefreshToken);
        return hashCode;
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current instance.
    /// </summary>
    /// <remarks>If obj is null or is not a RefreshTokenResponseDto instance, the method returns false. If
    /// obj refers to the current instance, the method returns true.</remarks>
    /// <param name="obj">The object to compare with the current instance.</param>
    /// <returns>true if the specified object is equal to the current instance; otherwise, false.</returns>
    public override bool Equals(object? obj)
    {
        return Equals(obj as RefreshTokenResponseDto);
    }

    /// <summary>
    /// Determines whether the specified RefreshTokenResponseDto instance is equal to the current instance.
    /// </summary>
    /// <remarks>This method performs a field-by-field comparison to determine equality.</remarks>
    /// <param name="other">The RefreshTokenResponseDto instance to compare with the current instance. Can be null.</param>
    /// <returns>true if the specified instance has the same values as the current instance; otherwise, false.</returns>
    public bool Equals(RefreshTokenResponseDto? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // EqualityContract always returns this sealed type, so this check passes whenever other is
        // non-null. It is kept so that Equals and GetHashCode follow the same pattern.
        if (EqualityContract != other.EqualityContract)
        {
            return false;
        }

        // Strings compare ordinally here, so tokens differing only in case are not equal. A null
        // token counts as equal only to another null.
        if (!EqualityComparer<string>.Default.Equals(_AccessToken, other._AccessToken))
        {
            return false;
        }

        // DateTime equality compares ticks only and ignores Kind. A UTC time and a local time with
        // the same ticks are therefore equal, even though they name different instants.
        if (!EqualityComparer<DateTime>.Default.Equals(_ExpiresIn, other._ExpiresIn))
        {
            return false;
        }

        return EqualityComparer<string>.Default.Equals(_RefreshToken, other._RefreshToken);
    }
}
