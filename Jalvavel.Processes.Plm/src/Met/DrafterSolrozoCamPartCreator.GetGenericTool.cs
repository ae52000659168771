/*
 * Chooses a machining tool for a part hole and builds the points and circles used to cut elongated
 * holes. GetGenericTool looks a tool up through WsParamGetter by hole type and diameter. When no
 * tool fits, it can fall back to a generic tool for manual editing and switch the hole to milling.
 * GetPrilPointsOfRectangle and GetSlotGeom both read the hole's ordered outline curves and keep
 * only circles and arcs. The first spaces punch positions between the first two centers through
 * GetPointsForPril; the second turns arcs into circles and can fill the slot through
 * ApplyWsParametrers at a step taken from the configured slot roughness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ZalneBex;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Logic;
using Jalvavel.Psr;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base;
using NormeLin.Plm;
using ValvoNia.Cad.Cam3D.ProfileItems;
using NormeLin.Plm.WSPARAM;
using devDept.Graphics;
using devDept.Eyeshot.Entities;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.NotchTool.Macros;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;
using Vector2D = ValvoNia.Cad.Geometry.Geometry2D.Vector2D;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {

        /// <summary>
        /// Returns null when neither lookup nor fallback yields a tool; passing
        /// TryGetPartToolFromDb as false skips the fallback entirely.
        /// </summary>
        GenericTool GetGenericTool(int tenant, string type, PartHole hole, ToolType toolType, PartHoleProperties holePropertie, int nominal, bool canCreate = true, bool isOversize = false, double quotedDiameter = 0.0, bool isChecked = false, bool isDisabled = false, bool TryGetPartToolFromDb = true)
        {
            GenericTool tool = null;

            // Profile holes are looked up only when flat. If a quoted diameter is given, the hole
            // must also reach that diameter times the punching coefficient; for example, quoted 10
            // with coefficient 0.9 needs a hole of at least 9.
            if (toolType == ToolType.ProfileHole && holePropertie.Depth == 0)
            {
                //la seule chose que je vois c'est aller chercher une tool
                // non """"sauvageon"""""
                if (quotedDiameter == 0 || hole.Diameter >= quotedDiameter * WsParamGetter.GetPunchingCoefficient(tenant))
                    tool = WsParamGetter.GetTool(tenant, type, toolType, holePropertie.Diameter, toolCode: nominal, angle: ValvoNia.Cad.Geometry.Utility.GetPositiveAngleDegree(holePropertie.Angle));
            }
            else if (toolType == ToolType.Drilling)
            {
                tool = WsParamGetter.GetTool(tenant, type, toolType, diameter: holePropertie.Diameter, properties: null, toolCode: nominal);

                if (tool != null)
                {
                    double delta = WsParamGetter.GetDrafterPrecision(tenant, type);
                    // With isChecked, a drilling tool whose diameter is off from the hole's by
                    // more than the drafter precision is dropped, so the fallback below can still
                    // run.
                    if (isChecked && System.Math.Abs(tool.Diameter - hole.Diameter) > delta)
                        tool = null;
                }
            }

            if (tool == null && TryGetPartToolFromDb)
            {
                // A hole with non-zero depth always ends in a warning and a null tool here.
                if (holePropertie.Depth == 0)
                {
                    double minDiameter = WsParamGetter.GetCheckingToolsMinDiameter(tenant);
                    //Si on n'a aucun tools et que le trou est inferieur a celui configré dans les paramètres on ne gère pas la création de la pièce 
                    if (holePropertie.Diameter >= minDiameter - WsParamGetter.GetDrafterPrecision(tenant, type))
                    {
                        // When the hole is not disabled, or either check below fails, the result
                        // stays null and nothing is logged.
                        if (isDisabled)
                        {
                            if (nonUsinable(tenant, type))
                            {
                                if (WsParamGetter.IsTrueHoleAllowed(tenant, type, holePropertie, quotedDiameter, false))
                                {
                                    // Creating the fallback tool also changes the hole itself:
                                    // quality becomes Caroter and process becomes Milling.
                                    hole.Quality = PartHoleQuality.Caroter;

                                    //Ajouter un tools generique sauvage pour edition manuelle d'usinage si il n'y a aucun tool  
                                    tool = new GenericTool(ToolCompareType.TypeDiameterOneOption) { Description = Resources.CAM_GENERIC_RAWING_TOOL_NO_COMPATIBILITY };

                                    hole.Process = PartHoleProcess.Milling;
                                }
                            }
                        }
                    }
                    else
                    {
                        OnLog(LogEventType.Warning, Resources.CAM_GENERIC_RAWING_TOOL_NO_COMPATIBILITY, References.CamProcess.ToString());
                    }

                }
                else
                {
                    OnLog(LogEventType.Warning, Resources.CAM_GENERIC_RAWING_TOOL_NO_COMPATIBILITY, References.CamProcess.ToString());
                }

            }

            return tool;
        }

        /// <summary>
        /// Each geometry overwrites points, so only the last geometry's result is returned, and it
        /// is null when there are no geometries. The hole diameter, precision and tool width are
        /// passed to GetPointsForPril in that order.
        /// </summary>
        List<Point3D> GetPrilPointsOfRectangle(int tenant, string type, PartHole hole, double precision, GenericTool tool)
        {
            List<Point3D> points = null;

            foreach (var geom in hole.Get3DGeometries(1e-6))
            {
                List<ICurve3D> curves = curves = GetCurvesInOrder(geom.Solid.Face.Outline.Curves);

                points = new List<Point3D>();

                foreach (ICurve3D curve in curves)
                {
                    // Circles and arcs add only their centers; other curve types are skipped.
                    if (curve.CurveType == CurveType.Circle)
                    {
                        Circle3D c = (Circle3D)curve;
                        points.Add(c.Center);
                    }

                    if (curve.CurveType == CurveType.Arc)
                    {
                        Arc3D a = (Arc3D)curve;
                        points.Add(a.Center);
                    }
                }

                points = GetPointsForPril(tenant, type, points, hole.Diameter, precision, tool.Width);
            }

            return points;
        }

        List<Point3D> GetPointsForPril(int tenant, string type, List<Point3D> allPoints, double poincon_diameter, double tool_diameter, double tool_width)
        {
            double delta = WsParamGetter.GetDrafterPrecision(tenant, type);
            List<Point3D> points = null;
            // Fewer than two centers gives null; beyond two, only the first two are used.
            if (allPoints.Count < 2)
            {
                return null;
            }

            points = new List<Point3D>();

            Point2D p1 = allPoints[0];
            Point2D p2 = allPoints[1];

            //si tool width = poinçon on ne decoupe pas de la pril proportionnelle, poinçon seul fait l'affaire
            if (System.Math.Abs(tool_diameter - tool_width) <= delta)
            {
                Point3D middle = new Point3D((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
                points.Add(middle);
                return points;
            }

            var norm = new Vector2D(p2.X - p1.X, p2.Y - p1.Y);
            norm.Normalize();
            // Example: centers (0,0) and (10,0), tool_width 6, poincon_diameter 4, tool_diameter
            // 10 give lenght 2 and a first point at (1,0).
            double lenght = System.Math.Abs(tool_width - poincon_diameter);
            double x_delta = norm.X * (lenght / 2);
            double y_delta = norm.Y * (lenght / 2);
            Point3D newPoint = new Point3D(p1.X + x_delta, p1.Y + y_delta);

            points.Add(newPoint);
            p1 = newPoint;

            double x_normalized_delta = norm.X * lenght;
            double y_normalized_delta = norm.Y * lenght;

            // In the example, MAX is 10 - 4 = 6, so the loop adds (3,0) and (5,0) and stops at i =
            // 3. With the closing point, the result is (1,0), (3,0), (5,0), (9,0).
            double MAX = tool_diameter - 2 * lenght;
            int i = 1;
            while (lenght > 0 && i * (lenght) < MAX)
            {
                newPoint = new Point3D(p1.X + i * x_normalized_delta, p1.Y + i * y_normalized_delta);
                points.Add(newPoint);
                i++;
            }

            // The last point sits half a step back from the second center. When lenght is 0, the
            // loop is skipped and the points are just the two centers.
            newPoint = new Point3D(p2.X - x_delta, p2.Y - y_delta);
            points.Add(newPoint);

            return points;
        }

        List<ICurve3D> GetSlotGeom(int tenant, PartHole hole, bool withoutContours = true)
        {
            List<ICurve3D> curves = null;

            // Like GetPrilPointsOfRectangle, only the last geometry's list is returned, and it is
            // null when there are none.
            foreach (var geom in hole.Get3DGeometries(1e-6))
            {
                List<ICurve3D> allCurves = GetCurvesInOrder(geom.Solid.Face.Outline.Curves);

                curves = new List<ICurve3D>();

                foreach (ICurve3D curve in allCurves)
                {
                    if (curve.CurveType == CurveType.Circle)
                        curves.Add(curve);

                    // Arcs become full circles with the same center and radius, so every entry in
                    // the list is a Circle3D.
                    if (curve.CurveType == CurveType.Arc)
                    {
                        Arc3D a = (Arc3D)curve;
                        Circle3D c = new Circle3D(a.Center, a.Radius);
                        curves.Add(c);
                    }


                }
                // Only when withoutContours is false is the slot filled in, using the hole
                // diameter as width.
                if (!withoutContours)
                    curves = ApplyWsParametrers(tenant, curves, hole.Diameter, hole.Length);

            }

            return curves;
        }

        /// <summary>
        /// Fewer than two curves are returned unchanged. Otherwise the first and last curves must
        /// be Circle3D, which GetSlotGeom guarantees.
        /// </summary>
        List<ICurve3D> ApplyWsParametrers(int tenant, List<ICurve3D> curves, double width, double length)
        {
            List<ICurve3D> ret = null;
            if (curves.Count >= 2)
            {
                double Roughness = WsParamGetter.GetSlotRoughness(tenant);
                // A zero roughness gives a zero step and the loop below never ends, so it is
                // floored at 0.05.
                if (Roughness < 0.05)
                {
                    Roughness = 0.05;
                }
                double radius = width / 2;

                // Resetting to width / 10, a fifth of the radius, keeps (radius - Roughness) /
                // radius at 0.8 and inside the range of Asin. For example, width 10 then gives R20
                // = 10 × 0.6 = 6.
                if (Roughness >= radius)
                {
                    Roughness = System.Math.Abs(width / 10);
                }

                // R20 is the center spacing at which two circles of this radius leave a ridge of
                // height Roughness between them. For example, width 10 and Roughness 0.5 give 10 ×
                // √(1 − 0.81) ≈ 4.36.
                double R20 = width * System.Math.Cos(System.Math.Asin((radius - Roughness) / radius));

                Point3D start = ((Circle3D)curves[0]).Center;
                Point3D end = ((Circle3D)curves[curves.Count - 1]).Center;
                Vector2D arcdir = new Vector2D(end.X - start.X, end.Y - start.Y);
                double length1 = arcdir.Length;
                arcdir.Normalize();

                ret = new List<ICurve3D>();
                ret.Add(curves[0]);

                double deltax = arcdir.X * R20;
                double deltay = arcdir.Y * R20;
                Circle3D newC;

                // Intermediate circles take radius width / 2 and sit every R20 from the first
                // center. With R20 4.36 and centers 20 apart, i runs 1 to 4, giving six circles
                // including both ends.
                for (int i = 1; i * R20 < length1; i++)
                {
                    newC = new Circle3D(new Point3D(start.X + i * deltax, start.Y + i * deltay), radius);
                    ret.Add(newC);
                }
                // The list closes with the last curve of the input.
                ret.Add(curves[curves.Count - 1]);
            }
            else
            {
                return curves;
            }

            return ret;
        }
    }
}
