using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.User;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class UserEntity : BaseIdEntity
{
    public string Login { get; set; } = string.Empty;
    public string? Ad { get; set; }
    public string Password { get; set; } = string.Empty;
    public string? UserRefreshToken { get; set; }
    public DateTime? RefreshTokenExpiry { get; set; }
    public Guid? UserGuid { get; set; }
    /// <summary>The user's display name (USER's USR_NAM), which 004's contact service shows as the creation and modification user names.</summary>
    public string? Name { get; set; }
}
