// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>How a texture is laid over an entity: the projection and its scale over the box between Min and Max.</summary>
    public class TextureMappingData
    {
        public textureMappingType MappingMode { get; set; }

        public double ScaleX { get; set; } = 1;

        public double ScaleY { get; set; } = 1;

        public Point3D Min { get; set; }

        public Point3D Max { get; set; }
    }
}
