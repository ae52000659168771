// Stand-in for the devDept Eyeshot library (devDept.Serialization), which no registry serves.
namespace devDept.Serialization
{
    /// <summary>What a file holds of its entities.</summary>
    public enum contentType
    {
        GeometryAndTessellation,
        Geometry,
        Tessellation,
        Text,
    }
}
