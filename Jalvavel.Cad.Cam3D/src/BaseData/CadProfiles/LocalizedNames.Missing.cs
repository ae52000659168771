namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the angle's radius and fold dimensions (the class did not come with the commit): each key is its member's name.
/// </summary>
public static class LocalizedNames
{
    public const string WebRadius = nameof(WebRadius);
    public const string FlangeRadius = nameof(FlangeRadius);
    public const string HeelRadius = nameof(HeelRadius);
    public const string FoldAngle = nameof(FoldAngle);
}
