/*
 * Serializable holder for a hole tool's diameter, length, angle, hole geometry, plane and a text
 * description. The six-argument constructor stores the description exactly as given. The
 * five-argument constructor builds the description from the geometry. The property setters change
 * single fields and never rebuild Description.
 */
using System;
using ValvoNia.Cad.Cam3D;
namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    [Serializable]
    public class Tool
    {
        private double diameter;
        private double length;
        private double angle;
        /// <summary>
        /// The parameterless constructor leaves these at the enum's zero value and leaves
        /// description null.
        /// </summary>
        private PartHoleGeometry geometry = default;
        private PartPlane plane = default;
        private string description;

        public Tool() { }

        public Tool(double diameter, double length, double angle, PartHoleGeometry geometry, PartPlane plane)
        {
            this.diameter = diameter;

            this.length = length;

            this.angle = angle;

            this.geometry = geometry;

            this.plane = plane;

            // Only Cylindrical and Conical produce text; any other geometry leaves description
            // null.
            switch (geometry)
            {
                case PartHoleGeometry.Cylindrical:
                    // Three decimals in the current culture, for example a diameter of 6 gives
                    // "Diam.:6.000mm".
                    this.description = String.Format("Diam.:{0:f3}mm", diameter);
                    break;
                case PartHoleGeometry.Conical:
                    // The second diameter is diameter plus length, for example diameter 10, length
                    // 2 and angle 90 give "Diam.:10.000mm Diam.:12.000mm Angle:90.0°".
                    this.description = String.Format("Diam.:{0:f3}mm Diam.:{1:f3}mm Angle:{2:f1}°", diameter, diameter + length, angle);
                    break;
                default: break;
            }
           
        }

        public Tool(double diameter, double length, double angle,
            PartHoleGeometry geometry, PartPlane plane, string description)
        {
            this.diameter = diameter;

            this.length = length;

            this.angle = angle;

            this.geometry = geometry;

            this.plane = plane;

            this.description = description;
        }

        /// <summary>
        /// Changing Diameter, Length, Angle or Geometry afterwards leaves a generated Description
        /// out of date.
        /// </summary>
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        public PartHoleGeometry Geometry
        {
            get { return geometry; }
            set { geometry = value; }
        }

        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
