// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A text placed in space.</summary>
    public partial class Text : PlanarEntity
    {
        /// <summary>The point the text is placed at.</summary>
        public devDept.Geometry.Point3D InsertionPoint { get; set; }

        /// <summary>The text shown.</summary>
        public string TextString { get; set; }

        /// <summary>The stand-in keeps no tessellation to rebuild.</summary>
        public override void Regen(double chordalErr)
        {
        }
    }
}
