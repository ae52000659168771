namespace GarteVia.Core.Users;

/// <summary>
/// A class defining LDAP details.
/// </summary>
public sealed class LdapDetails
{
    /// <summary>
    /// A property defining the user's username.
    /// </summary>
    public string UserName { get; set; } = string.Empty;

    /// <summary>
    /// A property defining the user's full name.
    /// </summary>
    public string FullName { get; set; } = string.Empty;

    /// <summary>
    /// A property defining the user's first name.
    /// </summary>
    public string FirstName { get; set; } = string.Empty;

    /// <summary>
    /// A property defining the user's last name.
    /// </summary>
    public string LastName { get; set; } = string.Empty;

    /// <summary>
    /// A property defining the user's email address.
    /// </summary>
    public string Email { get; set; } = string.Empty;

    /// <summary>
    /// A property defining the user's company.
    /// </summary>
    public string Company { get; set; } = string.Empty;

    /// <summary>
    /// A property defining the user's department.
    /// </summary>
    public string Department { get; set; } = string.Empty;

    /// <summary>
    /// A property defining the user's title.
    /// </summary>
    public string Title { get; set; } = string.Empty;
}
