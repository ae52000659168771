// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Control
{
    public partial class Design
    {
        /// <summary>
        /// The glyphs of the text (in the design's default text style) extruded along the vector, one solid per
        /// glyph outline with its holes; the outlines come sorted already, so sortContours changes nothing.
        /// </summary>
        public Solid[] ExtrudeText(Text text, double tolerance, Vector3D amount, bool sortContours)
        {
            return text.ConvertToRegions(this).Select(r => r.ExtrudeAsSolid(amount, tolerance)).ToArray();
        }
    }
}
