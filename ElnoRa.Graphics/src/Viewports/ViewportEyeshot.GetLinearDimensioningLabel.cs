/*
 * Builds the text labels for linear, point, angular and radial dimensions, and draws the live
 * dimensioning overlay for the viewport. Each label method reads its precision and unit from
 * manager.Options.DimensioningOptions, formats numbers through PrecisionToString, and switches to
 * ConversionFunctions.SetPiedPouce when the unit is Unite.PiedPouce. DrawDimensioningOverlay is
 * the drawing entry point: when DimensioningActivated is set and _selectedSnapPoints holds at
 * least one point, it draws the snap markers and then dispatches on DimensioningAction. The linear
 * preview combines the picked points with the cursor, projected onto a plane, to place the
 * dimension, and stores any failure in the exception field instead of throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Engines;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Point = System.Drawing.Point;
using Math = System.Math;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport, IGraphicEngine, IDisposable, IGraphicEvents, IGraphicEyeshotModeler, IGraphicModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
    {
        #region ============ Functions ============
        /// <summary>
        /// Returns either the straight distance alone or, when DisplayXyz is set, the distance
        /// followed by the absolute X, Y and Z offsets. Example: pt1 (0,0,0) and pt2 (3,-4,0) give
        /// distance 5 and offsets 3, 4 and 0.
        /// </summary>
        protected virtual string GetLinearDimensioningLabel(Point3D pt1, Point3D pt2)
        {
            double dX=default;
            double dY = default;
            double dZ = default;

            // The Euclidean distance does not depend on point order, and Math.Abs makes the
            // per-axis offsets order-independent too, so swapping pt1 and pt2 yields the same
            // label.
            double distancePoints = Point3D.Distance(pt1, pt2);

            dX = Math.Abs(pt2.X - pt1.X);
            dY = Math.Abs(pt2.Y - pt1.Y);
            dZ = Math.Abs(pt2.Z - pt1.Z);

            // Distance-only mode. The decimal-based string is built first and then replaced when
            // the unit is feet-inches, so for that unit the first format call has no effect on the
            // result.
            if (!manager.Options.DimensioningOptions.DisplayXyz)
            {
                string strField = PrecisionToString(distancePoints, manager.Options.DimensioningOptions.DecimalLinear);
                if (manager.Options.DimensioningOptions.Unit == Unite.PiedPouce)
                {
                    // Feet-inches output uses the same DecimalLinear precision as the metric path,
                    // so one option governs both units.
                    strField = ConversionFunctions.SetPiedPouce(distancePoints, manager.Options.DimensioningOptions.DecimalLinear);
                }

                return strField;
            }

            string margField;
            // The four values are joined by fixed text fragments: one after the distance, the same
            // fragment between the X and Y offsets and between Y and Z, and a closing fragment
            // after Z.
            margField = PrecisionToString(distancePoints, manager.Options.DimensioningOptions.DecimalLinear) + eu.bst(24963) +
                       PrecisionToString(dX, manager.Options.DimensioningOptions.DecimalLinear) + eu.bst(24960) +
                       PrecisionToString(dY, manager.Options.DimensioningOptions.DecimalLinear) + eu.bst(24960) +
                       PrecisionToString(dZ, manager.Options.DimensioningOptions.DecimalLinear) + eu.bst(24971);
            // The feet-inches branch rebuilds the whole label rather than editing the metric one.
            // Between the axis offsets it uses a different separator fragment (24969 instead of
            // 24960), while the fragments after the distance and at the end are the same.
            if (manager.Options.DimensioningOptions.Unit == Unite.PiedPouce)
            {
                margField = ConversionFunctions.SetPiedPouce(distancePoints,
                                manager.Options.DimensioningOptions.DecimalLinear) + eu.bst(24963) +
                            ConversionFunctions.SetPiedPouce(dX,
                                manager.Options.DimensioningOptions.DecimalLinear) + eu.bst(24969) +
                            ConversionFunctions.SetPiedPouce(dY,
                                manager.Options.DimensioningOptions.DecimalLinear) + eu.bst(24969) +
                            ConversionFunctions.SetPiedPouce(dZ,
                                manager.Options.DimensioningOptions.DecimalLinear) + eu.bst(24971);
            }

            return margField;
        }

        /// <summary>
        /// Labels a single point with its coordinates. The metric path rounds each coordinate to 2
        /// decimals before formatting, so DecimalLinear is not used here. Example: X = 1.2345
        /// becomes 1.23 before ToString.
        /// </summary>
        protected virtual string GetLinearDimensioningLabel(Point3D pt)
        {
            string str = eu.bst(24973) + Math.Round(pt.X, 2).ToString(eu.bst(25074)) + eu.bst(25076) + Math.Round(pt.Y, 2).ToString(eu.bst(25074)) +
                         eu.bst(25076) + Math.Round(pt.Z, 2).ToString(eu.bst(25074)) + eu.bst(25087);

            if (manager.Options.DimensioningOptions.Unit == Unite.PiedPouce)
            {
                // Feet-inches coordinates always use a fixed precision of 3 and a separator
                // fragment different from the metric one. The opening and closing fragments are
                // shared with the metric path.
                str=eu.bst(24973) + ConversionFunctions.SetPiedPouce(pt.X, 3) + eu.bst(25085) +
                         ConversionFunctions.SetPiedPouce(pt.Y, 3) + eu.bst(25085) + ConversionFunctions.SetPiedPouce(pt.Z, 3) + eu.bst(25087);
            }

            return str;
        }
  
        /// <summary>
        /// Formats the angle with the DecimalAngular precision and appends a fixed suffix fragment.
        /// No unit conversion happens, so the feet-inches setting has no effect on angles.
        /// </summary>
        protected string GetAngularDimensioningLabel(double angle)
        {
            return PrecisionToString(angle, manager.Options.DimensioningOptions.DecimalAngular) + eu.bst(25057);
        }

        /// <summary>
        /// Labels the straight distance between the two points with the DecimalRadial precision.
        /// Which point is the centre and which lies on the curve does not matter, because distance
        /// is symmetric.
        /// </summary>
        protected string GetRadialDimensioningLabel(Point3D pt1, Point3D pt2)
        {
            string str;
            double distancePoints = Point3D.Distance(pt1, pt2);

            // For every unit other than feet-inches this returns early with the decimal format.
            // Only Unite.PiedPouce reaches the conversion below.
            if (!(manager.Options.DimensioningOptions.Unit == Unite.PiedPouce))
            {
                return PrecisionToString(distancePoints, manager.Options.DimensioningOptions.DecimalRadial);
            }

            str = ConversionFunctions.SetPiedPouce(distancePoints, manager.Options.DimensioningOptions.DecimalRadial);
            return str;
        }

        /// <summary>
        /// Builds a .NET custom numeric format string: a base fragment followed by nbDecimal copies
        /// of a second fragment, which is then passed to double.ToString. Example: nbDecimal = 3
        /// appends the second fragment three times. Zero or a negative count skips the loop and
        /// leaves the base fragment alone.
        /// </summary>
        protected string PrecisionToString(double nb, int nbDecimal)
        {
            int j = 0;
            string strField = eu.bst(25062);
            while (j < nbDecimal)
            {
                strField = strField + eu.bst(25066);
                ++j;
            }

            // ToString with no culture argument formats with the current thread culture, so the
            // decimal separator follows the user's regional settings.
            return nb.ToString(strField);
        }

        /// <summary>
        /// Does nothing unless dimensioning is active. With an empty or null point list no markers
        /// or dimension are drawn, and only the line width is reset.
        /// </summary>
        protected virtual void DrawDimensioningOverlay()
        {
            if (DimensioningActivated)
            {
                RenderContext.SetLineSize(1f, true, false);
                // Markers are drawn before the action-specific geometry, so the dimension lines
                // are painted over them.
                if (_selectedSnapPoints != null && _selectedSnapPoints.Count > 0)
                {
                    DrawTemporaryDimensioningPoints();
                    // Angular dimensioning is handled by DrawOverlayLiveDimensioning. Any
                    // DimensioningAction not listed draws only the markers.
                    switch (this.DimensioningAction)
                    {
                        case DimensioningAction.Linear:
                            DrawDimensionLinear();
                            break;
                        case DimensioningAction.Angular:
                            DrawOverlayLiveDimensioning();
                            break;
                        case DimensioningAction.Radial:
                            DrawDimensionRadial();
                            break;
                    }
                }

                // Restores width 1 after the sub-draws. DrawDimensionLinear sets width 2 and skips
                // its own reset when an exception is caught, and this line covers that case.
                RenderContext.SetLineSize(1f, true, false);
            }
        }

        /// <summary>
        /// Draws a 12-pixel red marker at each picked point, its shape chosen by snap type: a garlavel
        /// for End, a triangle for Mid and a circle for Center; other snap types get no marker.
        /// </summary>
        private void DrawTemporaryDimensioningPoints()
        {
            if (DimensioningActivated)
            {
                if (_selectedSnapPoints != null && _selectedSnapPoints.Count > 0)
                {
                    // Line width 3 is set again for each item, so every marker is drawn thick
                    // whatever earlier calls changed.
                    foreach (Tuple<Point3D, SnapPointType> item in _selectedSnapPoints)
                    {
                        RenderContext.SetLineSize(3f, true, false);
                        Point2D point2D1 = WorldToScreen(item.Item1);
                        Color color = Color.FromArgb(255, 0, 0);
                        switch (item.Item2)
                        {
                            case SnapPointType.End:
                                // Screen coordinates are truncated toward zero by the int cast,
                                // for example 10.7 becomes 10, so a marker may sit up to one pixel
                                // off the exact projection.
                                DrawGarlavel(new Point((int) point2D1.X, (int) point2D1.Y), color, 12f);
                                continue;
                            case SnapPointType.Mid:
                                DrawTriangle(new Point((int) point2D1.X, (int) point2D1.Y), color, 12f);
                                continue;
                            case SnapPointType.Center:
                                DrawCircle(new Point((int) point2D1.X, (int) point2D1.Y), color, 12f);
                                continue;
                            default:
                                continue;
                        }
                    }

                    RenderContext.SetLineSize(1f, true, false);
                }
            }
        }

        /// <summary>
        /// Draws a preview that depends on how many points are picked. With one point it draws a
        /// rubber-band line to the cursor. With two points it draws a full linear dimension placed
        /// at the cursor. With three or more points it draws nothing.
        /// </summary>
        private void DrawDimensionLinear()
        {
            if (DimensioningActivated)
            {
                try
                {
                    RenderContext.SetColorWireframe(GetOverlayLineColor(), false);
                    RenderContext.SetLineSize(2f, true, false);
                    if (_selectedSnapPoints != null && _selectedSnapPoints.Count > 0)
                    {
                        if (_selectedSnapPoints.Count == 1)
                        {
                            Point2D point2D1 = WorldToScreen(_selectedSnapPoints[0].Item1);
                            if (point2D1 != null)
                            {
                                // With a single point there is no dimension plane yet, so the
                                // cursor is projected onto the world XY plane through the origin.
                                // The rubber band therefore runs to the cursor's spot on that
                                // plane, not to a point at the picked point's height.
                                Plane plane1 = new Plane(new Point3D(0.0, 0.0, 0.0), new Vector3D(1.0, 0.0, 0.0),
                                    new Vector3D(0.0, 1.0, 0.0));
                                // Cursor.Position is in screen coordinates, so PointToClient
                                // converts it to viewport client coordinates before ScreenToPlane
                                // uses it.
                                ScreenToPlane(PointToClient(Cursor.Position), plane1, out var worldpoint);
                                if (worldpoint != null)
                                {
                                    Point2D point2D2 = WorldToScreen(worldpoint);
                                    RenderContext.DrawLine(point2D2, new Point2D(point2D1.X, point2D1.Y));
                                }
                            }
                        }
                        else if (_selectedSnapPoints.Count == 2)
                        {
                            Point2D point2D1 = WorldToScreen(_selectedSnapPoints[0].Item1);
                            Point2D point2D2 = WorldToScreen(_selectedSnapPoints[1].Item1);
                            if (point2D1 != null && point2D2 != null)
                            {
                                // The plane through the two picked points also depends on
                                // switchPlane, which lets the dimension be laid out in an
                                // alternative orientation through the same points.
                                Plane planeFromTwoPoints =
                                    EyeshotHelper.GetPlaneFromTwoPoints(_selectedSnapPoints[0].Item1,
                                        _selectedSnapPoints[1].Item1, switchPlane);

                                if (planeFromTwoPoints != null)
                                {
                                    // Moving the origin to the first picked point makes the cursor
                                    // projection, and so the dimension offset, measured from that
                                    // point.
                                    planeFromTwoPoints.Origin = _selectedSnapPoints[0].Item1;
                                    ScreenToPlane(PointToClient(Cursor.Position), planeFromTwoPoints,
                                        out var worldpoint);
                                    if (worldpoint != null)
                                    {
                                        // The projected cursor point is used as the location of
                                        // the dimension line, so moving the mouse moves the
                                        // dimension's offset from the measured points.
                                        LinearDim linearDim = new LinearDim(planeFromTwoPoints,
                                            _selectedSnapPoints[0].Item1,
                                            _selectedSnapPoints[1].Item1, worldpoint, 0.0);

                                        // Regen must run before reading Vertices, because the
                                        // vertex positions are computed from the plane, the points
                                        // and the tolerance during regeneration.
                                        linearDim.Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));

                                        // The pair Vertices[2] and Vertices[3] is copied into a
                                        // separate Line. That line is tagged through EntityData
                                        // and added to Entities with a transparent colour, while
                                        // its ends are also drawn on screen below.
                                        Line line = new Line(linearDim.Vertices[2], linearDim.Vertices[3]);
                                        line.Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));
                                        line.EntityData = eu.bst(25064);

                                        Entities.Add(line, Color.Transparent);

                                        // The dimension is shown as three screen-space segments
                                        // taken from vertex pairs 0-1, 2-3 and 4-5.
                                        RenderContext.DrawLine(WorldToScreen(linearDim.Vertices[0]),
                                            WorldToScreen(linearDim.Vertices[1]));
                                        RenderContext.DrawLine(WorldToScreen(line.StartPoint),
                                            WorldToScreen(line.EndPoint));
                                        RenderContext.DrawLine(WorldToScreen(linearDim.Vertices[4]),
                                            WorldToScreen(linearDim.Vertices[5]));

                                        // The plane axes are drawn only when ShowPlanes is enabled
                                        // and the debug mode flag Variables.IsModeDebugTech is
                                        // set.
                                        if (manager.Options.DimensioningOptions.ShowPlanes)
                                        {
                                            if (Variables.IsModeDebugTech)
                                            {
                                                // All three copies start at the plane origin, so the
                                                // six axis lines radiate from the first picked
                                                // point.
                                                Point3D m_originCpy = (Point3D) planeFromTwoPoints.Origin.Clone();
                                                Point3D m_xCpy = (Point3D) planeFromTwoPoints.Origin.Clone();
                                                Point3D m_yCpy = (Point3D) planeFromTwoPoints.Origin.Clone();

                                                Vector3D v_x = (Vector3D) planeFromTwoPoints.AxisX.Clone();
                                                Vector3D v_y = (Vector3D) planeFromTwoPoints.AxisY.Clone();
                                                Vector3D v_z = (Vector3D) planeFromTwoPoints.AxisZ.Clone();

                                                // Axes are normalized first so that the scaling
                                                // below sets their length exactly.
                                                v_x.Normalize();
                                                v_y.Normalize();
                                                v_z.Normalize();

                                                var thicknessLien = new Line(_selectedSnapPoints[0].Item1,
                                                    _selectedSnapPoints[1].Item1);

                                                // The axis half-length is the larger of 1000 and
                                                // three times the picked segment length. Example: a
                                                // segment of 200 gives 600, so 1000 is used; a
                                                // segment of 500 gives 1500.
                                                if (thicknessLien.Length() * 3 < 1000)
                                                {
                                                    v_x *= 1000;
                                                    v_y *= 1000;
                                                    v_z *= 1000;
                                                }
                                                else
                                                {
                                                    v_x *= thicknessLien.Length() * 3;
                                                    v_y *= thicknessLien.Length() * 3;
                                                    v_z *= thicknessLien.Length() * 3;
                                                }

                                                Line lineX = new Line(m_originCpy, m_originCpy + v_x);
                                                Line lineY = new Line(m_xCpy, m_xCpy + v_y);
                                                Line lineZ = new Line(m_yCpy, m_yCpy + v_z);
                                                // The negative counterparts make each axis extend
                                                // the same length on both sides of the origin.
                                                Line linemoinsX = new Line(m_originCpy, m_originCpy - v_x);
                                                Line linemoinsY = new Line(m_xCpy, m_xCpy - v_y);
                                                Line linemoinsZ = new Line(m_yCpy, m_yCpy - v_z);

                                                // The debug axes are drawn red at width 1, and then
                                                // the wireframe colour is set back to the overlay
                                                // colour for the remaining drawing.
                                                RenderContext.SetColorWireframe(Color.Red, false);
                                                RenderContext.SetLineSize(1f, true, false);
                                                RenderContext.DrawLine(WorldToScreen(lineX.StartPoint),
                                                    WorldToScreen(lineX.EndPoint));
                                                RenderContext.DrawLine(WorldToScreen(lineY.StartPoint),
                                                    WorldToScreen(lineY.EndPoint));
                                                RenderContext.DrawLine(WorldToScreen(lineZ.StartPoint),
                                                    WorldToScreen(lineZ.EndPoint));
                                                RenderContext.DrawLine(WorldToScreen(linemoinsX.StartPoint),
                                                    WorldToScreen(linemoinsX.EndPoint));
                                                RenderContext.DrawLine(WorldToScreen(linemoinsY.StartPoint),
                                                    WorldToScreen(linemoinsY.EndPoint));
                                                RenderContext.DrawLine(WorldToScreen(linemoinsZ.StartPoint),
                                                    WorldToScreen(linemoinsZ.EndPoint));
                                                RenderContext.SetColorWireframe(GetOverlayLineColor(), false);

                                                // Calls ZoomFit when the segment between Vertices[0]
                                                // and Vertices[1] is longer than the axis
                                                // half-length chosen above, using 1000 or three
                                                // times the picked length by the same rule.
                                                if (thicknessLien.Length() * 3 < 1000)
                                                {
                                                    if (new Line(linearDim.Vertices[0], linearDim.Vertices[1]).Length() > 1000)
                                                    {
                                                        ZoomFit();
                                                    }
                                                }
                                                else if (new Line(linearDim.Vertices[0], linearDim.Vertices[1]).Length() > thicknessLien.Length() * 3)
                                                {
                                                    ZoomFit();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Resets the width to 1 only on success. An exception jumps past this line,
                    // and DrawDimensioningOverlay then restores it.
                    RenderContext.SetLineSize(1f, true, false);
                }
                catch (Exception ex)
                {
                    // The failure is wrapped and stored in the exception field rather than
                    // rethrown, so the render pass continues and the caller must inspect that
                    // field to learn of it.
                    exception = new GraphicException(EntityErrorType.ErreurInitGraphicsObject, ex, "");
                }
            }
        }
        #endregion
    }
}
