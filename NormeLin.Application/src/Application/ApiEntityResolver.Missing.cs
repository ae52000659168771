namespace NormeLin.Application;

/// <summary>
/// Written here: the entity names that endpoints take their group from, which no part held (the profile image endpoint
/// names ApiEntityResolver.Profile). "Profile" is the group of the other profile endpoints and the path 160's profile
/// client calls.
/// </summary>
public static class ApiEntityResolver
{
    public const string Profile = "Profile";
}
