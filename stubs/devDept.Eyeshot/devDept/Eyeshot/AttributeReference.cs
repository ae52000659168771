// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>The text of a block attribute, placed in block coordinates.</summary>
    public class AttributeReference : Text
    {
        public AttributeReference(double x, double y, double z, string value, double height)
            : base(Plane.XY, new Point3D(x, y, z), value, height)
        {
        }

        /// <summary>The attribute's value: the text it shows.</summary>
        public string Value
        {
            get => TextString;
            set => TextString = value;
        }
    }
}
