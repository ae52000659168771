namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// Members of BentE1's other piece (its name constructor, which the parameterless one chains to, and its checks), which did not come with the commit: written from its dimensions and its sibling bent
// sections.
public partial class BentE1
{
    public BentE1(string name) : base(name)
    {
    }

    /// <summary>
    /// The web height, both flange widths and the sheet thickness must be positive, and the thickness below the web height.
    /// </summary>
    public override bool HasValidDimensions()
    {
        return WebHeight > 0 && TopFlangeWidth > 0 && BottomFlangeWidth > 0 && Thickness > 0 && Thickness < WebHeight;
    }
}
