namespace GarteVia.Core.Users;

/// <summary>
/// A derived class defining a local machine user.
/// </summary>
public sealed class LocalUser : AuthenticatedUser
{
    private string localAccount = string.Empty;

    private string domain = string.Empty;

    /// <summary>
    /// Null means no directory profile has been loaded. This differs from LocalAccount and Domain,
    /// which default to empty strings.
    /// </summary>
    private LdapDetails? ldapDetails;

    /// <summary>
    /// A property defining a user's local account name.
    /// </summary>
    public string LocalAccount { get => this.localAccount; set => this.localAccount = value; }

    /// <summary>
    /// A property defining the domain the user belongs to.
    /// </summary>
    public string Domain { get => this.domain; set => this.domain = value; }

    /// <summary>
    /// A property defining the LDAP details of the user.
    /// </summary>
    public LdapDetails? LdapDetails { get => this.ldapDetails; set => this.ldapDetails = value; }

    /// <summary>
    /// The default constructor of <see cref="LocalUser"/>
    /// </summary>
    public LocalUser()
    {
    }

    /// <summary>
    /// An overloaded constructor of <see cref="LocalUser"/>
    /// </summary>
    public LocalUser(AuthenticatedUser user) : base(user)
    {
    }

    /// <summary>
    /// Copies the local user with its local account and domain. LdapDetails is shared by reference
    /// rather than copied.
    /// </summary>
    /// <returns>A new instance of <see cref="LocalUser"/> that is a copy of the current instance.</returns>
    public override object Clone()
    {
        return new LocalUser(this) { LocalAccount = this.LocalAccount, Domain = this.Domain, LdapDetails = this.LdapDetails };
    }
}
