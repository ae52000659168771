namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of StandardIBeam's other piece, which did not come with the commit (its parameterless constructor chains to it).
public sealed partial class StandardIBeam
{
    public StandardIBeam(string name) : base(name)
    {
    }
}
