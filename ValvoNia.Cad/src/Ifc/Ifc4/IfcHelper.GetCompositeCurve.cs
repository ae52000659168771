/*
 * Converts IFC2x3 curve and surface entities from Xbim into this project's own modeling objects.
 * Each method throws ArgumentNullException on a null input, then builds a new target object and
 * copies flags and point data into it. IFC enumeration values are mapped by upper-casing their
 * string form and parsing it into the like-named target enum. Coordinates pass through the aliased
 * Math.Round with the caller's precision (default 1E-06). Nested curves are converted recursively
 * through GetCurve, and surfaces through GetElementarySurface, with the same precision passed
 * down.
 */
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.MeasureResource;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using Math = ValvoNia.Base.Tools.Math;
namespace ValvoNia.Cad.Ifc.Ifc4
{
  internal partial class IfcHelper
  {
    internal static CompositeCurve GetCompositeCurve(IfcCompositeCurve ifcCurve, double precision = 1E-06)
    {
      if ((IfcRepresentationItem) ifcCurve == (IfcRepresentationItem) null)
        throw new ArgumentNullException("IfcCurve can't be null");

      var curveBase1 = new CompositeCurve();

      // SelfIntersect is optional here, so when it is absent Selfintersect keeps whatever default
      // CompositeCurve gives it.
      if (ifcCurve.SelfIntersect.HasValue)
        curveBase1.Selfintersect = ifcCurve.SelfIntersect.Value.IsTrue;

      // A null Segments collection leaves Segments unset, while an empty one yields an empty list,
      // so callers can tell the two cases apart.
      if (ifcCurve.Segments != null)
      {
        curveBase1.Segments = new List<CompositeCurveSegment>();

        foreach (var segment in ifcCurve.Segments)
        {
          var compositeCurveSegment = new CompositeCurveSegment();
          compositeCurveSegment.SameSense = (bool) segment.SameSense;

          // A segment without a parent curve is still added, with only SameSense and Transition
          // filled in.
          if (segment.ParentCurve != (IfcRepresentationItem) null)
            compositeCurveSegment.ParentCurve = GetCurve(segment.ParentCurve, precision);

          // Upper-casing lets an IFC value named, for example, Continuous match a target member
          // CONTINUOUS. Enum.Parse throws ArgumentException when no member of that name exists,
          // which aborts the whole conversion.
          compositeCurveSegment.Transition = (TransitionCode) Enum.Parse(typeof (TransitionCode),
                                                                         segment.Transition.ToString().ToUpper());
          curveBase1.Segments.Add(compositeCurveSegment);
        }
      }

      return curveBase1;
    }

    internal static PolyLine GetPolyLine(IfcPolyline ifcCurve, double precision = 1E-06)
    {

      if ((IfcRepresentationItem) ifcCurve == (IfcRepresentationItem) null)
        throw new ArgumentNullException("IfcCurve can't be null");

      var polyLine = new PolyLine();
      
      if (ifcCurve.Points != null)
      {
        polyLine.Points = new List<CartesianPoint>();

        foreach (var ifcCartesianPoint in ifcCurve.Points)
        {
          var cartesianPoint = new CartesianPoint();

          // Coordinates are stored in X, Y, Z order, so a two-dimensional point yields a
          // two-element list and a three-dimensional point a three-element list.
          cartesianPoint.Coordinates.Add(Math.Round(ifcCartesianPoint.X, precision, false));

          cartesianPoint.Coordinates.Add(Math.Round(ifcCartesianPoint.Y, precision, false));

          if (ifcCartesianPoint.Dim == 3)
            cartesianPoint.Coordinates.Add(Math.Round(ifcCartesianPoint.Z, precision, false));
          polyLine.Points.Add(cartesianPoint);
        }
      }

      return polyLine;
    }

