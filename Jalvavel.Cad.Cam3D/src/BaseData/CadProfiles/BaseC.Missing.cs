namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of BaseC's other piece, which did not come with the commit (its parameterless constructor chains to it).
public partial class BaseC
{
    public BaseC(string name) : base(name)
    {
    }
}
