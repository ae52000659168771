// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    internal interface IEntityInternal
    {
        bool IsCrossing(FrustumParams frustum);

        bool AllVerticesInFrustum(FrustumParams frustum);
    }
}
