namespace ObvaTec.Enums;

/// <summary>
/// Represents the role granted to a user.
/// </summary>
public enum UserRole
{
    /// <summary>
    /// Default is zero and is the role of a user with no explicit grant.
    /// </summary>
    Default,
    User,
    SpUser,
    SpDeveloper,
    Administrator,
    Dashboard,
    Service,
    Scalar,
    Identified,
    Authenticated,
    LocalAdmin,
    CoreUser,
    IntrapersonsUser,
    ProjectsUser,
    PanellingUser,
    Manager,
    Unknown
}
