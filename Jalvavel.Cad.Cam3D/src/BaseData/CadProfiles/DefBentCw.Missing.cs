namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the CW bent section's dimensions (the class did not come with the commit): each key is its member's name.
/// </summary>
public static class DefBentCw
{
    public const string Radius = "Radius";
    public const string WebGap = "WebGap";
    public const string WebOffset = "WebOffset";
}
