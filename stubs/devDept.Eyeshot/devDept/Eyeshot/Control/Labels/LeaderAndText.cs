// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control.Labels), which no registry serves.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Control.Labels
{
    /// <summary>A label that shows a text joined to a point of the scene by a leader line.</summary>
    public class LeaderAndText : Label
    {
        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color color, Vector2D offset)
        {
            AnchorPoint = anchorPoint;
            Text = text;
            Font = font;
            Color = color;
            Offset = offset;
        }

        public LeaderAndText(double x, double y, double z, string text, Font font, Color color, Vector2D offset)
            : this(new Point3D(x, y, z), text, font, color, offset)
        {
        }

        /// <summary>The font the text is drawn with.</summary>
        public Font Font { get; set; }


        /// <summary>The screen offset of the text from the anchor point.</summary>
        public Vector2D Offset { get; set; }

        /// <summary>Rebuilds the label's drawing data for the context; the stand-in's renderer draws nothing, so there is none to rebuild.</summary>
        public void Regen(devDept.Graphics.RenderContextBase renderContext, float scaleFactor)
        {
        }
    }
}
