namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the E1 bent section's dimensions (the class did not come with the commit): each key is its member's name.
/// </summary>
public static class DefBentE1
{
    public const string WebHeight = "WebHeight";
    public const string TopFlangeWidth = "TopFlangeWidth";
    public const string BottomFlangeWidth = "BottomFlangeWidth";
    public const string TopFlangeAngle = "TopFlangeAngle";
    public const string BottomFlangeAngle = "BottomFlangeAngle";
    public const string Thickness = "Thickness";
    public const string Radius = "Radius";
}
