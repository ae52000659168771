/*
 * Turns a hole-type machining operation into preview contours. GetPath reads the position, size
 * and pattern attributes, replacing NaN values with zero, and repeats one shape for every cell of
 * a rows-by-columns pattern grid. Depending on the operation type, each cell gets a full circle, a
 * fixed circle of radius 1 for points, or a rounded slot, built by GetCirclePath and GetHSlotPath.
 * Each shape is its own sub-path ending in an end marker, and all are appended to one list in
 * row-then-column order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Jalvavel.Hmi.Models.Preview
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    static public class Hol
    {

        static public List<ContourSection> GetPath(Operation holOp)
        {
            List<ContourSection> points = new List<ContourSection>();

            // Missing (NaN) numeric attributes fall back to 0, so an operation without a position
            // is drawn at the origin and one without a diameter becomes a zero-radius circle.
            double x0 = (double.IsNaN(holOp.Attributes.X)) ? 0.0 : holOp.Attributes.X;
            double y0 = (double.IsNaN(holOp.Attributes.Y)) ? 0.0 : holOp.Attributes.Y;
            double inDia = (double.IsNaN(holOp.Attributes.Diameter)) ? 0.0 : holOp.Attributes.Diameter;
            int rowCount = holOp.Attributes.PatternRPH;
            int colCount = holOp.Attributes.PatternRPK;
            double patternAngle = (double.IsNaN(holOp.Attributes.PatternAngle)) ? 0.0 : holOp.Attributes.PatternAngle;
            double patternDistanceX = (double.IsNaN(holOp.Attributes.PatternPPH)) ? 0.0 : holOp.Attributes.PatternPPH;
            double patternDistanceY = (double.IsNaN(holOp.Attributes.PatternPPK)) ? 0.0 : holOp.Attributes.PatternPPK;
            double inSlotLen = (double.IsNaN(holOp.Attributes.Length)) ? 0.0 : holOp.Attributes.Length;
            // The slot angle is converted from degrees to radians here.
            double inSlotRot = (double.IsNaN(holOp.Attributes.Angle)) ? 0.0 : System.Math.PI * holOp.Attributes.Angle / 180.0;
            double inSlotRad = (double.IsNaN(holOp.Attributes.Radius)) ? 0.0 : holOp.Attributes.Radius;

            // Counts of zero or below still give one row and one column, so an operation without a
            // pattern yields exactly one shape; a 2 by 3 pattern yields six.
            for (int i = 0; i < System.Math.Max(1, rowCount); i++)
            {

                for (int j = 0; j < System.Math.Max(1, colCount); j++)
                {

                    // Rows step by patternDistanceX along the pattern direction and columns step
                    // by patternDistanceY along its perpendicular; with angle 0 and distances 10
                    // and 5, cell i=1, j=2 lies at (x0+10, y0+10).
                    double x = x0 + i * patternDistanceX * System.Math.Cos(patternAngle) - j * patternDistanceY * System.Math.Sin(patternAngle);
                    double y = y0 + i * patternDistanceX * System.Math.Sin(patternAngle) + j * patternDistanceY * System.Math.Cos(patternAngle);

                    switch (holOp.OperationType)
                    {
                        case OperationTypes.HOL:
                        case OperationTypes.TAP:
                        case OperationTypes.DEBURR:
                        case OperationTypes.DHOL:
                        case OperationTypes.BORE:
                        case OperationTypes.FLARE:
                        case OperationTypes.FHOL:
                        case OperationTypes.BHOL:
                            points.AddRange(GetCirclePath(x, y, inDia / 2.0));
                            break;
                        case OperationTypes.POINT:
                            points.AddRange(GetCirclePath(x, y, 1.0));
                            break;
                        case OperationTypes.SLOT:
                            points.AddRange(GetHSlotPath(x, y, inSlotRad, inSlotLen, inSlotRot));
                            break;
                        // Other operation types add nothing, so the result can be an empty list.
                        default:
                            break;
                    }


                }
            }

            return points;
        }

        /// <summary>
        /// d is used as the radius: the circle starts at its rightmost point (x+d, y) and is drawn
        /// as two half circles, through the leftmost point and back to the start, because an arc
        /// given only by its end point cannot describe a full turn back to its own start.
        /// </summary>
        static List<ContourSection> GetCirclePath(double x, double y, double d)
        {
            List<ContourSection> points = new List<ContourSection>();

            points.Add(new ContourSection { x = x + d, y = y, operation = "$N" });
            points.Add(new ContourSection { x = x - d, y = y, rx = d, ry = d, thetax = 0.0, sweepFlag = 1, largeArcFlag = 1, operation = "$G2" });
            points.Add(new ContourSection { x = x + d, y = y, rx = -d, ry = -d, thetax = 0.0, sweepFlag = 1, largeArcFlag = 1, operation = "$G2" });
            points.Add(ContourSection.NewClose());

            return points;
        }

        /// <summary>
        /// r is the slot's full width, since each end arc has radius r/2, and l is the distance
        /// between the two arc centres; t rotates the slot about (x, y).
        /// </summary>
        static List<ContourSection> GetHSlotPath(double x, double y, double r, double l, double t)
        {
            List<ContourSection> points = new List<ContourSection>();

            double xn = System.Math.Cos(t);
            double yn = System.Math.Sin(t);

            // With x=y=0, t=0, l=10 and r=4, the points are (-5,2), then a line to (5,2), an arc
            // to (5,-2), a line to (-5,-2) and an arc back to (-5,2), closing the outline.
            points.Add(new ContourSection { x = x - xn * (l / 2.0) - yn * (r / 2.0), y = y + xn * (r / 2.0) - yn * (l / 2.0), operation = "$<" });
            points.Add(new ContourSection { x = x + xn * (l / 2.0) - yn * (r / 2.0), y = y + xn * (r / 2.0) + yn * (l / 2.0), operation = "$G1" });
            points.Add(new ContourSection { x = x + xn * (l / 2.0) + yn * (r / 2.0), y = y - xn * (r / 2.0) + yn * (l / 2.0), rx = - r / 2.0, ry = - r / 2.0, thetax = 0.0, sweepFlag = 0, largeArcFlag = 1, operation = "$G2" });
            points.Add(new ContourSection { x = x - xn * (l / 2.0) + yn * (r / 2.0), y = y - xn * (r / 2.0) - yn * (l / 2.0), operation = "$G1" });
            points.Add(new ContourSection { x = x - xn * (l / 2.0) - yn * (r 	/ 2.0), y = y + xn * (r / 2.0) - yn * (l / 2.0), rx = r / 2.0, ry = r / 2.0, thetax = 0.0, sweepFlag = 0, largeArcFlag = 1, operation = "$G2" });
            points.Add(ContourSection.NewClose());

            return points;
        }
    }
}
