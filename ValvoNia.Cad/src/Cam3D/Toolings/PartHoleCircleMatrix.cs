/*
 * Holds the settings of a circular hole pattern: radius, start angle, angular step and hole count,
 * where the count is a double. The default constructor marks the pattern as circular with one
 * hole. Clone goes through the copy constructor, which copies the base state and then these four
 * values.
 */
using Newtonsoft.Json.Linq;
namespace ValvoNia.Cad.Cam3D.Toolings
{
    public sealed class PartHoleCircleMatrix : PartHoleMatrix
    {
        private double radius = 0.0;
        private double startAngle = 0.0;
        private double step = 0.0;
        private double nbHoles = 0.0;

        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public double StartAngle
        {
            get { return startAngle; }
            set { startAngle = value; }
        }

        public double Step
        {
            get { return step; }
            set { step = value; }
        }

        public double NbHoles
        {
            get { return nbHoles; }
            set { nbHoles = value; }
        }

        public PartHoleCircleMatrix()
        {
            type = PartHoleMatrixType.Circle;
            // A new pattern counts one hole until NbHoles is set.
            nbHoles = 1.0;
        }

        public PartHoleCircleMatrix(PartHoleCircleMatrix clone) : base(clone)
        {
            radius = clone.Radius;
            startAngle = clone.StartAngle;
            step = clone.Step;
            nbHoles = clone.NbHoles;
        }

        /// <summary>
        /// This returns a new instance, so its fields can be changed without touching the source
        /// pattern.
        /// </summary>
        public override object Clone()
        {
            return new PartHoleCircleMatrix(this);
        }
    }
}