    internal static TrimmedCurve GetTrimmedCurve(IfcTrimmedCurve ifcCurve, double precision = 1E-06)
    {
      if ((IfcRepresentationItem) ifcCurve == (IfcRepresentationItem) null)
        throw new ArgumentNullException("IfcCurve can't be null");

      var curveBase1 = new TrimmedCurve();

      curveBase1.SenseAgreement = (bool) ifcCurve.SenseAgreement;
      if (ifcCurve.BasisCurve != (IfcRepresentationItem) null)
        curveBase1.BasisCurve = GetCurve(ifcCurve.BasisCurve, precision);

      // Trim1 is a set of select values that may hold both a point and a parameter, and both are
      // kept. If the set held two points, the later one would replace the earlier one, because
      // Trim1 is reassigned on each match.
      if (ifcCurve.Trim1 != null)
      {
        foreach (var ifcTrimmingSelect in ifcCurve.Trim1)
        {
          if (ifcTrimmingSelect is IfcCartesianPoint)
          {
            // Trim1 is reassigned on each matching point, so only the last point in the set
            // remains.
            curveBase1.Trim1 = new CartesianPoint();

            curveBase1.Trim1.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(((IfcCartesianPoint)(object)ifcTrimmingSelect).X, precision, false));

            curveBase1.Trim1.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(((IfcCartesianPoint)(object)ifcTrimmingSelect).Y, precision, false));

            if (((IfcPoint)(IfcCartesianPoint)ifcTrimmingSelect).Dim == 3)
              curveBase1.Trim1.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(((IfcCartesianPoint)(object)ifcTrimmingSelect).Z, precision, false));
          }
          else if (ifcTrimmingSelect is IfcParameterValue)
            curveBase1.Trim1Parameter = (double)(IfcParameterValue)ifcTrimmingSelect;
        }
      }
      // Trim2 is read with the same rules as Trim1, so the point and the parameter for the second
      // end are each filled independently.
      if (ifcCurve.Trim2 != null)
      {
        foreach (var ifcTrimmingSelect in ifcCurve.Trim2)
        {
          if (ifcTrimmingSelect is IfcCartesianPoint)
          {
            curveBase1.Trim2 = new CartesianPoint();

            curveBase1.Trim2.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(((IfcCartesianPoint)(object)ifcTrimmingSelect).X, precision, false));

            curveBase1.Trim2.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(((IfcCartesianPoint)(object)ifcTrimmingSelect).Y, precision, false));

            if (((IfcPoint)(IfcCartesianPoint)ifcTrimmingSelect).Dim == 3)
              curveBase1.Trim2.Coordinates.Add(ValvoNia.Base.Tools.Math.Round(((IfcCartesianPoint)(object)ifcTrimmingSelect).Z, precision, false));
          }
          else if (ifcTrimmingSelect is IfcParameterValue)
            curveBase1.Trim2Parameter = (double) (IfcParameterValue)ifcTrimmingSelect;
        }
      }

      // MasterRepresentation is parsed like the other enums, so an unmatched name throws here,
      // after both trims are read.
      curveBase1.MasterRepresentation = (TrimmingPreference) Enum.Parse(typeof (TrimmingPreference),ifcCurve.MasterRepresentation.ToString().ToUpper());

      return curveBase1;
    }

    internal static BSplineCurve GetBSplineCurve(IfcBSplineCurve ifcCurve, double precision = 1E-06)
    {
      if ((IfcRepresentationItem) ifcCurve == (IfcRepresentationItem) null)
        throw new ArgumentNullException("IfcCurve can't be null");

      var curveBase1 = new BSplineCurve();

      curveBase1.CurveForm = (BSplineCurveForm)Enum.Parse(typeof(BSplineCurveForm), ifcCurve.CurveForm.ToString().ToUpper());
      curveBase1.SelfIntersect = ifcCurve.SelfIntersect.IsTrue;
      curveBase1.ClosedCurve = ifcCurve.ClosedCurve.IsTrue;
      // Degree is copied as is, and only the control points are converted, each rounded like the
      // polyline points.
      curveBase1.Degree = ifcCurve.Degree;

      if (ifcCurve.ControlPointsList != null)
      {
        curveBase1.ControlPointsList = new List<CartesianPoint>();

        foreach (var ifCartesianPoint in ifcCurve.ControlPointsList)
        {
          var cartesianPoint = new CartesianPoint();
          
          cartesianPoint.Coordinates.Add(Math.Round(ifCartesianPoint.X, precision, false));

          cartesianPoint.Coordinates.Add(Math.Round(ifCartesianPoint.Y, precision, false));

          if (ifCartesianPoint.Dim == 3)
            cartesianPoint.Coordinates.Add(Math.Round(ifCartesianPoint.Z, precision, false));

          curveBase1.ControlPointsList.Add(cartesianPoint);
        }
      }
      return curveBase1;
    }

    internal static Surface GetSurface(IfcSurface ifcSurface, double precision = 1E-06)
    {
      if ((IfcRepresentationItem) ifcSurface == (IfcRepresentationItem) null)
        throw new ArgumentNullException("IfcSurface can't be null");

      // Only elementary surfaces are converted, so any other IfcSurface subtype returns null
      // rather than throwing.
      Surface surface = null;
      
      if (surface == null && ifcSurface is IfcElementarySurface)
        surface = GetElementarySurface((IfcElementarySurface) ifcSurface, precision);

      return surface;
    }
  }
}
