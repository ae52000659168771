using ObvaTec.Enums;

namespace GarteVia.Core.Users;

/// <summary>
/// A user who has been authenticated via the identity provider (IdP).
/// </summary>
public class AuthenticatedUser : User, ICloneable
{
    private string login = string.Empty;

    /// <summary>
    /// -1 marks a user with no database record, and IsDatabaseAuthenticated relies on it. Any value
    /// of 0 or higher counts as persisted.
    /// </summary>
    private int identifier = -1;

    private List<UserRole> roles = [];

    private Guid sessionId = Guid.Empty;

    private string accessToken = string.Empty;

    /// <summary>
    /// Until a token is issued, the expiry equals the construction time in local time, so an unset
    /// token already counts as expired in any comparison against the current time.
    /// </summary>
    private DateTime accessTokenExpiryTime = DateTime.Now;

    private string refreshToken = string.Empty;

    private DateTime refreshTokenExpiryTime = DateTime.Now;

    /// <summary>
    /// Gets or sets the user's primary login identifier (e.g., email or username).
    /// </summary>
    /// <value>The login string. Defaults to an empty string.</value>
    public string Login { get => this.login; set => this.login = value; }

    /// <summary>
    /// Gets or sets the internal database identifier for the user.
    /// </summary>
    /// <value>The unique database ID. A value of -1 indicates the user is not yet persisted in the database. Defaults to -1.</value>
    public int Identifier { get => this.identifier; set => this.identifier = value; }

    /// <summary>
    /// Gets or sets the list of roles assigned to the user.
    /// </summary>
    /// <value>A list of <see cref="UserRole"/> enums representing the user's permissions. Defaults to an empty list.</value>
    public List<UserRole> Roles { get => this.roles; set => this.roles = value; }

    /// <summary>
    /// Gets or sets the unique session identifier associated with the current login session.
    /// </summary>
    /// <value>A <see cref="Guid"/> for the session. Defaults to <see cref="Guid.Empty"/>.</value>
    public Guid SessionId { get => this.sessionId; set => this.sessionId = value; }

    /// <summary>
    /// Gets or sets the current JWT access token for API authentication.
    /// </summary>
    /// <value>The access token string. Defaults to an empty string.</value>
    public string AccessToken { get => this.accessToken; set => this.accessToken = value; }

    /// <summary>
    /// Gets or sets the UTC date and time when the current <see cref="AccessToken"/> expires.
    /// </summary>
    /// <value>The expiry timestamp. Defaults to <see cref="DateTime.Now"/> (which should be updated upon token generation).</value>
    public DateTime AccessTokenExpiryTime { get => this.accessTokenExpiryTime; set => this.accessTokenExpiryTime = value; }

    /// <summary>
    /// Gets or sets the long-lived refresh token used to acquire new <see cref="AccessToken"/>s.
    /// </summary>
    /// <value>The refresh token string. Defaults to an empty string.</value>
    public string RefreshToken { get => this.refreshToken; set => this.refreshToken = value; }

    /// <summary>
    /// Gets or sets the UTC date and time when the <see cref="RefreshToken"/> expires.
    /// </summary>
    /// <value>The refresh token expiry timestamp. Defaults to <see cref="DateTime.Now"/> (which should be updated upon token generation).</value>
    public DateTime RefreshTokenExpiryTime { get => this.refreshTokenExpiryTime; set => this.refreshTokenExpiryTime = value; }

    /// <summary>
    /// Gets a value indicating whether this user has the <see cref="UserRole.User"/> role.
    /// </summary>
    /// <value><c>true</c> if the <see cref="Roles"/> list contains <see cref="UserRole.User"/>; otherwise, <c>false</c>.</value>
    public bool IsUser => this.Roles.Contains(UserRole.User);

    /// <summary>
    /// Gets a value indicating whether this user has the <see cref="UserRole.Administrator"/> role.
    /// </summary>
    /// <value><c>true</c> if the <see cref="Roles"/> list contains <see cref="UserRole.Administrator"/>; otherwise, <c>false</c>.</value>
    public bool IsAdministrator => this.Roles.Contains(UserRole.Administrator);

