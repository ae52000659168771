namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the CU bent section's dimensions (the class did not come with the commit): each key is its member's name.
/// </summary>
public static class BaseProfiles
{
    public const string Rm = "Rm";
    public const string LipsGap = "LipsGap";
}
