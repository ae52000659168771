namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of GratingPlate's other piece, which did not come with the commit (its parameterless constructor chains to it).
public partial class GratingPlate
{
    public GratingPlate(string name) : base(name)
    {
    }
}
