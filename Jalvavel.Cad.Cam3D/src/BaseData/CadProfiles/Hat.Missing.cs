namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of Hat's other piece, which did not come with the commit (its parameterless constructor chains to it).
public partial class Hat
{
    public Hat(string name) : base(name)
    {
    }
}
