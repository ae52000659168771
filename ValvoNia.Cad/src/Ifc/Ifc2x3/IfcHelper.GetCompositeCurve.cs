/*
 * Converts IFC 2x3 curve and surface entities from the Xbim model into the ValvoNia CAD geometry
 * types. Each Get method null-checks its input, creates a new target object, copies flags and
 * enumerations, and passes every coordinate through ifc.ConvertLengthMeasure before rounding it
 * with precision. Nested curves, such as segment parent curves and trimmed-curve basis curves, go
 * back through GetCurve with the same ifc and precision, so conversion follows the whole curve
 * tree. Enumerations are mapped by name: the IFC value's text is uppercased and parsed into the
 * matching local enum.
 */
using Xbim.Ifc2x3;
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.Kernel;
using System;
using System.Collections.Generic;

using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        #region geometry resource  

        #region curves

        /// <summary>
        /// Returns a composite curve whose segments keep the IFC order; a null Segments collection
        /// leaves curve.Segments unassigned, while an empty one yields an empty list.
        /// </summary>
        internal static CompositeCurve GetCompositeCurve(IfcCompositeCurve ifcCurve, IfcData ifc, double precision = 1e-6)
        {
            #region check

            if (ifcCurve == null)
                throw new ArgumentNullException("IfcCompositeCurve");

            #endregion

            CompositeCurve curve = new CompositeCurve();

            // SelfIntersect is optional in IFC, so when it is absent the CompositeCurve default is
            // kept.
            if (ifcCurve.SelfIntersect != null)
                curve.Selfintersect = ifcCurve.SelfIntersect.Value.IsTrue;

            if (ifcCurve.Segments != null)
            {
                curve.Segments = new List<CompositeCurveSegment>();
                foreach (var item in ifcCurve.Segments)
                {
                    var segment = new CompositeCurveSegment();
                    segment.SameSense = (bool)item.SameSense;

                    // A segment without a parent curve is still added to the list, with
                    // ParentCurve left unset.
                    if (item.ParentCurve != null)
                        segment.ParentCurve = GetCurve(item.ParentCurve, ifc, precision);

                    // Enum.Parse throws ArgumentException if the uppercased transition name has no
                    // member in TransitionCode, so both enums must use the same names.
                    segment.Transition = (TransitionCode)Enum.Parse(typeof(TransitionCode), item.Transition.ToString().ToUpper());

                    curve.Segments.Add(segment);
                }
            }

            return curve;
        }

        /// <summary>
        /// Each IFC point becomes a CartesianPoint with two or three rounded coordinates, added in
        /// source order; a null Points collection leaves curve.Points unassigned.
        /// </summary>
        internal static PolyLine GetPolyLine(IfcPolyline ifcCurve, IfcData ifc, double precision = 1e-6)
        {
            #region check

            if (ifcCurve == null)
                throw new ArgumentNullException("IfcPolyline");

            #endregion

            PolyLine curve = new PolyLine();

            if (ifcCurve.Points != null)
            {
                curve.Points = new List<CartesianPoint>();
                foreach (var item in ifcCurve.Points)
                {
                    var point = new CartesianPoint();

                    // X and Y are added for every point, each converted by
                    // ifc.ConvertLengthMeasure and then rounded with precision.
                    point.Coordinates.Add(
                        Math.Round(ifc.ConvertLengthMeasure(item.X), precision, false));

                    point.Coordinates.Add(
                        Math.Round(ifc.ConvertLengthMeasure(item.Y), precision, false));

                    // A point of dimension 2 gets only X and Y, because Z is read only when Dim is
                    // 3.
                    if (item.Dim == 3)
                        point.Coordinates.Add(
                            Math.Round(ifc.ConvertLengthMeasure(item.Z), precision, false));

                    curve.Points.Add(point);
                }
            }

            return curve;
        }

        /// <summary>
        /// Convert an IfcTrimmedCurve to Micad
        /// </summary>
        /// <param name="ifcCurve"></param>
        /// <param name="ifc"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        internal static TrimmedCurve GetTrimmedCurve(IfcTrimmedCurve ifcCurve, IfcData ifc, double precision = 1e-6)
        {
            #region check

            if (ifcCurve == null)
                throw new ArgumentNullException("IfcTrimmedCurve");

            #endregion

            TrimmedCurve curve = new TrimmedCurve();

            curve.SenseAgreement = (bool)ifcCurve.SenseAgreement;
            // This parse throws ArgumentException when the uppercased preference has no matching
            // TrimmingPreference member.
            curve.MasterRepresentation = (TrimmingPreference)Enum.Parse(typeof(TrimmingPreference), ifcCurve.MasterRepresentation.ToString().ToUpper());

            // The basis curve is converted recursively, and its IFC type also decides below how
            // trimming parameters are read.
            if (ifcCurve.BasisCurve != null)
                curve.BasisCurve = GetCurve(ifcCurve.BasisCurve, ifc, precision);

            // Trim1 is a select set that may hold a point, a parameter or both; each kind is
            // stored in its own property, and a later item of the same kind replaces an earlier
            // one.
            if (ifcCurve.Trim1 != null)
            {
                // For an IfcConic basis curve a parameter value is an angle and goes through
                // ConvertPlaneAngleMeasure, while for any other basis curve it is copied without
                // conversion.
                foreach (var item in ifcCurve.Trim1)
                {
                    if (item is IfcCartesianPoint)
                    {
                        curve.Trim1 = new CartesianPoint();

                        curve.Trim1.Coordinates.Add(
                            Math.Round(ifc.ConvertLengthMeasure(((IfcCartesianPoint)item).X), precision, false));

                        curve.Trim1.Coordinates.Add(
                            Math.Round(ifc.ConvertLengthMeasure(((IfcCartesianPoint)item).Y), precision, false));

                        if (((IfcCartesianPoint)item).Dim == 3)
                            curve.Trim1.Coordinates.Add(
                                Math.Round(ifc.ConvertLengthMeasure(((IfcCartesianPoint)item).Z), precision, false));
                    }
                    else if (item is IfcParameterValue)
                        curve.Trim1Parameter = ifcCurve.BasisCurve is IfcConic
                            ? ifc.ConvertPlaneAngleMeasure((double)((IfcParameterValue)item))
                            : (double)((IfcParameterValue)item);
                }
            }

            // Trim2 is read under the same rules as Trim1, including the angle conversion for
            // conic basis curves.
            if (ifcCurve.Trim2 != null)
            {
                foreach (var item in ifcCurve.Trim2)
                {
                    if (item is IfcCartesianPoint)
                    {
                        curve.Trim2 = new CartesianPoint();

                        curve.Trim2.Coordinates.Add(
                            Math.Round(ifc.ConvertLengthMeasure(((IfcCartesianPoint)item).X), precision, false));

                        curve.Trim2.Coordinates.Add(
                            Math.Round(ifc.ConvertLengthMeasure(((IfcCartesianPoint)item).Y), precision, false));

                        if (((IfcCartesianPoint)item).Dim == 3)
                            curve.Trim2.Coordinates.Add(
                                Math.Round(ifc.ConvertLengthMeasure(((IfcCartesianPoint)item).Z), precision, false));
                    }
                    else if (item is IfcParameterValue)
                        curve.Trim2Parameter = ifcCurve.BasisCurve is IfcConic
                            ? ifc.ConvertPlaneAngleMeasure((double)((IfcParameterValue)item))
                            : (double)((IfcParameterValue)item);
                }
            }

            return curve;
        }

        /// <summary>
        /// Convert an IfcBSplineCurve
        /// </summary>
        /// <remarks>The IFC BSplineCurve is standard rational non uniform B-Spline curve: NURBS</remarks>
        /// <param name="ifcCurve"></param>
        /// <param name="ifc"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        internal static BSplineCurve GetBSplineCurve(IfcBSplineCurve ifcCurve, IfcData ifc, double precision = 1e-6)
        {
            #region check

            if (ifcCurve == null)
                throw new ArgumentNullException("IfcBoundedCurve");

            #endregion

            BSplineCurve curve = new BSplineCurve();

            // A null control point list leaves ControlPointsList unassigned; otherwise the points
            // keep their IFC order and get two or three coordinates depending on Dim.
            if (ifcCurve.ControlPointsList != null)
            {
                curve.ControlPointsList = new List<CartesianPoint>();

                foreach (var item in ifcCurve.ControlPointsList)
                {
                    var point = new CartesianPoint();

                    point.Coordinates.Add(
                        Math.Round(ifc.ConvertLengthMeasure(item.X), precision, false));

                    point.Coordinates.Add(
                        Math.Round(ifc.ConvertLengthMeasure(item.Y), precision, false));

                    if (item.Dim == 3)
                        point.Coordinates.Add(
                            Math.Round(ifc.ConvertLengthMeasure(item.Z), precision, false));

                    curve.ControlPointsList.Add(point);
                }
            }
            curve.SelfIntersect = ifcCurve.SelfIntersect.IsTrue;

            // The curve form is mapped by uppercased name like the other enums, and parsing throws
            // if BSplineCurveForm lacks that name; Degree is then copied as given.
            curve.CurveForm = (BSplineCurveForm)Enum.Parse(typeof(BSplineCurveForm), ifcCurve.CurveForm.ToString().ToUpper());

            curve.Degree = ifcCurve.Degree;

            curve.ClosedCurve = ifcCurve.ClosedCurve.IsTrue;

            return curve;
        }

        #endregion
        #region surfaces

        /// <summary>
        /// Dispatches on the runtime surface type; only IfcElementarySurface is converted here, so
        /// any other IfcSurface yields null.
        /// </summary>
        internal static Surface GetSurface(IfcSurface ifcSurface, IfcData ifc, double precision = 1e-6)
        {
            #region check

            if (ifcSurface == null)
                throw new ArgumentNullException("IfcSurface");

            #endregion

            Surface surface = null;

            if (surface == null && ifcSurface is IfcElementarySurface)
                surface = GetElementarySurface((IfcElementarySurface)ifcSurface, ifc, precision);

            return surface;
        }

        #endregion

        #endregion
    }
}
