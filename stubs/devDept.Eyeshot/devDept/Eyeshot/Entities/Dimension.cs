// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// Base of the dimensions: a text on a plane with the lines and arrows that show what it measures. Regen builds the
    /// dimension's points (Vertices); each kind of dimension says what they are.
    /// </summary>
    public abstract class Dimension : Text
    {
        protected Dimension(Plane plane, Point3D insertionPoint, double textHeight)
            : base(plane, insertionPoint, string.Empty, textHeight)
        {
        }

        /// <summary>The size of the arrowheads.</summary>
        public double ArrowheadSize { get; set; }

        /// <summary>The shape of the arrowheads.</summary>
        public arrowheadType Arrowhead { get; set; }

        /// <summary>Which side of the extension lines the arrows stand on.</summary>
        public elementPositionType ArrowsLocation { get; set; }

        /// <summary>A text shown in place of the measured value; null shows the value.</summary>
        public string TextOverride { get; set; }

        /// <summary>The value the dimension measures, as Regen last worked it out.</summary>
        public double Distance { get; protected set; }

        /// <summary>The dimension's points as Regen last built them.</summary>
        public new Point3D[] Vertices { get; protected set; } = new Point3D[0];

        public override void TransformBy(Transformation transformation)
        {
            base.TransformBy(transformation);
            for (int i = 0; i < Vertices.Length; i++)
                Vertices[i] = transformation.TransformPoint(Vertices[i]);
        }
    }
}
