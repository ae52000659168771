// Stand-in for the devDept Eyeshot library (devDept.Graphics), which no registry serves.
namespace devDept.Graphics
{
    /// <summary>How a texture is filtered where it is drawn at another size than its own.</summary>
    public enum textureFilteringFunctionType
    {
        Nearest,
        Linear,
        NearestMipmapNearest,
        LinearMipmapNearest,
        NearestMipmapLinear,
        LinearMipmapLinear,
    }
}
