namespace NormeLin.Application;

/// <summary>
/// Written here: the action names that endpoints take their operation and route from, which no part held (the profile
/// image endpoint names ApiActionResolver.GetImage). "image" is the last segment of the path 160's profile client
/// calls (profile/{id}/image).
/// </summary>
public static class ApiActionResolver
{
    public const string GetImage = "image";
}
