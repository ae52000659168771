/*
 * Converts IFC 2x3 curve entities (conics, lines and 2D/3D offset curves) into the library's own
 * geometry classes. Each converter checks its input for null and then copies the IFC attributes.
 * Lengths go through ifc.ConvertLengthMeasure and are then rounded to precision. Direction ratios
 * are rounded but not unit-converted. A Z component is appended only when the source reports Dim
 * == 3. GetConic first builds the bare shape with GetEllipse or GetCircle and then adds its
 * placement, and the offset converters hand their basis curves to GetCurve, so nested curves are
 * converted with the same ifc context and precision.
 */
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.MeasureResource;
#region NameSpaces

using System;

using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;


using Math = ValvoNia.Base.Tools.Math;


#endregion


namespace ValvoNia.Cad.Ifc.Ifc2x3
{

    internal partial class IfcHelper
    {  

        /// <summary>
        /// Builds a circle or ellipse and then copies the IFC placement onto it. The ellipse test
        /// runs first, and the circle test runs only while conic is still null. For any other
        /// IfcConic subtype both tests fail, so the method returns null without reading Position.
        /// </summary>
        internal static Conic GetConic(IfcConic ifcCurve,IfcData ifc, double precision = 1e-6)
        {
            // Only ifcCurve is checked here; a null ifc fails later, at the first
            // ConvertLengthMeasure call.
            if (ifcCurve == null){throw new ArgumentNullException(nameof(ifcCurve));}if (ifcCurve == null){throw new ArgumentNullException(nameof(IfcConic));}

            Conic conic = null;

            // The conic == null guards let the first matching subtype win, so a curve is converted
            // at most once.
            if (conic == null && ifcCurve is IfcEllipse)
            {
                conic = GetEllipse((IfcEllipse)ifcCurve, ifc, precision);
            }

            if (conic == null && ifcCurve is IfcCircle)
            {
                conic = GetCircle((IfcCircle)ifcCurve, ifc, precision);
            }

            // Placement is attached only after a shape exists; when Position is null, the returned
            // conic keeps whatever Position its constructor gives it.
            if (conic != null)
            {
                if (ifcCurve.Position != null)
                {
                    // Only IfcAxis2Placement2D and IfcAxis2Placement3D are handled; any other
                    // placement type leaves conic.Position unset.
                    if (ifcCurve.Position is IfcAxis2Placement2D)
                    {
                        conic.Position = new Axis2Placement2D();

                        // The location is length-converted and rounded like every other length. A
                        // missing Location leaves the new placement's Location unset instead of
                        // failing.
                        if (((IfcAxis2Placement2D)ifcCurve.Position).Location != null)
                        {
                            ((Axis2Placement2D)conic.Position).Location = new CartesianPoint()
                            {
                                Coordinates = { Math.Round(ifc.ConvertLengthMeasure(((IfcAxis2Placement2D)ifcCurve.Position).Location.X), precision), Math.Round(ifc.ConvertLengthMeasure(((IfcAxis2Placement2D)ifcCurve.Position).Location.Y), precision)
                                    
                                     }
                            };

                            // The Z coordinate is decided by the point's own Dim. A 2D placement
                            // whose location reports Dim 3 therefore still gets three coordinates.
                            if (((IfcPoint)((IfcAxis2Placement2D)ifcCurve.Position).Location).Dim == 3)
                            {
                                ((CartesianPoint)((Axis2Placement2D)conic.Position).Location).Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(((IfcAxis2Placement2D)ifcCurve.Position).Location.Z), precision));
                            }
                        }
                        // Direction ratios are unitless, so they are rounded but not passed
                        // through ConvertLengthMeasure.
                        if (((IfcAxis2Placement2D)ifcCurve.Position).RefDirection != null)
                        {
                            ((Axis2Placement2D)conic.Position).RefDirection = new Direction()
                            {
                                DirectionRatios = {
                                        Math.Round(((IfcAxis2Placement2D)ifcCurve.Position).RefDirection.X, precision),
                                    Math.Round(((IfcAxis2Placement2D)ifcCurve.Position).RefDirection.Y, precision)
                        }
                            };

                            // For example, a RefDirection of Dim 3 gives three ratios (X, Y, Z),
                            // while Dim 2 stops at X and Y.
                            if (((IfcAxis2Placement2D)ifcCurve.Position).RefDirection.Dim == 3 )
                            {
                                ((Direction)((Axis2Placement2D)conic.Position).RefDirection).DirectionRatios.Add(Math.Round(((IfcAxis2Placement2D)ifcCurve.Position).RefDirection.Z, precision));
                            }
                        }
                    }
                    else if (ifcCurve.Position is IfcAxis2Placement3D)
                    {
                        // The 3D branch follows the same steps as the 2D branch and additionally
                        // copies Axis.
                        conic.Position = new Axis2Placement3D();

                        if (((IfcAxis2Placement3D)ifcCurve.Position).Location != null)
                        {
                            ((Axis2Placement3D)conic.Position).Location = new CartesianPoint()
                            {
                                Coordinates = { Math.Round(ifc.ConvertLengthMeasure(((IfcAxis2Placement3D)ifcCurve.Position).Location.X), precision), Math.Round(ifc.ConvertLengthMeasure(((IfcAxis2Placement3D)ifcCurve.Position).Location.Y), precision)
                                    
                                     }
                            };

                            // As in the 2D branch, the point's Dim decides whether Z is appended.
                            if (((IfcPoint)((IfcAxis2Placement3D)ifcCurve.Position).Location).Dim == 3)
                            {
                                ((CartesianPoint)((Axis2Placement3D)conic.Position).Location).Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(((IfcAxis2Placement3D)ifcCurve.Position).Location.Z), precision));
                            }
                        }
                        // A null RefDirection leaves the 3D placement's RefDirection unset.
                        if (((IfcAxis2Placement3D)ifcCurve.Position).RefDirection != null)
                        {
                            ((Axis2Placement3D)conic.Position).RefDirection = new Direction()
                            {
                                DirectionRatios = {
                                        Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).RefDirection.X, precision),
                                    Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).RefDirection.Y, precision)
                        }
                            };

                            if (((IfcAxis2Placement3D)ifcCurve.Position).RefDirection.Dim == 3)
                            {
                                ((Direction)((Axis2Placement3D)conic.Position).RefDirection).DirectionRatios.Add(Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).RefDirection.Z, precision));
                            }
                        }
                        // Axis is copied with the same rounding and Dim rule as RefDirection; a
                        // null Axis stays unset.
                        if (((IfcAxis2Placement3D)ifcCurve.Position).Axis != null)
                        {
                            ((Axis2Placement3D)conic.Position).Axis = new Direction()
                            {
                                DirectionRatios = {
                                        Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).Axis.X, precision),
                                    Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).Axis.Y, precision)
                        }
                            };

                            if (((IfcAxis2Placement3D)ifcCurve.Position).Axis.Dim == 3)
                            {
                                ((Direction)((Axis2Placement3D)conic.Position).Axis).DirectionRatios.Add(Math.Round(((IfcAxis2Placement3D)ifcCurve.Position).Axis.Z, precision));
                            }
                        }
                    }
                }
            }
            // The result is null when ifcCurve is neither an ellipse nor a circle, so callers must
            // handle a null conic.
            return conic;
        }

        /// <summary>
        /// Converts only the radius. Placement is added by GetConic, so calling this directly
        /// yields a circle without Position.
        /// </summary>
        internal static Circle GetCircle(IfcCircle ifcCurve, IfcData ifc, double precision = 1e-6)
        {
            if (ifcCurve == null){throw new ArgumentNullException(nameof(IfcCircle));}

            // The radius goes through unit conversion first and is rounded afterwards, so
            // precision applies to the converted value.
            return new Circle { Radius = Math.Round(ifc.ConvertLengthMeasure(ifcCurve.Radius), precision) };
        }

        /// <summary>
        /// Converts both semi-axes the same way as a circle's radius. Placement is again left to
        /// GetConic.
        /// </summary>
        internal static Ellipse GetEllipse(IfcEllipse ifcCurve, IfcData ifc, double precision = 1e-6)
        {
            if (ifcCurve == null){throw new ArgumentNullException(nameof(IfcEllipse));}

            return new Ellipse
            {
                SemiAxis1 = Math.Round(ifc.ConvertLengthMeasure(ifcCurve.SemiAxis1), precision)
                ,
                SemiAxis2 = Math.Round(ifc.ConvertLengthMeasure(ifcCurve.SemiAxis2), precision)
            };
        }

        /// <summary>
        /// Converts a line's point and direction vector, copying each part only when it is present
        /// in the IFC entity.
        /// </summary>
        internal static Line GetLine(IfcLine ifcCurve, IfcData ifc, double precision = 1e-6)
        { 

            if (ifcCurve == null){throw new ArgumentNullException(nameof(IfcLine));}
            // The Line starts empty, so a null Pnt or Dir leaves the matching property unset on
            // the returned line.
            Line crv=new  Line();

            if (ifcCurve.Pnt != null)
            {
                crv.Pnt = new CartesianPoint()
                {
                    Coordinates = { Math.Round(ifc.ConvertLengthMeasure(ifcCurve.Pnt.X), precision)
                    ,Math.Round(ifc.ConvertLengthMeasure(ifcCurve.Pnt.Y), precision)

                    }
                };
                // The Z test here reads the line's Dim, not the point's Dim.
                if (ifcCurve.Dim == 3)
                {
                    crv.Pnt.Coordinates.Add(Math.Round(ifc.ConvertLengthMeasure(ifcCurve.Pnt.Z), precision));
                }
            }
            if (ifcCurve.Dir != null)
            {               
                // Magnitude is copied as it stands, with neither unit conversion nor rounding.
                crv.Dir = new Vector() { Magnitude = ifcCurve.Dir.Magnitude};

                // Orientation is filled only when present; otherwise the vector carries just its
                // magnitude.
                if (ifcCurve.Dir.Orientation != null)
                {
                    crv.Dir.Orientation = new Direction()
                    {
                        DirectionRatios = {
                            Math.Round(ifcCurve.Dir.Orientation.X, precision),
                            Math.Round(ifcCurve.Dir.Orientation.Y, precision)
                        }
                    };
                    // As elsewhere, a third ratio is added only when the orientation reports Dim
                    // == 3.
                    if (ifcCurve.Dir.Orientation.Dim == 3)
                    {
                        crv.Dir.Orientation.DirectionRatios.Add(Math.Round(ifcCurve.Dir.Orientation.Z, precision));
                    }
                }
            }
            return crv;          
        }

        /// <summary>
        /// Copies the offset distance and self-intersection flag, then converts the basis curve
        /// through GetCurve.
        /// </summary>
        internal static OffsetCurve2D GetOffsetCurve2D(IfcOffsetCurve2D ifcCurve, IfcData ifc, double precision = 1e-6)
        {
            if (ifcCurve == null){throw new ArgumentNullException(nameof(IfcOffsetCurve2D));}

            // Distance is a length, so it is converted and rounded; SelfIntersect keeps only the
            // IsTrue reading of the IFC flag.
            var offsetCurve2D = new OffsetCurve2D
            {
                Distance = Math.Round(ifc.ConvertLengthMeasure(ifcCurve.Distance), precision),
                SelfIntersect = ifcCurve.SelfIntersect.IsTrue
            };
            // A null basis curve leaves BasisCurve unset. Otherwise GetCurve converts it with the
            // same ifc and precision, so nested offsets are handled recursively.
            if (ifcCurve.BasisCurve != null)
            {
                offsetCurve2D.BasisCurve = GetCurve(ifcCurve.BasisCurve, ifc, precision);
            }

            return offsetCurve2D;
        }

        /// <summary>
        /// Works like GetOffsetCurve2D and additionally copies the reference direction that 3D
        /// offsets carry.
        /// </summary>
        internal static OffsetCurve3D GetOffsetCurve3D(IfcOffsetCurve3D ifcCurve, IfcData ifc, double precision = 1e-6)
        {
            if (ifcCurve == null){throw new ArgumentNullException(nameof(IfcOffsetCurve3D));}

            var offsetCurve3D = new OffsetCurve3D
            {
                Distance = Math.Round(ifc.ConvertLengthMeasure(ifcCurve.Distance), precision),
                SelfIntersect = ifcCurve.SelfIntersect.IsTrue
            };
            // The basis curve is converted through GetCurve, exactly as in the 2D case.
            if (ifcCurve.BasisCurve != null)
            {
                offsetCurve3D.BasisCurve = GetCurve(ifcCurve.BasisCurve, ifc, precision);
            }
            // RefDirection ratios are rounded only, since directions carry no length unit.
            if (ifcCurve.RefDirection != null)
            {
                offsetCurve3D.RefDirection = new Direction()
                {
                    DirectionRatios = {
                        Math.Round(ifcCurve.RefDirection.X, precision),
                        Math.Round(ifcCurve.RefDirection.Y, precision)
                    }
                };
                // Z is appended only for a three-dimensional reference direction; a 2D one keeps
                // two ratios.
                if (ifcCurve.RefDirection.Dim == 3)
                {
                    offsetCurve3D.RefDirection.DirectionRatios.Add(Math.Round(ifcCurve.RefDirection.Z, precision));
                }
            }
            return offsetCurve3D;
        }

    }


}
