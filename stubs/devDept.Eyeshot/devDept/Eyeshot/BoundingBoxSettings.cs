// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>The bounding box of the scene and how it is drawn (the library's Design.BoundingBox).</summary>
    public class BoundingBoxSettings
    {
        private readonly EntityList entities;

        public BoundingBoxSettings(EntityList entities)
        {
            this.entities = entities;
        }

        /// <summary>The stipple pattern of the box's lines (16 bits, one per pixel).</summary>
        public int LinePattern { get; set; } = 0xFFFF;

        /// <summary>The corner of the scene's box with the lowest coordinates, after the entities' box is updated.</summary>
        public Point3D Min => entities.BoxMin;

        /// <summary>The corner of the scene's box with the highest coordinates, after the entities' box is updated.</summary>
        public Point3D Max => entities.BoxMax;
    }
}
