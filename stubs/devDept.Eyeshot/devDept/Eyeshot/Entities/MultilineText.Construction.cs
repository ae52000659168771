// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public partial class MultilineText
    {
        /// <summary>
        /// A text of several lines (split at its line breaks) of the given height, placed by the
        /// alignment at the insertion point.
        /// </summary>
        public MultilineText(Plane plane, Point3D insertionPoint, string text, double width, double height, double lineSpaceDistance, alignmentType alignment)
            : base(plane, insertionPoint, text, height)
        {
            Width = width;
            LineSpaceDistance = lineSpaceDistance;
            Alignment = alignment;
        }

        public double Width { get; set; }

        public double LineSpaceDistance { get; set; }
    }
}
