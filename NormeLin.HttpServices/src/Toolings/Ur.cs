namespace NormeLin.HttpServices.Toolings;

// Written for the build: the tooling client names these routes and no part held them.
/// <summary>
/// The routes of the data backend's tooling endpoints, relative to its base address.
/// </summary>
internal static class Ur
{
    public const string Data_Tooling = "api/Data/Tooling";

    public const string Data_Tooling_HasForCorrelation = "api/Data/Tooling/HasForCorrelation";
}
