namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the Z and bent sections' dimensions (the class did not come with the commit): each key is its member's name.
/// </summary>
public static class CAD_PROPERTIES
{
    public const string HEIGHT = "HEIGHT";
    public const string FLANGE_WIDTH = "FLANGE_WIDTH";
    public const string FLANGE_WIDTH_TOP = "FLANGE_WIDTH_TOP";
    public const string FLANGE_WIDTH_BOTTOM = "FLANGE_WIDTH_BOTTOM";
    public const string WEB_THICKNESS = "WEB_THICKNESS";
    public const string FLANGE_THICKNESS = "FLANGE_THICKNESS";
    public const string FLANGE_RADIUS = "FLANGE_RADIUS";
    public const string BENT_ANGLE = "BENT_ANGLE";
    public const string BENT_RADIUS = "BENT_RADIUS";
    public const string BENT_WEB_RADIUS = "BENT_WEB_RADIUS";
}
