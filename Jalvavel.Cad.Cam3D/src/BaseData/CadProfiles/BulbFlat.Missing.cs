namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

// The name constructor of BulbFlat's other piece, which did not come with the commit (its parameterless constructor chains to it).
public sealed partial class BulbFlat
{
    public BulbFlat(string name) : base(name)
    {
    }
}
