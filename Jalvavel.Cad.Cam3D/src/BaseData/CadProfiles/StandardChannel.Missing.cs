namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of StandardChannel's other piece, which did not come with the commit (its parameterless constructor chains to it).
public sealed partial class StandardChannel
{
    public StandardChannel(string name) : base(name)
    {
    }
}