    /// <summary>
    /// Gets a value indicating whether this user has the <see cref="UserRole.Service"/> role.
    /// </summary>
    /// <value><c>true</c> if the <see cref="Roles"/> list contains <see cref="UserRole.Service"/>; otherwise, <c>false</c>.</value>
    public bool IsBackendServiceUser => this.Roles.Contains(UserRole.Service);

    /// <summary>
    /// Gets a value indicating whether this user has the <see cref="UserRole.Scalar"/> role.
    /// </summary>
    /// <value><c>true</c> if the <see cref="Roles"/> list contains <see cref="UserRole.Scalar"/>; otherwise, <c>false</c>.</value>
    public bool IsBackendScalarUser => this.Roles.Contains(UserRole.Scalar);

    /// <summary>
    /// Gets a value indicating whether this user has the <see cref="UserRole.SpUser"/> role.
    /// </summary>
    /// <value><c>true</c> if the <see cref="Roles"/> list contains <see cref="UserRole.SpUser"/>; otherwise, <c>false</c>.</value>
    public bool IsSpUser => this.Roles.Contains(UserRole.SpUser);

    /// <summary>
    /// Gets a value indicating whether this user has the <see cref="UserRole.SpDeveloper"/> role.
    /// </summary>
    /// <value><c>true</c> if the <see cref="Roles"/> list contains <see cref="UserRole.SpDeveloper"/>; otherwise, <c>false</c>.</value>
    public bool IsSpDeveloper => this.Roles.Contains(UserRole.SpDeveloper);

    /// <summary>
    /// Gets a value indicating whether this user has a valid database <see cref="Identifier"/>.
    /// </summary>
    /// <value><c>true</c> if <see cref="Identifier"/> is greater than -1; otherwise, <c>false</c>.</value>
    public bool IsDatabaseAuthenticated => this.Identifier > -1;

    /// <summary>
    /// Initializes a new instance of the <see cref="AuthenticatedUser"/> class.
    /// </summary>
    public AuthenticatedUser()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AuthenticatedUser"/> class as a deep copy of another <see cref="AuthenticatedUser"/>.
    /// </summary>
    /// <param name="user">The <see cref="AuthenticatedUser"/> instance to copy.</param>
    public AuthenticatedUser(AuthenticatedUser user) : base(user)
    {
        // Strings are immutable, so each clone gives the same text and the copy never shares state
        // that can change. A null Login, AccessToken or RefreshToken throws here, so callers must
        // keep these non-null.
        this.Login = (string)user.Login.Clone();
        this.Identifier = user.Identifier;
        // Roles is copied into a new list so that adding or removing roles on the clone leaves the
        // source user's roles unchanged, and the reverse. UserRole values are enums, so copying
        // the list is enough.
        this.Roles = new List<UserRole>(user.Roles);
        var sessionId = user.SessionId;
        // Guid is a value type, so rebuilding it from its bytes gives an equal value. A plain
        // assignment would behave the same way.
        this.SessionId = new Guid(sessionId.ToByteArray());
        this.AccessToken = (string)user.AccessToken.Clone();
        // DateTime is a value type and is copied by assignment. The Kind of the source is kept,
        // whether Local from the DateTime.Now default or UTC from a token issuer.
        this.AccessTokenExpiryTime = user.AccessTokenExpiryTime;
        this.RefreshToken = (string)user.RefreshToken.Clone();
        this.RefreshTokenExpiryTime = user.RefreshTokenExpiryTime;
    }

    /// <summary>
    /// Performs a deep copy of the authenticated user.
    /// </summary>
    /// <returns>A new instance of <see cref="AuthenticatedUser"/> that is a deep copy of the current instance.</returns>
    public override object Clone()
    {
        // Clone overrides a base member, so cloning through a User reference still returns an
        // AuthenticatedUser with roles, session and tokens. LocalUser overrides it in turn, so
        // cloning a LocalUser keeps LocalAccount, Domain and LdapDetails.
        return new AuthenticatedUser(this);
    }
}
