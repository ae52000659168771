/*
 * Bounding box faces: Unknown at zero, min faces one to three, max faces four to six.
 */
namespace ValvoNia.Cad.Geometry
{
    public enum BoundingBoxFace
    {
        Unknown = 0,
        MinX = 1,
        MinY = 2,
        MinZ = 3,
        MaxX = 4,
        MaxY = 5,
        MaxZ = 6,
    }
}
