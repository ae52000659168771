namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the CAD section dimensions, upper-cased as TryGetDim looks them up.
/// </summary>
public static class Defines
{
    public const string CAD_HEIGHT_STR = "CAD_HEIGHT";
    public const string CAD_WIDTH_STR = "CAD_WIDTH";
    public const string CAD_THICKNESS_STR = "CAD_THICKNESS";
    public const string CAD_TOP_FLANGE_WIDTH_STR = "CAD_TOP_FLANGE_WIDTH";
    public const string CAD_BOTTOM_FLANGE_WIDTH_STR = "CAD_BOTTOM_FLANGE_WIDTH";
    public const string CAD_WEB_THICKNESS_STR = "CAD_WEB_THICKNESS";
    public const string CAD_WEB_RADIUS_STR = "CAD_WEB_RADIUS";
    public const string CAD_FLANGE_THICKNESS_STR = "CAD_FLANGE_THICKNESS";
    public const string CAD_TOP_FLANGE_THICKNESS_STR = "CAD_TOP_FLANGE_THICKNESS";
    public const string CAD_TOP_FLANGE_RADIUS_STR = "CAD_TOP_FLANGE_RADIUS";
    public const string CAD_BOTTOM_FLANGE_THICKNESS_STR = "CAD_BOTTOM_FLANGE_THICKNESS";
    public const string CAD_BOTTOM_FLANGE_RADIUS_STR = "CAD_BOTTOM_FLANGE_RADIUS";
}
