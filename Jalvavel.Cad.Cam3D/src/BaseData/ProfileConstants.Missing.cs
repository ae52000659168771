namespace Jalvavel.Cad.Cam3D.BaseData;

/// <summary>
/// Keys of the height and width of a section (the class did not come with the commit); BaseC stores them under
/// "Height" and "Width".
/// </summary>
public static class ProfileConstants
{
    public const string H = "Height";
    public const string W = "Width";
}
