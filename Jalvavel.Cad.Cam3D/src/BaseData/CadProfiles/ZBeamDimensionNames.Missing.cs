namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the Z beam's radii (the class did not come with the commit): each key is its member's name.
/// </summary>
public static class ZBeamDimensionNames
{
    public const string WebRadius = "WebRadius";
    public const string FlangeRadius = "FlangeRadius";
}
