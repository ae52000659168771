namespace ValvoNia.Cad.Cam3D.BaseData
{
    // The four-sided bar profile of another version, which 059's Ixrevio import leaves without chamfers (it tests a part's
    // profile against it and nothing more); no profile of this version derives from it, so the test never matches.
    public abstract class ProfileBar4Sides : Profile
    {
    }
}
