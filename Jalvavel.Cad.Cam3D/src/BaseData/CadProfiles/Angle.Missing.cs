namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of Angle's other piece, which did not come with the commit (its parameterless constructor chains to it).
public partial class Angle
{
    public Angle(string name) : base(name)
    {
    }
}
