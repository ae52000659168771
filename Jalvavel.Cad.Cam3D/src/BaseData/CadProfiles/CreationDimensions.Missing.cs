namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys under which the hat and hexagonal-bar sections store their dimensions (the class did not come with the commit):
/// each key is its member's name.
/// </summary>
public static class CreationDimensions
{
    public const string Height = nameof(Height);
    public const string Width = nameof(Width);
    public const string LipsWidth = nameof(LipsWidth);
    public const string Radius = nameof(Radius);
    public const string Thickness = nameof(Thickness);
}
