/*
 * Keeps the viewport's snap points: it registers them by type, finds the one near the mouse, draws
 * their markers and tells listeners when the current one changes or is selected. AddSnapPoint
 * fills the per-type lists in snapPoints, adds a matching non-selectable Point entity to
 * snapPoints3D, and updates the entity, curve and point lookup maps. UpdateCurrentSnapPoint asks
 * FindSnapPoint for each enabled type in a fixed priority, stores the first hit in
 * currentSnapPoint and then raises the changed notice. DrawSnapPoints, DrawCurrentSnapPoint and
 * DrawSnapPointMarker read the same snapPoints and currentSnapPoint state. Every method except
 * AddSnapPoint and FindSnapPoint does nothing unless AnalysisActivated is true.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Graphics;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : Engines.EyeshotEngine, IGraphicViewport
    {
        /// <summary>
        /// Ignores a null point or an Undefined type. Otherwise it adds the point once to the list
        /// for its type and to the lookup maps. The type is used as an index into snapPoints and
        /// snapPoints3D, so both must already hold a list for every type passed here, or the
        /// indexer throws.
        /// </summary>
        protected virtual void AddSnapPoint(Point3D point, SnapPointType type, int entityId, int curveId)
        {
            if (point != null && type != SnapPointType.Undefined)
            {
                // Perpendicular and Free points are stored only by type, and entityId and curveId
                // are ignored, so these points never appear in the entity, curve or point maps.
                if (type == SnapPointType.Perpendicular || type == SnapPointType.Free)
                {
                    // Contains stops duplicates, so calling again with an equal point leaves both
                    // lists unchanged, and snapPoints and snapPoints3D stay the same length for
                    // this type.
                    if (!this.snapPoints[type].Contains(point))
                    {
                        this.snapPoints[type].Add(point);
                        snapPoints3D[type].Add(new devDept.Eyeshot.Entities.Point(point) { Selectable = false });
                    }
                }
                else if (entityId > -1 && curveId > -1)
                    {
                        // Reached only when both ids are zero or greater; an End, Mid or Center
                        // point with a negative id is dropped entirely and is not even added to
                        // its type list.
                        if (!this.snapPoints[type].Contains(point))
                        {
                            this.snapPoints[type].Add(point);
                            snapPoints3D[type].Add(new devDept.Eyeshot.Entities.Point(point) { Selectable = false });
                        }
                        // The entity and curve maps are only added to, never created here. If the
                        // entity key or the inner curve key is missing, the point is not recorded
                        // for that entity or curve, so those entries must be prepared before
                        // points are added.
                        if (this.snapPointsByEntitiesAndCurves.ContainsKey(entityId))
                        {
                            if (this.snapPointsByEntitiesAndCurves[entityId].ContainsKey(curveId))
                            {
                                if (!this.snapPointsByEntitiesAndCurves[entityId][curveId].Contains(point))
                                {
                                    this.snapPointsByEntitiesAndCurves[entityId][curveId].Add(point);
                                }
                            }
                        }
                        if (this.snapPointsByEntities.ContainsKey(entityId))
                        {
                            if (!this.snapPointsByEntities[entityId].Contains(point))
                            {
                                this.snapPointsByEntities[entityId].Add(point);
                            }
                        }
                        // This map is keyed by curve id alone, so equal curve ids under different
                        // entities share one list of points.
                        if (this.snapPointsByCurves.ContainsKey(curveId))
                        {
                            if (!this.snapPointsByCurves[curveId].Contains(point))
                            {
                                this.snapPointsByCurves[curveId].Add(point);
                            }
                        }
                        // Unlike the other maps, this entry is created when needed. The tuple
                        // append is not checked for duplicates: calling AddSnapPoint(p, End, 3, 7)
                        // twice leaves one p in each list but two (7, End) tuples under p.
                        if (!this.curvesBySnapPoints.ContainsKey(point))
                        {
                            this.curvesBySnapPoints.Add(point, new List<Tuple<int, SnapPointType>>());
                        }
                        this.curvesBySnapPoints[point].Add(new Tuple<int, SnapPointType>(curveId, type));
                    }
            }
        }
        /// <summary>
        /// Finds the snap point under the mouse, stores it with its type in currentSnapPoint, and
        /// raises the changed notice. The search only covers the types whose Activate flag is set.
        /// </summary>
        private void UpdateCurrentSnapPoint(System.Drawing.Point mouseLocation)
        {
            if (this.AnalysisActivated)
            {
                Point3D currentPoint = null;
                try
                {
                    // The "sn" layer is made visible while the search and the notice run, and
                    // hidden again afterwards. The hide step is inside the try, so if an exception
                    // is thrown first the layer stays visible.
                    if (base.Layers.Contains("sn"))
                    {
                        base.Layers["sn"].Visible = true;
                    }
                    if (currentPoint == null)
                    {
                        // Types are tried in the order End, Mid, Center, Perpendicular, Free, and
                        // the first type with a hit wins. A Mid point within range is therefore
                        // ignored whenever an End point is also within range.
                        if (this.ActivateSnapPointsEnd)
                        {
                            currentPoint = this.FindSnapPoint(SnapPointType.End, mouseLocation);
                            if (currentPoint != null)
                            {
                                this.currentSnapPoint = new Tuple<Point3D, SnapPointType>(currentPoint, SnapPointType.End);
                            }
                        }
                    }
                    if (currentPoint == null)
                    {
                        if (this.ActivateSnapPointsMid)
                        {
                            currentPoint = this.FindSnapPoint(SnapPointType.Mid, mouseLocation);
                            if (currentPoint != null)
                            {
                                this.currentSnapPoint = new Tuple<Point3D, SnapPointType>(currentPoint, SnapPointType.Mid);
                            }
                        }
                    }
                    if (currentPoint == null)
                    {
                        if (this.ActivateSnapPointsCenter)
                        {
                            currentPoint = this.FindSnapPoint(SnapPointType.Center, mouseLocation);
                            if (currentPoint != null)
                            {
                                this.currentSnapPoint = new Tuple<Point3D, SnapPointType>(currentPoint, SnapPointType.Center);
                            }
                        }
                    }
                    if (currentPoint == null)
                    {
                        if (this.ActivateSnapPointsPerpendicular)
                        {
                            currentPoint = this.FindSnapPoint(SnapPointType.Perpendicular, mouseLocation);
                            if (currentPoint != null)
                            {
                                this.currentSnapPoint = new Tuple<Point3D, SnapPointType>(currentPoint, SnapPointType.Perpendicular);
                            }
                        }
                    }
                    if (currentPoint == null)
                    {
                        if (this.ActivateSnapPointsFree)
                        {
                            currentPoint = this.FindSnapPoint(SnapPointType.Free, mouseLocation);
                            if (currentPoint != null)
                            {
                                this.currentSnapPoint = new Tuple<Point3D, SnapPointType>(currentPoint, SnapPointType.Free);
                            }
                        }
                    }
                    if (currentPoint == null)
                    {
                        // Clearing here, before OnSnapPointChanged, makes that notice report a
                        // null Location and an Undefined type when nothing was hit.
                        this.currentSnapPoint = null;
                    }
                    // Raised after every search, even when the current point did not change.
                    this.OnSnapPointChanged();
                    if (base.Layers.Contains("sn"))
                    {
                        base.Layers["sn"].Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is stored in the exception field and not rethrown. If it is
                    // thrown before OnSnapPointChanged, listeners get no notice for this mouse
                    // position.
                    this.exception = new GraphicException(EntityErrorType.SnapPointsIdentification, ex, "");
                }
                finally
                {
                    // If no type matched, or an exception was thrown before a match, the current
                    // snap point is cleared here. On a miss it was already cleared before
                    // OnSnapPointChanged ran, so listeners do not see the previous point.
                    if (currentPoint == null)
                    {
                        this.currentSnapPoint = null;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first point of the given type whose screen position lies within 10 pixels of
        /// the mouse location, or null if there is none. It returns the first match in list order,
        /// not the nearest point.
        /// </summary>
        private Point3D FindSnapPoint(SnapPointType snapType, System.Drawing.Point location)
        {
            Point3D result = null;
            List<Point3D> list = null;
            // Undefined, or any type without a case, leaves list null, so the method returns null
            // without searching.
            switch (snapType)
            {
            case SnapPointType.End:
                list = this.SnapEndPoints;
                break;
            case SnapPointType.Mid:
                list = this.SnapMidPoints;
                break;
            case SnapPointType.Center:
                list = this.SnapCenterPoints;
                break;
            case SnapPointType.Free:
                list = this.SnapFreePoints;
                break;
            case SnapPointType.Perpendicular:
                list = this.SnapPerpendicularPoints;
                break;
            }
            if (list != null)
            {
                // Any exception during the scan is caught and ignored. The method then returns the
                // match found so far, which is null because the loop stops at the first match.
                try
                {
                    foreach (Point3D point3D in list)
                    {
                        Point2D screen = this.WorldToScreen(point3D);
                        // The code treats screen.Y as measured from the bottom edge and turns it
                        // into a top-down Y with Height minus screen.Y before comparing it with
                        // the mouse. Example: Height 600, screen (100, 450) becomes (100, 150);
                        // mouse (105, 152) gives sqrt(25 + 4) ≈ 5.39, which counts as a hit.
                        double num = Math.Sqrt(Math.Pow((double)location.X - screen.X, 2.0) + Math.Pow((double)location.Y - (this.Height - screen.Y), 2.0));
                        if (num < 10.0)
                        {
                            result = point3D;
                            break;
                        }
                    }
                }
                catch
                {
                }
            }
            return result;
        }
        /// <summary>
        /// Draws the highlighted current snap point, then the markers of each type whose Show flag
        /// is set. Free has no Show branch here, so Free markers are never drawn through this
        /// method.
        /// </summary>
        private void DrawSnapPoints()
        {
            if (this.AnalysisActivated)
            {
                this.DrawCurrentSnapPoint();
                if (this.ShowSnapPointsEnd)
                {
                    this.DrawSnapPointsOfType(SnapPointType.End);
                }
                if (this.ShowSnapPointsMid)
                {
                    this.DrawSnapPointsOfType(SnapPointType.Mid);
                }
                if (this.ShowSnapPointsCenter)
                {
                    this.DrawSnapPointsOfType(SnapPointType.Center);
                }
                if (this.ShowSnapPointsPerpendicular)
                {
                    this.DrawSnapPointsOfType(SnapPointType.Perpendicular);
                }
            }
        }
        /// <summary>
        /// Draws one marker for every type list that contains the given point, so a point stored
        /// under two types gets two overlaid markers. The shape and color for each type match
        /// DrawSnapPointsOfType. Free has no case and draws nothing.
        /// </summary>
        private void DrawSnapPointMarker(Point3D snapPoint)
        {
            if (this.AnalysisActivated)
            {
                // Markers use a line width of 2, and the width is set back to 1 afterwards so
                // later drawing is not affected.
                base.RenderContext.SetLineSize(2f, true, false);
                foreach (SnapPointType snapPointType in this.snapPoints.Keys)
                {
                    if (this.snapPoints[snapPointType].Contains(snapPoint))
                    {
                        Point2D point = this.WorldToScreen(snapPoint);
                        switch (snapPointType)
                        {
                        case SnapPointType.End:
                            {
                                System.Drawing.Color color = System.Drawing.Color.FromArgb(255, 128, 0);
                                this.DrawGarlavel(new System.Drawing.Point((int)point.X, (int)point.Y), color, 12.0);
                                break;
                            }
                        case SnapPointType.Mid:
                            {
                                System.Drawing.Color color = System.Drawing.Color.FromArgb(0, 128, 255);
                                this.DrawTriangle(new System.Drawing.Point((int)point.X, (int)point.Y), color, 12.0);
                                break;
                            }
                        case SnapPointType.Center:
                            {
                                System.Drawing.Color color = System.Drawing.Color.FromArgb(128, 0, 128);
                                this.DrawCircle(new System.Drawing.Point((int)point.X, (int)point.Y), color, 12.0);
                                break;
                            }
                        case SnapPointType.Perpendicular:
                            {
                                System.Drawing.Color color = System.Drawing.Color.FromArgb(255, 0, 0);
                                this.DrawPerpendicular(new System.Drawing.Point((int)point.X, (int)point.Y), color, 12.0);
                                break;
                            }
                        }
                    }
                }
                base.RenderContext.SetLineSize(1f, true, false);
            }
        }
        /// <summary>
        /// Draws the current snap point in red with a line width of 3, using the shape for its
        /// type. Free uses the same shape as End. Nothing is drawn if that type's Activate flag is
        /// now off, but the line width is still set back to 1.
        /// </summary>
        private void DrawCurrentSnapPoint()
        {
            if (this.AnalysisActivated)
            {
                if (this.currentSnapPoint != null)
                {
                    if (this.currentSnapPoint.Item1 != null)
                    {
                        base.RenderContext.SetLineSize(3f, true, false);
                        System.Drawing.Color color2 = System.Drawing.Color.FromArgb(255, 0, 0);
                        Point2D point = this.WorldToScreen(this.currentSnapPoint.Item1);
                        if (this.GetSnapPointTypeActivated(this.currentSnapPoint.Item2))
                        {
                            switch (this.currentSnapPoint.Item2)
                            {
                            case SnapPointType.End:
                                this.DrawGarlavel(new System.Drawing.Point((int)point.X, (int)point.Y), color2, 12.0);
                                break;
                            case SnapPointType.Mid:
                                this.DrawTriangle(new System.Drawing.Point((int)point.X, (int)point.Y), color2, 12.0);
                                break;
                            case SnapPointType.Center:
                                this.DrawCircle(new System.Drawing.Point((int)point.X, (int)point.Y), color2, 12.0);
                                break;
                            case SnapPointType.Perpendicular:
                                this.DrawPerpendicular(new System.Drawing.Point((int)point.X, (int)point.Y), color2, 12.0);
                                break;
                            case SnapPointType.Free:
                                this.DrawGarlavel(new System.Drawing.Point((int)point.X, (int)point.Y), color2, 12.0);
                                break;
                            }
                        }
                        base.RenderContext.SetLineSize(1f, true, false);
                    }
                }
            }
        }
        /// <summary>
        /// Draws every point of one type with a line width of 2, provided that type has a list and
        /// GetSnapPointTypeDisplayed allows it. The line width is set back to 1 whether or not
        /// anything was drawn.
        /// </summary>
        private void DrawSnapPointsOfType(SnapPointType snapType)
        {
            if (this.AnalysisActivated)
            {
                base.RenderContext.SetLineSize(2f, true, false);
                if (this.snapPoints != null)
                {
                    if (this.snapPoints.ContainsKey(snapType))
                    {
                        if (this.GetSnapPointTypeDisplayed(snapType))
                        {
                            // Free has no color case, so if this method is called for Free, its
                            // markers are drawn with Color.Transparent.
                            System.Drawing.Color color = System.Drawing.Color.Transparent;
                            switch (snapType)
                            {
                            case SnapPointType.End:
                                color = System.Drawing.Color.FromArgb(255, 128, 0);
                                break;
                            case SnapPointType.Mid:
                                color = System.Drawing.Color.FromArgb(0, 128, 255);
                                break;
                            case SnapPointType.Center:
                                color = System.Drawing.Color.FromArgb(128, 0, 128);
                                break;
                            case SnapPointType.Perpendicular:
                                color = System.Drawing.Color.FromArgb(255, 0, 0);
                                break;
                            }
                            List<Point3D> list = this.snapPoints[snapType];
                            // Perpendicular markers come from the keys of _connectedSnapPoints rather than from the
                            // per-type list.
                            if (snapType == SnapPointType.Perpendicular)
                            {
                                list = this._connectedSnapPoints.Keys.ToList<Point3D>();
                            }
                            // The loop runs over a new list made by ToList, so it never enumerates
                            // the stored collection directly while drawing.
                            foreach (Point3D point3D in list.ToList<Point3D>())
                            {
                                Point2D editorial = this.WorldToScreen(point3D);
                                switch (snapType)
                                {
                                case SnapPointType.End:
                                    this.DrawGarlavel(new System.Drawing.Point((int)editorial.X, (int)editorial.Y), color, 12.0);
                                    break;
                                case SnapPointType.Mid:
                                    this.DrawTriangle(new System.Drawing.Point((int)editorial.X, (int)editorial.Y), color, 12.0);
                                    break;
                                case SnapPointType.Center:
                                    this.DrawCircle(new System.Drawing.Point((int)editorial.X, (int)editorial.Y), color, 12.0);
                                    break;
                                case SnapPointType.Perpendicular:
                                    this.DrawPerpendicular(new System.Drawing.Point((int)editorial.X, (int)editorial.Y), color, 12.0);
                                    break;
                                case SnapPointType.Free:
                                    this.DrawGarlavel(new System.Drawing.Point((int)editorial.X, (int)editorial.Y), color, 12.0);
                                    break;
                                }
                            }
                        }
                    }
                }
                base.RenderContext.SetLineSize(1f, true, false);
            }
        }
        // The handlers of the snap point selected (snapPointSelected) and changed (snapPointChanged) notices; no piece declares their events.
        private SnapPointEventHandler snapPointSelected;
        private SnapPointEventHandler snapPointChanged;
        /// <summary>
        /// Raises the selected notice with the current point and its type. When there is no current
        /// point it still raises the notice, with a null Location and Undefined, so listeners learn
        /// that nothing is selected.
        /// </summary>
        private void OnSnapPointSelected()
        {
            if (this.AnalysisActivated)
            {
                if (this.snapPointSelected != null)
                {
                    if (this.CurrentSnapPoint != null)
                    {
                        this.snapPointSelected(this, new SnapPointEventArgs
                        {
                            Location = EyeshotHelper.FromPoint3D(this.CurrentSnapPointLocation),
                            Type = this.CurrentSnapPointType
                        });
                        // This return keeps the cleared notice below from being raised as well.
                        return;
                    }
                    this.snapPointSelected(this, new SnapPointEventArgs
                    {
                        Location = null,
                        Type = SnapPointType.Undefined
                    });
                }
            }
        }
        /// <summary>
        /// Works like OnSnapPointSelected but raises snapPointChanged. UpdateCurrentSnapPoint calls
        /// it after each search, including searches that found nothing.
        /// </summary>
        private void OnSnapPointChanged()
        {
            if (this.AnalysisActivated)
            {
                if (this.snapPointChanged != null)
                {
                    if (this.CurrentSnapPoint != null)
                    {
                        this.snapPointChanged(this, new SnapPointEventArgs
                        {
                            Location = EyeshotHelper.FromPoint3D(this.CurrentSnapPointLocation),
                            Type = this.CurrentSnapPointType
                        });
                        // Without this return, listeners would get a second notice with an
                        // Undefined type right after the real point.
                        return;
                    }
                    this.snapPointChanged(this, new SnapPointEventArgs
                    {
                        Location = null,
                        Type = SnapPointType.Undefined
                    });
                }
            }
        }
    }
}
