namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of BoxGirder's other piece, which did not come with the commit (its parameterless constructor chains to it).
public partial class BoxGirder
{
    public BoxGirder(string name) : base(name)
    {
    }
}
