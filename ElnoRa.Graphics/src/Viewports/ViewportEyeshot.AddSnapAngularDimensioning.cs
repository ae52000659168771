/*
 * Builds an angular dimension from successive clicks in the viewport. AddSnapAngularDimensioning
 * is a state machine keyed on how many points _selectedSnapPoints already holds. The first three
 * clicks take the current snap point as the vertex, the first arm end and the second arm end,
 * raising angularDimensioningClicked with the points gathered so far, except when the arms are
 * collinear. A fourth click is projected onto the plane of those three points to place the
 * dimension. The list overload of DisplayAngularDimensioning draws an AngularDim with extension
 * lines and a label, the point overload shows a bare 0 or 180 label, and both report failures
 * through the exception field instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using Jalvavel.Graphics;
using ElnoRa.Graphics.Engines;


namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        /// <summary>
        /// Each call handles one click: it appends at most one point to _selectedSnapPoints and
        /// reacts according to how many points were stored before it.
        /// </summary>
        private void AddSnapAngularDimensioning(System.Drawing.Point location)
        {
            // With dimensioning off the click is ignored and the stored points stay as they are.
            if (!DimensioningActivated)
            {
                return;
            }
            int count = _selectedSnapPoints.Count;
            // There is no default branch, so once four points are stored further clicks do nothing
            // here.
            switch (count)
            {
                case 0:
                    // A click with no snap point under the cursor adds nothing, so the count stays
                    // 0 and the next click tries again.
                    if (CurrentSnapPointLocation != null)
                    {
                        _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(CurrentSnapPointLocation, CurrentSnapPointType));

                        // Listeners hear of each accepted point. angularDimensioningClicked may be null, so every raise
                        // is guarded.
                        if (angularDimensioningClicked != null)
                        {
                            angularDimensioningClicked(this, new AngularDimensioningEventArgs { FirstPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(ValvoNia.Cad.Graphics.EyeshotHelper.FromPoint3D(_selectedSnapPoints[0].Item1), _selectedSnapPoints[0].Item2) });
                        }
                        if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                        {
                            DisplaySnapCircle(CurrentSnapPointLocation);
                        }
                    }
                   
                        return;

                case 1:
                    if (CurrentSnapPointLocation != null)
                    {
                        // Rejecting a repeat of the vertex keeps the first arm from having zero
                        // length; clicking the same snap twice leaves the count at 1.
                        if (CurrentSnapPointLocation != _selectedSnapPoints[0].Item1)
                        {
                            _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(CurrentSnapPointLocation, CurrentSnapPointType));

                            if (angularDimensioningClicked != null)
                            {
                                angularDimensioningClicked(this, new AngularDimensioningEventArgs { FirstPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(ValvoNia.Cad.Graphics.EyeshotHelper.FromPoint3D(_selectedSnapPoints[0].Item1), _selectedSnapPoints[0].Item2), SecondPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(ValvoNia.Cad.Graphics.EyeshotHelper.FromPoint3D(_selectedSnapPoints[1].Item1), _selectedSnapPoints[1].Item2) });
                            }
                            if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                            {
                                DisplaySnapCircle(CurrentSnapPointLocation);
                            }
                        }
                    }
                 
                        return;

                case 2:
                    if (CurrentSnapPointLocation != null)
                    {
                        if (CurrentSnapPointLocation != _selectedSnapPoints[0].Item1)
                        {
                            // The third point must differ from both earlier points before it is
                            // stored.
                            if (CurrentSnapPointLocation != _selectedSnapPoints[1].Item1)
                            {
                                _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(CurrentSnapPointLocation, CurrentSnapPointType));


                                if (angularDimensioningClicked != null)
                                {
                                    // Both lines start at the vertex, so their directions are the
                                    // two arms of the angle.
                                    Line l1 = new Line(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1);
                                    Line l2 = new Line(_selectedSnapPoints[0].Item1, _selectedSnapPoints[2].Item1);
                                    Vector3D vecbegin = new Vector3D();
                                    Vector3D vecMiddle = new Vector3D();
                                    Vector3D vecEnd = new Vector3D();

                                    // The clones are normalized, and vecMiddle is a reversed copy
                                    // of the first arm, which lets the second test detect arms
                                    // pointing in opposite directions.
                                    vecbegin = (Vector3D)l1.Direction.Clone();
                                    vecEnd = (Vector3D)l2.Direction.Clone();
                                    vecbegin.Normalize();
                                    vecMiddle = (Vector3D)vecbegin.Clone();
                                    vecMiddle.Negate();
                                    vecEnd.Normalize();

                                    double angle = 0;

                                    // Example: vertex (0,0,0), second (1,0,0), third (2,0,0) gives
                                    // both arms (1,0,0), cross length 0 and dot 1, so the angle is
                                    // 0; a third point at (-1,0,0) fails here but matches the
                                    // reversed arm in the next test, giving 180.
                                    if (IsParallel(vecbegin, vecEnd) && Vector3D.Dot(vecbegin, vecEnd) > 0)
                                    {
                                        // Collinear arms skip the fourth click: the fixed label is
                                        // shown at the vertex, the action mode is restored and no
                                        // event is raised.
                                        DisplayAngularDimensioning(_selectedSnapPoints[0].Item1, 0);
                                        ActionMode = DefaultActionMode;
                                        Computer4Dimensioning();
                                        if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                                        {
                                            RemoveSnapCircle();
                                        }
                                        return;
                                    }
                                    else if (IsParallel(vecMiddle, vecEnd) && Vector3D.Dot(vecMiddle, vecEnd) > 0)
                                    {
                                        DisplayAngularDimensioning(_selectedSnapPoints[0].Item1, 180);
                                        ActionMode = DefaultActionMode;
                                        Computer4Dimensioning();
                                        if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                                        {
                                            RemoveSnapCircle();
                                        }
                                        return;
                                    }
                                    else
                                    {
                                        Vector3D axis;
                                        // For a real angle, the utility returns the angle between
                                        // the two arm directions, and that value is passed to the
                                        // label text.
                                        Utility.GetRotationAxisAndAngle(l1.Direction, l2.Direction, out axis, out angle);

                                        // Only this branch raises the event with all three points
                                        // and a label; nothing is drawn yet, as drawing waits for
                                        // the fourth click.
                                        angularDimensioningClicked(this, new AngularDimensioningEventArgs { FirstPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(ValvoNia.Cad.Graphics.EyeshotHelper.FromPoint3D(_selectedSnapPoints[0].Item1), _selectedSnapPoints[0].Item2), SecondPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(ValvoNia.Cad.Graphics.EyeshotHelper.FromPoint3D(_selectedSnapPoints[1].Item1), _selectedSnapPoints[1].Item2), ThirdPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(ValvoNia.Cad.Graphics.EyeshotHelper.FromPoint3D(_selectedSnapPoints[2].Item1), _selectedSnapPoints[2].Item2), Label = GetAngularDimensioningLabel(angle) });

                                        if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                                        {
                                            DisplaySnapCircle(CurrentSnapPointLocation);
                                        }
                                    }
                                }
                            }
                        }
                    }
            
                        return;

                case 3:
                        // The arms are rebuilt from the stored points, each pointing from the
                        // vertex to an arm end.
                        Vector3D arm1 = new Vector3D(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1);
                        Vector3D arm2 = new Vector3D(_selectedSnapPoints[0].Item1, _selectedSnapPoints[2].Item1);
                        arm1.Normalize();
                        arm2.Normalize();
                        // Three collinear points define no plane, so parallel arms leave plane
                        // null and the click adds no point.
                        Plane plane = IsParallel(arm1, arm2) ? null : new Plane(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1, _selectedSnapPoints[2].Item1);

                        if (plane != null)
                        {
                            Point3D PointOnPlane = null;

                            // The click location is projected here, while the drawing overload
                            // projects the live Cursor.Position instead.
                            ScreenToPlane(location, plane, out PointOnPlane);

                            if (PointOnPlane != null)
                            {
                                if (PointOnPlane != _selectedSnapPoints[0].Item1)
                                {
                                    if (PointOnPlane != _selectedSnapPoints[1].Item1)
                                    {
                                        if (PointOnPlane != _selectedSnapPoints[2].Item1)
                                        {
                                            // The projected point is stored as Free because it
                                            // comes from the plane, not from a snap.
                                            _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(PointOnPlane, SnapPointType.Free));
                                            DisplayAngularDimensioningAndreset();
                                        }
                                    }
                                }
                            }
                        }
                        // These steps run whether or not a fourth point was added.
                        Computer4Dimensioning();
                        if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                        {
                            RemoveSnapCircle();
                        }
                        return;
            }
        }

        private void DisplayAngularDimensioningAndreset()
        { DisplayAngularDimensioning(_selectedSnapPoints); }

        /// <summary>
        /// For unit vectors the cross product length equals the sine of the angle between them, so
        /// tolerance bounds that sine; e.g. arms 0.1 degrees apart give about 0.0017. A zero vector
        /// always counts as parallel.
        /// </summary>
        private bool IsParallel(Vector3D a, Vector3D b)
        {
            return Vector3D.Cross(a, b).Length <= manager.Options.ViewportOptions.OptionsEyeshot.Tolerance;
        }

        private void DisplayAngularDimensioning(List<Tuple<Point3D, SnapPointType>> points)
        {
            // The gray start value is always replaced: white on a dark background or with no
            // active viewport, black on a light one.
            Color DimColor = Color.Gray;
            if (ActiveViewport != null)
            {
                if (ActiveViewport.Background.IsDark)
                {
                    DimColor = Color.White;
                }
                else
                {
                    DimColor = Color.Black;
                }
            }
            else
            {
                DimColor = Color.White;
            }


            try
            {
                Line line1 = new Line(points[0].Item1, points[1].Item1);
                Line line2 = new Line(points[0].Item1, points[2].Item1);
                // The plane through the vertex and both arm ends is the plane the dimension lies
                // in and onto which the cursor is projected.
                Plane plane = new Plane(points[0].Item1, points[1].Item1, points[2].Item1);
                Point3D PointOnPlane = null;

                System.Drawing.Point mousePosition = PointToClient(Cursor.Position);
                ScreenToPlane(mousePosition, plane, out PointOnPlane);

                Line line3 = new Line(points[1].Item1, points[2].Item1);
                // The insertion point lies halfway between the vertex and the midpoint of the two
                // arm ends; e.g. vertex (0,0,0), ends (4,0,0) and (0,4,0) give midpoint (2,2,0)
                // and insertion (1,1,0).
                Point3D insertionPoint = new Line(points[0].Item1, line3.MidPoint).MidPoint;
                AngularDim angularDim = new AngularDim(plane, line1, line2, insertionPoint, PointOnPlane, 0);

                // Regenerating first computes the arc and vertices that the arrowhead size and
                // extension lines read below.
                angularDim.Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));
                angularDim.ColorMethod = colorMethodType.byEntity;
                // The arrowhead is a quarter of the distance from the vertex to the arc's middle
                // vertex; with 9 arc vertices that is index 4, and a distance of 2 gives size 0.5.
                angularDim.ArrowheadSize = points[0].Item1.DistanceTo(angularDim.UnderlyingArc.Vertices[(angularDim.UnderlyingArc.Vertices.Count() - 1) / 2]) / 4;

                // Cloned end points keep later translations of the extension lines from moving the
                // stored vertex or the dimension's own vertices.
                Line extensionLine1 = new Line((Point3D)points[0].Item1.Clone(), (Point3D)angularDim.Vertices[3].Clone());
                Line extensionLine2 = new Line((Point3D)points[0].Item1.Clone(), (Point3D)angularDim.Vertices[1].Clone());
                extensionLine1.Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));
                extensionLine2.Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));

                if (analyzedSolids.Count > 0)
                {
                    // Six probe points sit one unit from the insertion point along each positive
                    // and negative axis.
                    List<Point3D> points1 = new List<Point3D>{new Point3D(insertionPoint.X-1,insertionPoint.Y,insertionPoint.Z),
                    new Point3D(insertionPoint.X+1,insertionPoint.Y,insertionPoint.Z),
                    new Point3D(insertionPoint.X,insertionPoint.Y-1,insertionPoint.Z),
                    new Point3D(insertionPoint.X,insertionPoint.Y+1,insertionPoint.Z),
                    new Point3D(insertionPoint.X,insertionPoint.Y,insertionPoint.Z-1),
                    new Point3D(insertionPoint.X,insertionPoint.Y,insertionPoint.Z+1)};

                    foreach (Entity item in analyzedSolids)
                    {
                        foreach (Point3D point in points1)
                        {
                            if (point.IsInside(item.BoxMin, item.BoxMax))
                            {
                                // val points from the probe back to the insertion point, so a
                                // probe at X+1 inside a solid's box gives (-1,0,0) and shifts
                                // everything 0.001 along negative X.
                                Vector3D val = new Vector3D(point, insertionPoint);

                                angularDim.Translate(val / 1000);
                                insertionPoint += val / 1000;
                                extensionLine1.Translate(val / 1000);
                                extensionLine2.Translate(val / 1000);
                                // Only the first probe that falls inside a given solid's box
                                // counts, but shifts from several solids add up; the probes
                                // themselves are not moved.
                                break;
                            }
                        }
                    }
                }

                // The label text is built from the dimension's Distance value after any shifting.
                string text = GetAngularDimensioningLabel(angularDim.Distance);
                List<Entity> items = new List<Entity> { angularDim, extensionLine1, extensionLine2 };
                // The label is anchored at the dimension's fifth vertex in 9 pt sans-serif with no
                // offset, and is handed over with the dimension and both extension lines.
                LeaderAndText myLeaderAndText = new LeaderAndText(angularDim.Vertices[4], text, new Font(FontFamily.GenericSansSerif, 9), DimColor, new Vector2D(0, 0)); AnalyzeRadialDimensioning("llkhgsdfjkg", items, myLeaderAndText);
            }
            catch (Exception ex)
            {
                // Any failure while building the entities is recorded as CanNotCreateEntity with
                // the original exception inside, and nothing is drawn.
                exception = new GraphicException(Jalvavel.Graphics.EntityErrorType.CanNotCreateEntity, ex, "");
                return;
            }
        }

        /// <summary>
        /// Used for collinear arms: shows only a text label of the given angle at the vertex, with
        /// no arc or extension lines.
        /// </summary>
        private void DisplayAngularDimensioning(Point3D point, int angle)
        {
            Color DimColor = Color.Gray;
            if (ActiveViewport != null)
            {
                if (ActiveViewport.Background.IsDark)
                {
                    DimColor = Color.White;
                }
                else
                {
                    DimColor = Color.Black;
                }
            }
            else
            {
                DimColor = Color.White;
            }

            try
            {
                string text = GetAngularDimensioningLabel(angle);
                // A single point entity at the vertex stands in for the geometry that the label is
                // attached to.
                devDept.Eyeshot.Entities.Point pt = new devDept.Eyeshot.Entities.Point(point);
                LeaderAndText myLeaderAndText = new LeaderAndText(point, text, new Font(FontFamily.GenericSansSerif, 9), DimColor, new Vector2D(0, 0)); AnalyzeRadialDimensioning("dlgsdfkgjlsdjklfg", new List<Entity> { pt }, myLeaderAndText);
            }
            catch (Exception ex)
            {
                exception = new GraphicException(Jalvavel.Graphics.EntityErrorType.CanNotCreateEntity, ex, "");
                return;
            }
        }
    }
}
