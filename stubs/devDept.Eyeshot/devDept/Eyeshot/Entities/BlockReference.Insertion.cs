// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class BlockReference
    {
        public BlockReference()
        {
        }

        /// <summary>An insertion of the named block at the origin.</summary>
        public BlockReference(string blockName)
        {
            BlockName = blockName;
        }

        /// <summary>An insertion of the named block placed by the transformation.</summary>
        public BlockReference(Transformation transformation, string blockName)
        {
            Transformation = transformation;
            BlockName = blockName;
        }

        /// <summary>An insertion of the named block at the point, turned about Z by the angle (radians).</summary>
        public BlockReference(Point3D insertionPoint, string blockName, double rotationAngleInRadians)
        {
            Transformation = new Translation(insertionPoint.X, insertionPoint.Y, insertionPoint.Z) * new Rotation(rotationAngleInRadians, Vector3D.AxisZ);
            BlockName = blockName;
        }

        /// <summary>The name of the block the reference inserts.</summary>
        public string BlockName { get; set; }

        /// <summary>The attribute texts of the insertion, by tag.</summary>
        public System.Collections.Generic.Dictionary<string, AttributeReference> Attributes { get; } = new System.Collections.Generic.Dictionary<string, AttributeReference>();

        /// <summary>Where and how the block is placed: block coordinates to scene coordinates.</summary>
        public Transformation Transformation { get; set; } = new Transformation();

        public override void TransformBy(Transformation transformation)
        {
            Transformation = transformation * Transformation;
        }
    }
}
