/*
 * Converts Xbim IFC2x3 curve entities (conics, lines and 2D or 3D offset curves) into this
 * library's own curve objects, copying scalar sizes as they are and rebuilding points and
 * directions with each coordinate passed through Math.Round with the caller's precision. GetConic
 * picks GetEllipse or GetCircle by the runtime type of the conic; those two copy only the sizes,
 * and GetConic then attaches the placement itself, building a 3D or a 2D placement from the
 * runtime type of Position. Offset curves hand their basis curve to GetCurve with the same
 * precision, so nested curves are rounded alike. Every rebuilt point or direction gets X and Y,
 * plus Z only when the source reports Dim equal to 3. A null input curve throws
 * ArgumentNullException, while a null optional part such as a location or direction leaves the
 * matching target property unset.
 */
using Xbim.Ifc2x3.GeometryResource;
using System;

using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;

using ValvoNia.Cad.Geometry.Modeling.Cad;

using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc4
{
    partial class IfcHelper
    {

        #region [ ========== GetCurve ========== ]

        /// <summary>
        /// Returns null for a conic that is neither an IfcEllipse nor an IfcCircle, and no
        /// placement is read in that case; the ellipse test runs first, and the circle test is
        /// reached only while the result is still null.
        /// </summary>
        internal static Conic GetConic(IfcConic ifcCurve, Double precision = 0.000001D)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException("ifcCurve");
            }
            if (ifcCurve == null)
            {
                throw new ArgumentNullException("ifcCurve");
            }
            Conic res = null;
            if (res == null)
            {
                if (ifcCurve is IfcEllipse)
                {
                    res = GetEllipse((IfcEllipse)ifcCurve, precision);
                }
            }
            if (res == null)
            {
                if (ifcCurve is IfcCircle)
                {
                    res = GetCircle((IfcCircle)ifcCurve, precision);
                }
            }
            // A placement is copied only onto a converted conic, and a null Position leaves the
            // result's Position unset.
            if (res != null)
            {
                if (ifcCurve.Position != null)
                {
                    if (ifcCurve.Position is IfcAxis2Placement3D)
                    {
                        // The placement is attached to the result before its parts are filled, so
                        // a source placement with no location or directions still yields an empty
                        // Axis2Placement3D rather than null.
                        Axis2Placement3D position = new Axis2Placement3D();
                        res.Position = position;
                        if (((IfcAxis2Placement3D)ifcCurve.Position).Location != null)
                        {
                            CartesianPoint origin = new CartesianPoint();
                            // The location is read through the IfcPlacement cast; X and Y are
                            // always added and Z follows only for a three-dimensional point, so a
                            // 2D location yields a two-element coordinate list.
                            origin.Coordinates.Add(Math.Round(((IfcPlacement)((IfcAxis2Placement3D)ifcCurve.Position)).Location.X, precision, false));
                            origin.Coordinates.Add(Math.Round(((IfcPlacement)((IfcAxis2Placement3D)ifcCurve.Position)).Location.Y, precision, false));
                            if (((IfcPoint)((IfcAxis2Placement3D)ifcCurve.Position).Location).Dim == 3)
                            {
                                origin.Coordinates.Add(Math.Round(((IfcPlacement)((IfcAxis2Placement3D)ifcCurve.Position)).Location.Z, precision, false));
                            }
                            position.Location = origin;
                        }
                        // RefDirection is copied into the placement's RefDirection only when
                        // present, with the same two-or-three component rule as the location.
                        if (((IfcAxis2Placement3D)ifcCurve.Position).RefDirection != null)
                        {
                            Direction dir = new Direction();
                            dir.DirectionRatios.Add(Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).RefDirection.X, precision, false));
                            dir.DirectionRatios.Add(Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).RefDirection.Y, precision, false));
                            if (((IfcAxis2Placement3D)ifcCurve.Position).RefDirection.Dim == 3)
                            {
                                dir.DirectionRatios.Add(Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).RefDirection.Z, precision, false));
                            }
                            position.RefDirection = dir;
                        }
                        // The source Axis becomes the placement's Axis, again gaining a third
                        // ratio only when its Dim is 3.
                        if (((IfcAxis2Placement3D)ifcCurve.Position).Axis != null)
                        {
                            Direction z = new Direction();
                            z.DirectionRatios.Add(Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).Axis.X, precision, false));
                            z.DirectionRatios.Add(Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).Axis.Y, precision, false));
                            if (((IfcAxis2Placement3D)ifcCurve.Position).Axis.Dim == 3)
                            {
                                z.DirectionRatios.Add(Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).Axis.Z, precision, false));
                            }
                            position.Axis = z;
                        }
                    }
                    else if (ifcCurve.Position is IfcAxis2Placement2D)
                    {
                        // A 2D placement carries only Location and RefDirection, so no Axis is
                        // copied on this branch.
                        Axis2Placement2D position2d = new Axis2Placement2D();
                        res.Position = position2d;
                        if (((IfcAxis2Placement2D)ifcCurve.Position).Location != null)
                        {
                            CartesianPoint origin = new CartesianPoint();
                            origin.Coordinates.Add(Math.Round(((IfcPlacement)((IfcAxis2Placement2D)ifcCurve.Position)).Location.X, precision, false));
                            origin.Coordinates.Add(Math.Round(((IfcPlacement)((IfcAxis2Placement2D)ifcCurve.Position)).Location.Y, precision, false));
                            // The component count still follows the point's Dim here, so a
                            // three-dimensional location inside a 2D placement gives three
                            // coordinates.
                            if (((IfcPoint)((IfcAxis2Placement2D)ifcCurve.Position).Location).Dim == 3)
                            {
                                origin.Coordinates.Add(Math.Round(((IfcPlacement)((IfcAxis2Placement2D)ifcCurve.Position)).Location.Z, precision, false));
                            }
                            position2d.Location = origin;
                        }
                        if (((IfcAxis2Placement2D)ifcCurve.Position).RefDirection != null)
                        {
                            Direction dir = new Direction();
                            dir.DirectionRatios.Add(Math.Round(((IfcAxis2Placement2D)ifcCurve.Position).RefDirection.X, precision, false));
                            dir.DirectionRatios.Add(Math.Round(((IfcAxis2Placement2D)ifcCurve.Position).RefDirection.Y, precision, false));
                            if (((IfcAxis2Placement2D)ifcCurve.Position).RefDirection.Dim == 3)
                            {
                                dir.DirectionRatios.Add(Math.Round(((IfcAxis2Placement2D)ifcCurve.Position).RefDirection.Z, precision, false));
                            }
                            position2d.RefDirection = dir;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Only the radius is copied, without rounding; the placement is added afterwards by
        /// GetConic, so a direct call returns a circle with no Position.
        /// </summary>
        internal static Circle GetCircle(IfcCircle ifcCurve, Double precision = 0.000001D)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException("ifcCurve");
            }
            Circle circle = new Circle()
            {
                Radius = ifcCurve.Radius
            };
            return circle;
        }

        /// <summary>
        /// Both semi-axes are copied unrounded and in their source order; as with the circle, any
        /// placement comes from GetConic.
        /// </summary>
        internal static Ellipse GetEllipse(IfcEllipse ifcCurve, Double precision = 0.000001D)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException("ifcCurve");
            }
            Ellipse ellipse = new Ellipse()
            {
                SemiAxis1 = ifcCurve.SemiAxis1,
                SemiAxis2 = ifcCurve.SemiAxis2
            };
            return ellipse;
        }

        /// <summary>
        /// Builds a line from an optional point and an optional vector; either part left null in
        /// the source stays null on the result.
        /// </summary>
        internal static Line GetLine(IfcLine ifcCurve, Double precision = 0.000001D)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException("ifcCurve");
            }
            Line line = new Line();
            if (ifcCurve.Pnt != null)
            {
                line.Pnt = new CartesianPoint();
                line.Pnt.Coordinates.Add(Math.Round(ifcCurve.Pnt.X, precision, false));
                line.Pnt.Coordinates.Add(Math.Round(ifcCurve.Pnt.Y, precision, false));
                if (ifcCurve.Pnt.Dim == 3)
                {
                    line.Pnt.Coordinates.Add(Math.Round(ifcCurve.Pnt.Z, precision, false));
                }
            }
            if (ifcCurve.Dir != null)
            {
                line.Dir = new Vector();
                // The magnitude is copied without rounding, unlike the orientation ratios below.
                line.Dir.Magnitude = ifcCurve.Dir.Magnitude;
                // A vector without an orientation still gets its magnitude, but its Orientation
                // stays unset.
                if (ifcCurve.Dir.Orientation != null)
                {
                    line.Dir.Orientation = new Direction();
                    line.Dir.Orientation.DirectionRatios.Add(Math.Round(ifcCurve.Dir.Orientation.X, precision, false));
                    line.Dir.Orientation.DirectionRatios.Add(Math.Round(ifcCurve.Dir.Orientation.Y, precision, false));
                    if (ifcCurve.Dir.Orientation.Dim == 3)
                    {
                        line.Dir.Orientation.DirectionRatios.Add(Math.Round(ifcCurve.Dir.Orientation.Z, precision, false));
                    }
                }
            }
            return line;
        }

        /// <summary>
        /// Copies the offset distance unrounded and converts the basis curve through GetCurve with
        /// the same precision, so nested curves share one rounding step.
        /// </summary>
        internal static OffsetCurve2D GetOffsetCurve2D(IfcOffsetCurve2D ifcCurve, Double precision = 0.000001D)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException("ifcCurve");
            }
            OffsetCurve2D os = new OffsetCurve2D();
            os.Distance = ifcCurve.Distance;
            // IsTrue maps the IFC logical to a bool, so both false and the unknown logical value
            // end up as false.
            os.SelfIntersect = ifcCurve.SelfIntersect.IsTrue;
            if (ifcCurve.BasisCurve != null)
            {
                os.BasisCurve = IfcHelper.GetCurve(ifcCurve.BasisCurve, precision);
            }
            return os;
        }

        /// <summary>
        /// Same mapping as the 2D offset curve, plus the reference direction that a 3D offset
        /// needs.
        /// </summary>
        internal static OffsetCurve3D GetOffsetCurve3D(IfcOffsetCurve3D ifcCurve, Double precision = 0.000001D)
        {
            if (ifcCurve == null)
            {
                throw new ArgumentNullException("ifcCurve");
            }
            OffsetCurve3D os = new OffsetCurve3D();
            os.Distance = ifcCurve.Distance;
            os.SelfIntersect = ifcCurve.SelfIntersect.IsTrue;
            if (ifcCurve.BasisCurve != null)
            {
                os.BasisCurve = IfcHelper.GetCurve(ifcCurve.BasisCurve, precision);
            }
            // The reference direction is rebuilt with rounded ratios, X and Y always and Z only
            // when Dim is 3; a null source leaves RefDirection unset.
            if (ifcCurve.RefDirection != null)
            {
                os.RefDirection = new Direction();
                os.RefDirection.DirectionRatios.Add(Math.Round(ifcCurve.RefDirection.X, precision, false));
                os.RefDirection.DirectionRatios.Add(Math.Round(ifcCurve.RefDirection.Y, precision, false));
                if (ifcCurve.RefDirection.Dim == 3)
                {
                    os.RefDirection.DirectionRatios.Add(Math.Round(ifcCurve.RefDirection.Z, precision, false));
                }
            }
            return os;
        }

        #endregion

    }
}
