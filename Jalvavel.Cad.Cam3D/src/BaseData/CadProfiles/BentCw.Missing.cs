namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of BentCw's other piece, which did not come with the commit (its parameterless constructor chains to it).
public partial class BentCw
{
    public BentCw(string name) : base(name)
    {
    }
}
