// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>The projection that lays a texture over an entity.</summary>
    public enum textureMappingType
    {
        Plane,
        Cubic,
        Spherical,
        Cylindrical,
    }
}
