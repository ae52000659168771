/*
 * Holds the settings of one machining tool as a serializable object: diameter, length, angle, hole
 * geometry, plane, description and tool type, each with a plain get/set property. The first
 * parameterised constructor builds the description from the geometry, the second takes it as
 * given, and the third sets only plane, description and tool type.
 */
using System;

using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;


namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
    [Serializable]
    public class Tool
    {
        private double diameter;
        private double length;
        private double angle;
        private PartHoleGeometry geometry;
        private PartPlane plane;
        private string description;
        private ToolType toolTyp;

        public Tool( )
        {
        }


        public Tool(double diameter, double length, double angle, PartHoleGeometry geometry, PartPlane plane)
        {

            this.diameter = diameter;

            // Obround holes get diameter by diameter plus length, then the angle to one decimal,
            // e.g. diameter 10, length 20, angle 45 gives "KL10x30-45.0"; any other geometry
            // besides Round leaves the description null.
            if (geometry == PartHoleGeometry.Obround)
            {

                description = String.Format("KL{0:F0}x{1:F0}-{2:F1}",
                    diameter, diameter + length, angle);
            }
            else if (geometry == PartHoleGeometry.Round)
            {
                // The diameter is rounded to whole units, e.g. 9.6 gives "D10".
                description = String.Format("D{0:F0}", diameter);
            }

            this.length = length;
            this.angle = angle;
            this.geometry = geometry;
            this.plane = plane;

        }

        public Tool(double diameter, double length, double angle, PartHoleGeometry geometry, PartPlane plane, string description)
        {
            this.diameter = diameter;

            this.length = length;
            this.angle = angle;
            this.geometry = geometry;
            this.description = description;
            this.plane = plane;
        }


        /// <summary>
        /// Diameter, length and angle stay 0, and geometry keeps its enum default.
        /// </summary>
        public Tool(PartPlane plane, string description, ToolType toolTyp=ToolType.None)
        {
            this.plane = plane;
            this.description = description;
            this.toolTyp = toolTyp;


        }
        public  double Diameter { get => diameter; set => diameter = value; }
        public double Length { get => length; set => length = value; }
        public double Angle { get => angle; set => angle = value; }
        public PartHoleGeometry Geometry { get => geometry; set => geometry = value; }
        public PartPlane Plane { get => plane; set => plane = value; }
        public string Description { get => description; set => description = value; }
        public ToolType ToolTyp { get => toolTyp; set => toolTyp = value; }
    }
}
