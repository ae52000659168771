// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control.Labels), which no registry serves.
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Control.Labels
{
    /// <summary>A label that shows an image at a point of the scene.</summary>
    public class ImageOnly : Label
    {
        public ImageOnly(Point3D anchorPoint, Bitmap image)
        {
            AnchorPoint = anchorPoint;
            Image = image;
        }

        /// <summary>The image shown.</summary>
        public Bitmap Image { get; set; }
    }
}
