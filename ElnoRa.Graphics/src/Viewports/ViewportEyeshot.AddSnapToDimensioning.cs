/*
 * Routes mouse clicks made while dimensioning is active to the handler for the current
 * dimensioning action, and builds linear dimensions from a three-click sequence. The linear
 * handler collects snap points in _selectedSnapPoints: the first click stores a snap, the second
 * click stores a different snap, and the third click is projected onto a plane through those two
 * points. That third click adds a free point, builds the LinearDim and its text label, and passes
 * them to AnalyzeRadialDimensioning before calling Computer4Dimensioning. Snap markers are
 * LeaderAndText labels tagged with the "Entity.Circle" setting value, which is how
 * RemoveSnapCircle later finds and removes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Engines;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using Environment = ValvoNia.Cad.Configurations.Environment;
using Settings = ValvoNia.Cad.Configurations.Settings;
using Jalvavel.Graphics;
using ValvoNia.UI;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport, IGraphicEngine, IDisposable, IGraphicEvents, IGraphicEyeshotModeler, IGraphicModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
    {
        #region Methods

        #region Mouse

        // Dispatches a click to the active dimensioning action
        private void AddSnapToDimensioning(System.Drawing.Point pt)
        {
            // Check if there is an action
            if (DimensioningActivated && ActionMode == DefaultActionMode)
            {
                // A failure in any handler is not rethrown; it is wrapped and stored in the
                // exception field, and the click is dropped.
                try
                {
                    // The action with the snap
                    switch (DimensioningAction)
                    {
                        // Delete reuses the displacement click handler instead of a snap-based
                        // handler.
                        case DimensioningAction.Delete:
                            MouseClickForDisplacement(pt);
                            break;
                        case DimensioningAction.Linear:
                            AddSnapLinearDimensioning(pt);
                            break;
                        case DimensioningAction.Angular:
                            AddSnapAngularDimensioning(pt);
                            break;
                        // Radial clicks are handled by a point-adding routine rather than a snap
                        // routine like the linear and angular cases.
                        case DimensioningAction.Radial:
                            ProceedAddCurrentRadialDimensioningPoint(pt);
                            break;
                    }
                }
                catch (Exception e)
                {
                    // The empty message string leaves the error type and the inner exception to
                    // describe the failure.
                    exception = new GraphicException(EntityErrorType.DimensioningCreation, e, "");
                }
            }
        }

        // The purpose of this method is to show the location of the snap
        private void DisplaySnapCircle(Point3D snapLocation)
        {
            // Get the color of the annotation
            Color col = Color.Gray;
            // The Gray initial value is replaced on both branches: black on a light background,
            // and white on a dark background or when there is no active viewport.
            if (ActiveViewport != null && ActiveViewport.Background.IsDark == false)
                col = Color.Black;
            else
                col = Color.White;
            // Build the label
            string labelContent = GetLinearDimensioningLabel(snapLocation);
            LeaderAndText label = null;
            // The marker label uses the same measurement-label text as a dimension, size 9 in the
            // configured font, and a zero offset vector.
            label = new LeaderAndText(snapLocation, labelContent, new Font(Environment.Current.FontName, 9f), col, new Vector2D());
            // This tag is the only thing RemoveSnapCircle and the entity cleanup in
            // CreateLinearDimensioning match on, so both must read the same setting key.
            label.LabelData = Settings.Current.GetValue("Entity.Circle");
            ActiveViewport.Labels.Add(label);
            ActiveViewport.ShowLabels = true;
        }

        // The purpose of this method is to remove the label
        private void RemoveSnapCircle()
        {
            // The loop runs from the last index down, so removing label i does not shift the
            // labels not yet visited; any exception during removal or refresh is discarded.
            try
            {
                // Remove the previous circle
                for (int i = ActiveViewport.Labels.Count - 1; i >= 0; i--)
                {
                    // Try to cast the label
                    LeaderAndText label = ActiveViewport.Labels[i] as LeaderAndText;
                    // Labels that are not LeaderAndText, or that have no LabelData, are left in
                    // place.
                    if (label != null)
                    {
                        if (label.LabelData != null)
                        {
                            // Check if it is an circle
                            if (label.LabelData.Equals(Settings.Current.GetValue("Entity.Circle")))
                            {
                                // Remove it
                                ActiveViewport.Labels.Remove(ActiveViewport.Labels[i]);
                            }
                        }
                    }
                }
                // Redraws the viewport so the removed markers disappear at once.
                Refresh();
            }
            catch
            {
            }
        }

        // Defines the way to add a linear dimensioning
        private void AddSnapLinearDimensioning(System.Drawing.Point pt)
        {
            // Check if there is an action
            if (DimensioningActivated)
            {
                // Store if the point is on the toolbar
                bool isOnAGrid = false;
                // Check if there is a viewport
                if (ActiveViewport != null)
                {
                    // Get the buttons of the toolbar
                    for (int i = 0; i < ActiveViewport.ToolBar.Buttons.Count; i++)
                    {
                        // The flag records whether the click falls inside any toolbar button; such
                        // clicks must not be taken as dimension points.
                        if (ActiveViewport.ToolBar.Buttons[i].Contains(pt))
                            isOnAGrid = true;
                    }
                }
                // A click on a toolbar button leaves the snap list and all events untouched.
                if (isOnAGrid == false)
                {
                    // The number of snaps already stored selects the step: 0 takes the first
                    // point, 1 the second, and 2 the dimension-line position. With 3 or more
                    // stored snaps, the default branch does nothing.
                    switch (_selectedSnapPoints.Count)
                    {
                        // There is no snap
                        case 0:
                            // Add snap
                            if (CurrentSnapPointLocation != null)
                            {
                                // Without a current snap location, the first click is ignored and
                                // the count stays at 0.
                                _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(CurrentSnapPointLocation, CurrentSnapPointType));
                                // Subscribers get only the first point at this stage, converted
                                // from Eyeshot coordinates by EyeshotHelper.
                                if (linearDimensioningClicked != null)
                                    linearDimensioningClicked(this, new LinearDimensioningEventArgs()
                                    {
                                        FirstPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(EyeshotHelper.FromPoint3D(_selectedSnapPoints[0].Item1), _selectedSnapPoints[0].Item2)
                                    });
                                // Draw the label at the snap point if needed
                                if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                                    DisplaySnapCircle(CurrentSnapPointLocation);
                            }
                            // The marker is drawn only when the DisplayLocationSnap option is set.
                            break;
                        // There is 1 snap
                        case 1:
                            // Add snap if it is not the first
                            if (CurrentSnapPointLocation != null && CurrentSnapPointLocation != _selectedSnapPoints[0].Item1)
                            {
                                // A second click on the same location as the first, or with no
                                // snap, adds nothing, so the user must pick a distinct point.
                                _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(CurrentSnapPointLocation, CurrentSnapPointType));
                                // This event carries both points and the measured label text, so
                                // subscribers can preview the distance before the third click.
                                if (linearDimensioningClicked != null)
                                    linearDimensioningClicked(this, new LinearDimensioningEventArgs()
                                    {
                                        FirstPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(EyeshotHelper.FromPoint3D(_selectedSnapPoints[0].Item1), _selectedSnapPoints[0].Item2),
                                        SecondPoint = new Tuple<ValvoNia.Cad.Geometry.Geometry3D.Point3D, SnapPointType>(EyeshotHelper.FromPoint3D(_selectedSnapPoints[1].Item1), _selectedSnapPoints[1].Item2),
                                        Label = GetLinearDimensioningLabel(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1)
                                    });
                                // Draw the label at the snap point if needed
                                if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                                    DisplaySnapCircle(CurrentSnapPointLocation);
                            }
                            break;
                        // There are 2 snaps
                        case 2:
                            // Check if snap are different
                            if ((object)_selectedSnapPoints[0] != (object)_selectedSnapPoints[1])
                            {
                                // Get the plane between the 2 points
                                Plane plane = EyeshotHelper.GetPlaneFromTwoPoints(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1, switchPlane);
                                // When no plane can be built from the two snaps, the third click
                                // is ignored and the two snaps stay stored.
                                if (plane != null)
                                {
                                    // Project the clicked point onto the plane
                                    Point3D newPoint = null;
                                    // The clicked screen point is mapped onto the plane; newPoint
                                    // stays null when that fails, which the next check guards.
                                    ScreenToPlane(pt, plane, out newPoint);
                                    if (newPoint != null)
                                    {
                                        // The position must differ from both snaps, or the click
                                        // is ignored.
                                        if (newPoint != _selectedSnapPoints[0].Item1 && newPoint != _selectedSnapPoints[1].Item1)
                                        {
                                            // Adding a free snap
                                            _selectedSnapPoints.Add(new Tuple<Point3D, SnapPointType>(newPoint, SnapPointType.Free));
                                            // Add the dimensioning
                                            CreateLinearDimensioning();
                                            // Raise the event
                                            if (linearDimensioningClicked != null)
                                                linearDimensioningClicked(this, new LinearDimensioningEventArgs());
                                            // Reset the snaps
                                            Computer4Dimensioning();
                                            // Remove the snap circles
                                            if (manager.Options.DimensioningOptions.DisplayLocationSnap)
                                                RemoveSnapCircle();
                                        }
                                    }
                                }
                            }
                            // After this branch completes, the dimension and its label have been
                            // added and the markers cleared.
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the stored snaps as they stand after the third click.
        /// </summary>
        private void CreateLinearDimensioning()
        {
            CreateLinearDimensioning(_selectedSnapPoints);
        }

        /// <summary>
        /// Builds the dimension from the first two stored snap points and the current cursor
        /// position, then tags it and hands it on. Afterwards, every entity whose EntityData equals
        /// the "Entity.Circle" value is removed, even when no dimension was built. The list is
        /// copied before removal so the collection is not changed while being enumerated.
        /// </summary>
        protected void CreateLinearDimensioning(List<Tuple<Point3D, SnapPointType>> snapPoints)
        {
            // Get the color of the dimensioning
            System.Drawing.Point pt = new System.Drawing.Point();
            Point3D pos = null;
            string content = null;
            Point3D labelPos = null;
            Color col = Color.Gray;
            // Same colour rule as the snap marker: black on a light background, white otherwise.
            if (ActiveViewport != null && ActiveViewport.Background.IsDark == false)
                col = Color.Black;
            else
                col = Color.White;
            if (DimensioningActivated)
            {
                // Get the plane between the 2 points
                Plane plane = EyeshotHelper.GetPlaneFromTwoPoints(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1, switchPlane);
                // With no plane, only the marker-entity cleanup at the end runs.
                if (plane != null)
                {
                    // Moving the origin to the first snap anchors the dimension plane at the first
                    // measured point.
                    plane.Origin = _selectedSnapPoints[0].Item1;
                    // Project the mouse location onto the plane
                    pt = PointToClient(Cursor.Position);
                    // The position comes from the live cursor location read again here, not from
                    // the clicked point passed to the caller.
                    ScreenToPlane(pt, plane, out pos);
                    if (pos != null)
                    {
                        // Display the dimension
                        LinearDim dimGeometry = new LinearDim(plane, _selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1, pos, 0);
                        // Regen fills the Vertices array that the following lines index into, so
                        // it must run before them. A text height of 0 is passed because the
                        // visible text comes from the separate LeaderAndText label.
                        dimGeometry.Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));
                        // Set the style
                        dimGeometry.ArrowheadSize = 0.1 * dimGeometry.Distance;
                        // The arrowhead is 10% of the measured distance, for example 5 units for a
                        // 50-unit dimension.
                        content = GetLinearDimensioningLabel(dimGeometry.Vertices[1], dimGeometry.Vertices[5]);
                        // If point is not perpendicular place the arrows outside
                        if (Math.Abs(dimGeometry.Vertices[1].DistanceTo(dimGeometry.Vertices[2]) - dimGeometry.Vertices[3].DistanceTo(dimGeometry.Vertices[5])) > manager.Options.ViewportOptions.OptionsEyeshot.Tolerance)
                        {
                            // The lengths from vertex 1 to 2 and from 3 to 5 differ by more than
                            // the tolerance. For example, 2.0 and 2.5 with tolerance 0.01 differ
                            // by 0.5, so the arrows go outside and the label sits at vertex 8.
                            dimGeometry.ArrowsLocation = elementPositionType.Outside;
                            labelPos = dimGeometry.Vertices[8];
                        }
                        else
                        {
                            // Position the label in the middle of the dimension
                            labelPos = (dimGeometry.Vertices[1] + dimGeometry.Vertices[5]) / 2;
                            // Equal lengths keep the arrows inside, with the label at the midpoint
                            // of vertices 1 and 5; for (0,0,0) and (10,0,0) that is (5,0,0).
                            dimGeometry.ArrowsLocation = elementPositionType.Inside;
                        }
                        // Move the label position if solids exist
                        if (analyzedSolids.Count > 0)
                        {
                            // Six probe points lie one unit from the label along each axis. They
                            // are built once and are not moved when the label shifts.
                            List<Point3D> points = new List<Point3D>() {
                        new Point3D(labelPos.X - 1, labelPos.Y, labelPos.Z), new Point3D(labelPos.X + 1, labelPos.Y, labelPos.Z),
                        new Point3D(labelPos.X, labelPos.Y - 1, labelPos.Z), new Point3D(labelPos.X, labelPos.Y + 1, labelPos.Z),
                        new Point3D(labelPos.X, labelPos.Y, labelPos.Z - 1), new Point3D(labelPos.X, labelPos.Y, labelPos.Z + 1)
                    };
                            // Each analysed solid can shift the label at most once, because the
                            // break stops after its first probe found inside the bounding box.
                            foreach (Entity entity in analyzedSolids)
                            {
                                foreach (Point3D point in points)
                                {
                                    // The test uses the entity's axis-aligned bounding box, not
                                    // its actual surface.
                                    if (point.IsInside(entity.BoxMin, entity.BoxMax))
                                    {
                                        // The shift points from the probe back to the label,
                                        // scaled by 1/1000. A label at (5,0,0) whose probe (4,0,0)
                                        // is inside a box moves by (0.001,0,0) to (5.001,0,0),
                                        // away from that side.
                                        Vector3D toLabel = new Vector3D(point, labelPos) / 1000;
                                        // The dimension geometry moves by the same vector, so it
                                        // stays aligned with its label.
                                        dimGeometry.Translate(toLabel);
                                        labelPos += toLabel;
                                        break;
                                    }
                                }
                            }
                        }
                        // The label is placed at the final, possibly shifted position in the
                        // background-dependent colour, using the 9-point configured font.
                        LeaderAndText contentLabel = new LeaderAndText(labelPos.X, labelPos.Y, labelPos.Z, content, new Font(Environment.Current.FontName, 9f), col, new Vector2D());

                        // Add dimension
                        AnalyzeRadialDimensioning(Settings.Current.GetValue("Entity.Manual.LinearDimension"),
                            new List<Entity>() { dimGeometry },
                            contentLabel
                            );

                    }
                }
            }
            // Remove the circles
            foreach (Entity r in Entities.Where(e => e.EntityData != null).ToList().Where(e => e.EntityData.Equals(Settings.Current.GetValue("Entity.Circle"))).ToList())
                Entities.Remove(r);
        }

        #endregion

        #endregion
    }
}
