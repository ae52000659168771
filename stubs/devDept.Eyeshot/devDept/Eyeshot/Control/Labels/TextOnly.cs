// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control.Labels), which no registry serves.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Control.Labels
{
    /// <summary>A label that shows a text at a point of the scene, without a leader.</summary>
    public class TextOnly : Label
    {
        public TextOnly(Point3D anchorPoint, string text, Font font, Color color)
        {
            AnchorPoint = anchorPoint;
            Text = text;
            Font = font;
            Color = color;
        }

        public TextOnly(double x, double y, double z, string text, Font font, Color color)
            : this(new Point3D(x, y, z), text, font, color)
        {
        }

        /// <summary>The font the text is drawn with.</summary>
        public Font Font { get; set; }

    }
}
