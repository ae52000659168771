/*
 * Turns a hole into marking operations and into sets of smaller punch holes. ConvertToScribing
 * sends point holes to ConvertPointToScribing, which draws a short cross or a bent stroke around
 * the point. Every other geometry becomes one scribing that follows a copy of the hole's outline.
 * Whatever the route, each scribing comes back as an undefined-process cut. Nibble covers a
 * slotted or rectangular hole with a grid of tool-sized holes, each a clone of one template,
 * placed row by row across the hole.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Représente un trou.
    /// </summary>
    public sealed partial class PartHole : PartTooling, IEquatable<PartHole>
    {
        /// <summary>
        /// Converts the Hole instance to a Scribing class instance
        /// </summary>
        /// <param name="pointingSegmentLength">The length of the segment to use</param>
        /// <returns>A list of PartScribing instance</returns>
        public List<PartScribing> ConvertToScribing(double pointingSegmentLength)
        {
            // Stays null only when ConvertPointToScribing finds no point, and the check below then
            // yields an empty list.
            PartScribing[] scribingArr = null;
            if (Geometry == PartHoleGeometry.Point)
            {
                scribingArr = ConvertPointToScribing(this, pointingSegmentLength);
            }
            else
            {
                // The path is cloned so the scribing does not share curves with the hole.
                Path3D path = (Path3D)Path3D.Clone();
                scribingArr = new PartScribing[1];
                scribingArr[0] = new PartScribing(Plane);
                scribingArr[0].Path = path;
            }
            if (scribingArr != null && scribingArr.Length > 0)
            {
                foreach (PartScribing scribing in scribingArr)
                {
                    scribing.Process = PartScribingProcess.Undefined;
                    scribing.Type = PartScribingType.Cut;
                }
                return new List<PartScribing>(scribingArr);
            }
            return new List<PartScribing>();
        }

        /// <summary>
        /// returns the nibble contour It works only on slotted or rectangle hole type
        /// </summary>
        /// <param name="length">0.0 will keep the same length as the part hole</param>
        /// <param name="width">0.0 will keep the same width as the part hole</param>
        /// <param name="diam">0.01</param>
        /// <returns>a list of part hole</returns>
        public List<PartHole> Nibble(double roughness, double length = 0.0, double width = 0.0, double diam = 0.0)
        {
            if (roughness < 0.0)
            {
                throw new ArgumentException("roughness cannot be < 0.  Please put a value > 0.0");
            }
            // A positive width needs a positive length as well, because the width-only case below
            // is not handled. Any length under 0.001 is treated as zero here.
            if (length < 0.0 || (width > 0.0 && Math.Abs(length) < 0.001))
            {
                throw new ArgumentException("length cannot be < 0.  Please put a value >= 0.0, 0.0 to keep the same length.");
            }
            if (width < 0.0)
            {
                throw new ArgumentException("width cannot be < 0.  Please put a value >= 0.0, 0.0 to keep the same width.");
            }
            if (geometry == PartHoleGeometry.Slotted || geometry == PartHoleGeometry.Rectangle)
            {
                // The clone is the template for every tool hit. Its shape depends on which sizes
                // were given: both sizes give a rounded rectangle, length alone gives a slot, and
                // neither gives a circle of diameter diam.
                PartHole contourHole = this.Clone() as PartHole;
                if (length > 0.0 && width > 0.0)
                {
                    contourHole.Geometry = PartHoleGeometry.Rectangle;
                    contourHole.process = PartHoleProcess.Punching;
                    contourHole.Length = length - diam;
                    contourHole.Width = width - diam;
                    contourHole.Diameter = diam;
                }
                else if (length > 0.0)
                {
                    contourHole.Geometry = PartHoleGeometry.Slotted;
                    contourHole.process = PartHoleProcess.Punching;
                    contourHole.Length = length - diam;
                    contourHole.width = 0.0;
                    contourHole.Diameter = diam;
                    // The local length and width now hold the tool's full extent, which the
                    // stepping below measures against.
                    width = diam;
                }
                else
                {
                    contourHole.geometry = PartHoleGeometry.Circle;
                    contourHole.process = PartHoleProcess.Punching;
                    contourHole.length = 0.0;
                    contourHole.width = 0.0;
                    length = diam;
                    width = diam;
                }
                List<PartHole> bradavan = new List<PartHole>();
                double r = diam / 2.0;
                // This is the tool extent minus the chord at depth roughness on a tool of radius
                // r, so neighbouring hits overlap and leave scallops no deeper than roughness. For
                // example, diam 10 and roughness 1 give r 5, asin(0.8), a cosine of 0.6 and a
                // chord of 6. A length of 10 then gives a step of 4.
                double cutDistX = length - 2 * r * Math.Cos(Math.Asin((r - roughness) / r));
                double cutDistY = width - 2 * r * Math.Cos(Math.Asin((r - roughness) / r));
                Vector3D normal = Cam3DHelper.GetNormal(this.Plane);
                Vector3D xDir = Vector3D.AxisX;
                // The in-plane axes start as X and normal × X, then both turn by the hole's angle,
                // which is converted from degrees to radians.
                Vector3D yDir = Vector3D.Cross(normal, xDir);
                xDir.TransformBy(new Rotation3D(normal, angle / 180.0 * Math.PI).Matrix);
                yDir.TransformBy(new Rotation3D(normal, angle / 180.0 * Math.PI).Matrix);
                if (contourHole.Geometry == PartHoleGeometry.Slotted)
                {
                    // A slot's rounded ends need no overlap along its length, so the step is just
                    // the straight part. Across its width, the scallop step still applies.
                    cutDistX = length - diam;
                }
                else if (contourHole.Geometry == PartHoleGeometry.Rectangle)
                {
                    // A rectangle tool with a tiny corner diameter leaves no rounded corner to
                    // reason about, so it simply overlaps by roughness.
                    if (diam < 0.01)
                    {
                        cutDistX = length - roughness;
                        cutDistY = width - roughness;
                    }
                    else
                    {
                        cutDistX = length - diam;
                        cutDistY = width - diam;
                    }
                }
                // This is the full outer extent of the original hole, its straight sizes plus its
                // end diameter, which the grid must reach.
                double newLength = this.length + diameter;
                double newWidth = this.width + diameter;
                int nbColumns = 0;
                double d = 0.0;
                // The start is the reference point moved back by half the outer extent and forward
                // by half the tool extent, so the first tool sits in the hole's corner.
                Point3D pt = refPoints.PointList[0, 0] - (Point3D)((newLength / 2.0) * xDir) - (Point3D)((newWidth / 2.0) * yDir) + (Point3D)((length / 2.0) * xDir);
                pt += (Point3D)((width / 2.0) * yDir);
                // Each pass places one row along yDir. When a row would overshoot the outer width,
                // it is pulled back to lie flush with the edge. For example, a width of 20 with a
                // 10-wide tool and a step of 9 puts rows at 10, 19 and then 28, which is pulled
                // back by 8. After that d is no longer below 20, so the loop ends.
                while (d < newWidth)
                {
                    Point3D cpt = pt.Clone() as Point3D;

                    cpt += (Point3D)(nbColumns * (cutDistY * yDir));
                    d = width + (nbColumns * cutDistY);
                    if (d > newWidth)
                    {
                        cpt -= (Point3D)(Math.Abs(d - newWidth) * yDir);
                    }
                    PartHole newHole = contourHole.Clone() as PartHole;
                    newHole.RefPoints = new PartHoleRefPoints(newHole, Plane, refPoints.Reference, cpt.Clone() as Point3D, 0.0);
                    bradavan.Add(newHole);
                    double posX = length;
                    // This walks along xDir in the same way and clamps the last hit to the outer
                    // length. With a length of 30, a tool 10 long and a step of 9, the hits fall
                    // at 10, 19, 28, and 37, which is pulled back to 30.
                    while (posX < newLength)
                    {
                        cpt += (Point3D)(cutDistX * xDir);
                        posX += cutDistX;
                        if (posX > newLength)
                        {
                            cpt -= (Point3D)(Math.Abs(posX - newLength) * xDir);
                        }
                        newHole = contourHole.Clone() as PartHole;
                        newHole.RefPoints = new PartHoleRefPoints(newHole, Plane, refPoints.Reference, cpt.Clone() as Point3D, 0.0);
                        bradavan.Add(newHole);
                    }
                    nbColumns++;
                }
                return bradavan;
            }
            // Holes of any other geometry are not nibbled and give null.
            return null;
        }

        public static PartScribing[] ConvertPointToScribing(PartHole partHole, double segmentLength = 10.0)
        {
            if (partHole == null)
            {
                throw new ArgumentNullException("The hole cannot be null!");
            }
            if (partHole.geometry != PartHoleGeometry.Point)
            {
                throw new ArgumentException("The hole geometry must be a point!");
            }
            // A negative length keeps its size but turns the cross into one continuous path.
            bool shouldInverse = segmentLength < 0;
            double length = Math.Abs(segmentLength);
            List<PartScribing> pointings = new List<PartScribing>();
            Point3D pt1 = partHole.GetPoints().FirstOrDefault();
            if (pt1 != null)
            {
                PartScribing pointing = new PartScribing();
                pointing.Plane = partHole.Plane;
                // The first stroke always runs along X, from +length/2 to −length/2 about the
                // point.
                Point3D pt2 = new Point3D(pt1.X - length / 2.0, pt1.Y, pt1.Z);
                Point3D pt3 = new Point3D(pt1.X + length / 2.0, pt1.Y, pt1.Z);
                Segment3D seg1 = new Segment3D(pt3, pt2);
                pointing.Path.Curves.Add(seg1);
                pointings.Add(pointing);
                // Strokes of length 2 or less keep only the X stroke.
                if (length > 2)
                {
                    if (!shouldInverse)
                    {
                        // The perpendicular stroke goes into a second scribing, along Y on the
                        // webs and along Z on the flanges, which forms a cross.
                        PartScribing pointingBis = new PartScribing();
                        pointingBis.Plane = partHole.Plane;
                        // On the section ends neither switch case matches, so the second
                        // stroke reuses the earlier points and lies over the first.
                        switch (partHole.Plane)
                        {
                            case PartPlane.FrontWeb:
                            case PartPlane.BackWeb:
                                {
                                    pt3 = new Point3D(pt1.X, pt1.Y + length / 2.0, pt1.Z);
                                    pt2 = new Point3D(pt1.X, pt1.Y - length / 2.0, pt1.Z);
                                    break;
                                }
                            case PartPlane.BottomFlange:
                            case PartPlane.TopFlange:
                                {
                                    pt3 = new Point3D(pt1.X, pt1.Y, pt1.Z + length / 2.0);
                                    pt2 = new Point3D(pt1.X, pt1.Y, pt1.Z - length / 2.0);
                                    break;
                                }
                        }
                        Segment3D seg2 = new Segment3D(pt3, pt2);
                        pointingBis.Path.Curves.Add(seg2);
                        pointings.Add(pointingBis);
                    }
                    else
                    {
                        switch (partHole.Plane)
                        {
                            case PartPlane.FrontWeb:
                            case PartPlane.BackWeb:
                                {
                                    pt3 = new Point3D(pt1.X, pt1.Y - length / 2.0, pt1.Z);
                                    break;
                                }
                            case PartPlane.BottomFlange:
                            case PartPlane.TopFlange:
                                {
                                    pt3 = new Point3D(pt1.X, pt1.Y, pt1.Z - length / 2.0);
                                    break;
                                }
                        }
                        // This goes from the −X end to the negative end of the perpendicular axis,
                        // and seg3 then crosses to its positive end. Both are appended to the
                        // first scribing, so the marking is drawn without lifting.
                        Segment3D seg2 = new Segment3D(pt2, pt3);
                        switch (partHole.Plane)
                        {
                            case PartPlane.FrontWeb:
                            case PartPlane.BackWeb:
                                {
                                    pt2 = new Point3D(pt1.X, pt1.Y + length / 2.0, pt1.Z);
                                    break;
                                }
                            case PartPlane.BottomFlange:
                            case PartPlane.TopFlange:
                                {
                                    pt2 = new Point3D(pt1.X, pt1.Y, pt1.Z + length / 2.0);
                                    break;
                                }
                        }
                        Segment3D seg3 = new Segment3D(pt3, pt2);
                        pointing.Path.Curves.Add(seg2);
                        pointing.Path.Curves.Add(seg3);
                    }
                }
                return pointings.ToArray();
            }
            // Null is returned when the hole yields no point.
            return null;
        }
        
        /// <summary>
        /// Section ends and unknown faces get Undefined.
        /// </summary>
        public static PartHoleReference GetDefaultReference(PartPlane plane)
        {
            PartHoleReference reference = PartHoleReference.Undefined;
            switch (plane)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    {
                        // Web faces reference from the top. Both flanges reference from the
                        // middle.
                        reference = PartHoleReference.Top;
                        break;
                    }
                case PartPlane.BottomFlange:
                    {
                        reference = PartHoleReference.Middle;
                        break;
                    }
                case PartPlane.FrontSection:
                    {
                        break;
                    }
                case PartPlane.BackSection:
                    {
                        break;
                    }
                case PartPlane.TopFlange:
                    {
                        reference = PartHoleReference.Middle;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return reference;
        }
    }
}
