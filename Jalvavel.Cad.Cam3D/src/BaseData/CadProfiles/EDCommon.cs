namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the common profile dimensions, upper-cased as TryGetDim looks them up.
/// </summary>
public static class EDCommon
{
    public const string R = "R";
    public const string THICKNESS = "THICKNESS";
    public const string HEIGHT = "HEIGHT";
    public const string DIAMETER = "DIAMETER";
    public const string RADIUS = "RADIUS";
    public const string THICKNESS1 = "THICKNESS1";
    public const string WIDTH = "WIDTH";
}
