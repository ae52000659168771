namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys through which the hat section reads its dimensions back (the class did not come with the commit). Hat's setters
/// write under CreationDimensions and its getters read through these, so each names the same entry.
/// </summary>
public static class Language
{
    public const string Heb_Height = CreationDimensions.Height;
    public const string Heb_Width = CreationDimensions.Width;
    public const string Heb_Lips = CreationDimensions.LipsWidth;
    public const string Heb_Radius = CreationDimensions.Radius;
    public const string Heb_Thickness = CreationDimensions.Thickness;
}
