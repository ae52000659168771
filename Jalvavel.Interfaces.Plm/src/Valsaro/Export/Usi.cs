/*
 * Pairs a part tooling with an X, Y, Z position read from its geometry. A hole gives its first
 * point and a marking its Point; any other tooling type keeps position 0, 0, 0. X and Y are read
 * through a cast to Point2D, and Z from the point itself. The properties only get and set the
 * fields, so position and tooling can later be changed independently.
 */
using System;

using ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;


namespace Jalvavel.Interfaces.Plm.Valsaro.Export
{
    class Usi
    {
        double z;
        double x;
        double y;
        PartTooling tooling;

        /// <summary>
        /// Leaves tooling null and all coordinates zero.
        /// </summary>
        public Usi()
        {

        }


        /// <summary>
        /// Only Item1 is used; the double in Item2 is never read.
        /// </summary>
        public Usi(Tuple<PartTooling, double> tooling)
        {
            PartHole hole;
            this.tooling = tooling.Item1;
            PartMarking marking;

            x = 0;
            y = 0;
            z = 0;

            // Hole is checked before Marking; a match sets all three coordinates, otherwise they
            // stay at the zeros set above.
            if (tooling.Item1.ToolingType == ToolingType.Hole)
            {
                hole = (PartHole)tooling.Item1;
                x = ((Point2D)hole.GetPoints()[0]).X;
                y = ((Point2D)hole.GetPoints()[0]).Y;
                z = hole.GetPoints()[0].Z;
                return;
            }
            else if (tooling.Item1.ToolingType == ToolingType.Marking)
            {
                marking = (PartMarking)tooling.Item1;
                x = ((Point2D)marking.Point).X;
                y = ((Point2D)marking.Point).Y;
                z = marking.Point.Z;
            }
        }
        public Usi(PartHole hole)
        {
            tooling = hole;
            x = ((Point2D)hole.GetPoints()[0]).X;
            y = ((Point2D)hole.GetPoints()[0]).Y;
            z = hole.GetPoints()[0].Z;
        }

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
        public double Z
        {
            get
            {
                return z;
            }
            set
            {
                z = value;
            }
        }
        public PartTooling Tooling
        {
            get
            {
                return tooling;
            }
            set
            {
                tooling = value;
            }
        }
    }
}
