/*
 * Draws on-screen preview lines while dimensions and measurements are being picked, and removes
 * placed dimensions either under a click or all at once. The two overlay methods read the picked
 * points in _selectedSnapPoints, project the cursor onto a plane, and draw screen-space lines at
 * width 2, setting width 1 again at the end or on error. Each placed dimension is tracked by one
 * Guid that keys both _dimensioningLabels and DimensioningBlocksReferences and also serves as its
 * block name. Removing one entry therefore takes out the label, the block reference and the block
 * definition together. All four methods return at once when DimensioningActivated is false. The
 * drawing and clearing methods store a caught error in the exception field and do not rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using ValvoNia.Cad.Graphics;
using ElnoRa.Graphics.Engines;
using Point = System.Drawing.Point;
using Label = devDept.Eyeshot.Control.Labels.Label;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        #region draw overlay
        /// <summary>
        /// Draws the preview for the current pick count. One pick gives a line from it to the
        /// cursor on the Z=0 plane. Two picks give the segment between them plus a line from the
        /// first pick to the cursor. Three picks give a previewed angular dimension whose vertex is
        /// the first pick. An empty list, or a count above three, draws nothing.
        /// </summary>
        private void DrawOverlayLiveDimensioning()
        {
            if (DimensioningActivated == false) return;
            try
            {
                Point mousePosition;
                Point3D pNewPt;
                Point2D pnLastPt, pnNewPt;
                // Colour and width are set once and apply to every line drawn in this call.
                RenderContext.SetColorWireframe(GetOverlayLineColor(), false);
                RenderContext.SetLineSize(2, true, false);
                if (_selectedSnapPoints != null && _selectedSnapPoints.Count > 0)
                {
                    if (_selectedSnapPoints != null && _selectedSnapPoints.Count == 1)
                    {
                        Point2D pnBasePt = WorldToScreen(_selectedSnapPoints[0].Item1);
                        if (pnBasePt != null)
                        {
                            // This plane passes through the origin and is spanned by the X and Y
                            // axes, so it is world Z=0. The cursor end therefore lies on Z=0
                            // whatever the height of the picked point.
                            Plane plane = new Plane(new Point3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0));
                            mousePosition = this.PointToClient(Cursor.Position);
                            // ScreenToPlane writes the point where the cursor meets the plane into
                            // pNewPt; its return value is not checked before that point is used.
                            ScreenToPlane(mousePosition, plane, out pNewPt);
                            pnNewPt = WorldToScreen(pNewPt);
                            RenderContext.DrawLine(pnNewPt, new Point2D(pnBasePt.X, pnBasePt.Y));
                        }
                    }
                    else if (_selectedSnapPoints != null && _selectedSnapPoints.Count == 2)
                    {
                        Point2D pnFirstPt = WorldToScreen(_selectedSnapPoints[0].Item1);
                        Point2D pnSecondPt = WorldToScreen(_selectedSnapPoints[1].Item1);
                        if (pnFirstPt != null && pnSecondPt != null)
                        {
                            // The plane is built from the two picked points and switchPlane; if no plane
                            // comes back, nothing is drawn for this frame.
                            Plane plane = EyeshotHelper.GetPlaneFromTwoPoints(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1, switchPlane);
                            if (plane != null)
                            {
                                Point mousePoint;
                                Point3D ptNew;
                                mousePoint = this.PointToClient(Cursor.Position);
                                ScreenToPlane(mousePoint, plane, out ptNew);
                                RenderContext.DrawLine(pnFirstPt, pnSecondPt);
                                RenderContext.DrawLine(pnFirstPt, WorldToScreen(ptNew));
                            }
                        }
                    }
                    else if (_selectedSnapPoints != null && _selectedSnapPoints.Count == 3)
                    {
                        // In this branch, pnLastPt and pnNewPt only serve the null check for the
                        // first two picks.
                        pnLastPt = WorldToScreen(_selectedSnapPoints[0].Item1);
                        pnNewPt = WorldToScreen(_selectedSnapPoints[1].Item1);
                        Point2D pnThirdPt = WorldToScreen(_selectedSnapPoints[2].Item1);
                        if (pnLastPt != null && pnNewPt != null && pnThirdPt != null)
                        {
                            Line linFirst, linSecond;
                            double angleRad;
                            AngularDim angularDim;
                            Vector3D vecAngleAxis;
                            Point3D ptNewAngleFirst;
                            Point3D ptNewAnglePt;
                            Vector3D vecFirst;
                            vecAngleAxis = null;
                            // Both lines start at the first pick, which makes it the vertex of the
                            // angle. linFirst runs to the second pick and linSecond to the third.
                            linFirst = new Line(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1);
                            linSecond = new Line(_selectedSnapPoints[0].Item1, _selectedSnapPoints[2].Item1);
                            Plane plane = new Plane(_selectedSnapPoints[0].Item1, _selectedSnapPoints[1].Item1, _selectedSnapPoints[2].Item1);
                            // The angle returned here is treated as degrees. The next line
                            // converts it to radians with its sign flipped, so 90 becomes -π/2,
                            // about -1.5708.
                            devDept.Geometry.Utility.GetRotationAxisAndAngle(linFirst.Direction, linSecond.Direction, out vecAngleAxis, out angleRad);
                            angleRad = -1 * angleRad * Math.PI / 180;
                            Line linSelect = (Line)linFirst.Clone();
                            // A copy of linFirst is rotated by half of that angle about the
                            // returned axis, and linFirst itself is left as it is. The unit
                            // direction of the copy, added to the vertex, gives the point passed
                            // to AngularDim.
                            linSelect.Rotate(angleRad / 2, vecAngleAxis);
                            vecFirst = (Vector3D)linSelect.Direction.Clone();
                            vecFirst.Normalize();
                            // The result is one unit from the vertex along the rotated direction.
                            // For example, a vertex at (2,0,0) with direction (0,1,0) gives
                            // (2,1,0).
                            ptNewAngleFirst = new Point3D(_selectedSnapPoints[0].Item1.X, _selectedSnapPoints[0].Item1.Y, _selectedSnapPoints[0].Item1.Z) + vecFirst;
                            mousePosition = this.PointToClient(Cursor.Position);
                            // The cursor is projected onto the plane through the three picks, so
                            // the previewed dimension follows the mouse in that plane.
                            ScreenToPlane(mousePosition, plane, out ptNewAnglePt);
                            // This AngularDim is built for the preview only and is not added to
                            // Entities. Regen has to run first, with the viewport tolerance, so
                            // that Vertices and UnderlyingArc are filled before they are read.
                            angularDim = new AngularDim(plane, linFirst, linSecond, ptNewAngleFirst, ptNewAnglePt, 0);
                            angularDim.Regen(new RegenParams(manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, this));
                            // Vertices 0 to 3 are read by index, so the regenerated dimension must
                            // have at least four of them.
                            RenderContext.DrawLine(WorldToScreen(angularDim.Vertices[0]), WorldToScreen(angularDim.Vertices[1]));
                            RenderContext.DrawLine(WorldToScreen(angularDim.Vertices[2]), WorldToScreen(angularDim.Vertices[3]));
                            // The arc is sampled with a length per segment based on the shorter
                            // leg, divided by MOUSE_PRECISION3D. With legs of 10 and 4, each
                            // segment is 4 / MOUSE_PRECISION3D long.
                            if (linFirst.Length() >= linSecond.Length())
                            {
                                Point3D[] ptNewLineParallel = ((Circle)angularDim.UnderlyingArc).GetPointsByLengthPerSegment(linSecond.Length() / MOUSE_PRECISION3D);
                                int inSegmentsReal = 0;
                                // Consecutive sample points are joined into a polyline. With fewer
                                // than two points, the loop draws nothing.
                                while (inSegmentsReal < ptNewLineParallel.Length - 1)
                                {
                                    RenderContext.DrawLine(WorldToScreen(ptNewLineParallel[inSegmentsReal]), WorldToScreen(ptNewLineParallel[inSegmentsReal + 1]));
                                    inSegmentsReal++;
                                }
                            }
                            else
                            {
                                Point3D[] ptNewLineToReal = ((Circle)angularDim.UnderlyingArc).GetPointsByLengthPerSegment(linFirst.Length() / MOUSE_PRECISION3D);
                                int inSegments = 0;
                                while (inSegments < ptNewLineToReal.Length - 1)
                                {
                                    RenderContext.DrawLine(WorldToScreen(ptNewLineToReal[inSegments]), WorldToScreen(ptNewLineToReal[inSegments + 1]));
                                    inSegments++;
                                }
                            }
                        }
                    }
                }
                // Resets the width set to 2 above. If an exception is thrown, the catch resets it
                // instead.
                RenderContext.SetLineSize(1, true, false);
            }
            catch (Exception except)
            {
                // Setting width 1 here keeps later drawing from staying at width 2. The error is
                // wrapped as a draw error with an empty message and kept, so the frame simply
                // ends.
                RenderContext.SetLineSize(1, true, false);
                exception = new Jalvavel.Graphics.GraphicException(Jalvavel.Graphics.EntityErrorType.Draw, except, "");
            }
        }

        /// <summary>
        /// Works like the one- and two-pick cases of the dimensioning overlay, but with two picks
        /// everything stays on the Z=0 plane. It draws the segment between the picks and a line
        /// from the pick at index 1 to the cursor. Counts above two draw nothing.
        /// </summary>
        private void DrawOverlayLiveMeasurement()
        {
            if (DimensioningActivated == false)
                return;
            try
            {
                Point mousePosition;
                RenderContext.SetColorWireframe(GetOverlayLineColor(), false);
                RenderContext.SetLineSize(2, true, false);
                if (_selectedSnapPoints != null && _selectedSnapPoints.Count > 0)
                {
                    if (_selectedSnapPoints.Count == 1)
                    {
                        Point2D pnBasePt = WorldToScreen(_selectedSnapPoints[0].Item1);
                        if (pnBasePt != null)
                        {
                            Plane plane = new Plane(new Point3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0));
                            Point3D ptNew;
                            Point2D pnNewPt;
                            mousePosition = this.PointToClient(Cursor.Position);
                            ScreenToPlane(mousePosition, plane, out ptNew);
                            pnNewPt = WorldToScreen(ptNew);
                            RenderContext.DrawLine(pnNewPt, new Point2D(pnBasePt.X, pnBasePt.Y));
                        }
                    }
                    else if (_selectedSnapPoints.Count == 2)
                    {
                        Point2D pnBasePt = WorldToScreen(_selectedSnapPoints[0].Item1);
                        // pnFirstPt holds the pick at index 1.
                        Point2D pnFirstPt = WorldToScreen(_selectedSnapPoints[1].Item1);
                        // Both the base point and pnFirstPt are checked for null.
                        if (pnBasePt != null && pnFirstPt != null)
                        {
                            Plane plane = new Plane(new Point3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0));
                            Point3D ptNewLine;
                            Point2D pnNewPt;
                            RenderContext.DrawLine(new Point2D(pnFirstPt.X, pnFirstPt.Y), new Point2D(pnBasePt.X, pnBasePt.Y));
                            Point topLeft = this.PointToClient(Cursor.Position);
                            ScreenToPlane(topLeft, plane, out ptNewLine);
                            pnNewPt = WorldToScreen(ptNewLine);
                            // The preview line starts at the most recent pick, so the chain of
                            // lines continues from it.
                            RenderContext.DrawLine(pnNewPt, new Point2D(pnFirstPt.X, pnFirstPt.Y));
                        }
                    }
                }
                RenderContext.SetLineSize(1, true, false);
            }
            catch (Exception except)
            {
                RenderContext.SetLineSize(1, true, false);
                exception = new Jalvavel.Graphics.GraphicException(Jalvavel.Graphics.EntityErrorType.Draw, except, "");
            }
        }
        #endregion

        /// <summary>
        /// Removes the tracked dimension under the cursor. Labels are tested only when no entity is
        /// hit. A LeaderAndText whose LabelData parses as a tracked Guid is removed, along with the
        /// block reference and block stored under the same key. When entities are hit, only block
        /// references whose BlockName parses as a tracked Guid are removed, each with its label.
        /// </summary>
        private void MouseClickForDisplacement(Point mousePoint)
        {
            if (this.DimensioningActivated == false)
                return;
            int[] ids = this.GetAllEntitiesUnderMouseCursor(mousePoint, true);
            if (ids.Length == 0) //labels
            {
                int[] array = this.GetAllLabelsUnderMouseCursor(mousePoint, true);
                if (array.Length != 0)
                {
                    foreach (int id in array)
                    {
                        // If ActiveViewport or Labels is null, the lifted comparison with a null
                        // int? is false, so the id is skipped.
                        if (id >= 0 && id < this.ActiveViewport?.Labels?.Count)
                        {
                            Label lblTarget = this.ActiveViewport.Labels[id];
                            if (lblTarget is LeaderAndText)
                            {
                                LeaderAndText cast = (LeaderAndText)lblTarget;
                                Guid guid;
                                // LabelData is compared through its ToString text. Anything that
                                // does not parse as a Guid is ignored, so labels that are not
                                // dimensions are never removed.
                                if (cast.LabelData != null && string.IsNullOrEmpty(cast.LabelData.ToString()) == false && Guid.TryParse(cast.LabelData.ToString(), out guid))
                                {
                                    if (_dimensioningLabels.ContainsKey(guid))
                                    {
                                        if (_dimensioningLabels.ContainsKey(guid))
                                        {
                                            LeaderAndText lblTextToDelete = _dimensioningLabels[guid];
                                            _dimensioningLabels.Remove(guid);
                                            this.ActiveViewport.Labels.Remove(lblTextToDelete);
                                        }
                                        if (DimensioningBlocksReferences.ContainsKey(guid))
                                        {
                                            // The reference is removed from Entities before its
                                            // block definition is removed by name. The Guid key is
                                            // removed from the dictionary last.
                                            BlockReference BlockRefSave = DimensioningBlocksReferences[guid];
                                            Entities.Remove(BlockRefSave);
                                            Blocks.Remove(BlockRefSave.BlockName);
                                            DimensioningBlocksReferences.Remove(guid);
                                        }
                                        // The viewport is refreshed after each removal, so hitting
                                        // several tracked labels refreshes it several times.
                                        this.RefreshViewport(false);
                                    }
                                }
                            }
                        }
                    }
                }
                return;
            }
            foreach (int id in ids.OrderByDescending(i => i))
            {
                if (id >= 0 && id < Entities.Count)
                {
                    Entity ent = Entities[id];
                    if (ent is BlockReference)
                    {
                        BlockReference cast = (BlockReference)ent;
                        Guid guid;
                        // BlockName must parse as a Guid, because block names and dictionary keys
                        // share one Guid.
                        if (string.IsNullOrEmpty(cast.BlockName) == false && Guid.TryParse(cast.BlockName, out guid))
                        {
                            if (string.IsNullOrEmpty(cast.BlockName) == false)
                            {
                                if (DimensioningBlocksReferences.ContainsKey(guid))
                                {
                                    // RemoveAt shifts later indices down; ids are visited from
                                    // highest to lowest so the remaining ones stay valid.
                                    Entities.RemoveAt(id);
                                    Blocks.Remove(cast.BlockName);
                                    DimensioningBlocksReferences.Remove(guid);
                                    if (_dimensioningLabels.ContainsKey(guid))
                                    {
                                        LeaderAndText lbl = _dimensioningLabels[guid];
                                        _dimensioningLabels.Remove(guid);
                                        // The label for the same Guid goes too, so a dimension
                                        // never keeps its text after its geometry is removed.
                                        this.ActiveViewport.Labels.Remove(lbl);
                                    }
                                    RefreshViewport(false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears all dimensioning output. It empties three layers by name, removes the tracked
        /// labels from the active viewport, removes the block definitions named by tracked Guids,
        /// refreshes, and sets DimensioningAction back to None.
        /// </summary>
        public void ClearDimensionings()
        {
            if (DimensioningActivated == false)
                return;
            try
            {
                // Each layer is addressed by the name of its LayerCustom enum value.
                Layers.Empty(ValvoNia.Cad.Entity.Custom.LayerCustom.Dimensioning.ToString());
                Layers.Empty(ValvoNia.Cad.Entity.Custom.LayerCustom.Hatching.ToString());
                Layers.Empty(ValvoNia.Cad.Entity.Custom.LayerCustom.Default.ToString());
                // The second if is the body of the first, so a null dictionary skips the label
                // removal.
                if (_dimensioningLabels != null)
                if (_dimensioningLabels.Count > 0)
                {
                    if (this.ActiveViewport != null)
                    {
                        // Removes arm.Count labels starting at index _dimensioningStep. This assumes the
                        // dimension labels sit together from _dimensioningStep onward. If there is no active
                        // viewport, arm is left unchanged.
                        this.ActiveViewport.Labels.RemoveRange(_dimensioningStep, _dimensioningLabels.Count);
                        _dimensioningLabels.Clear();
                    }
                }
                if (DimensioningBlocksReferences != null)
                if (DimensioningBlocksReferences.Count > 0)
                {
                    // Only Blocks changes inside the loop. The dictionary is cleared after it,
                    // because clearing it while its keys are being enumerated would throw.
                    foreach (Guid guid in DimensioningBlocksReferences.Keys)
                        Blocks.Remove(guid.ToString());
                    DimensioningBlocksReferences.Clear();
                }

                RefreshViewport(false);

                // This line runs only if every step above succeeded. After an exception,
                // DimensioningAction keeps its current value.
                this.DimensioningAction = DimensioningAction.None;
            }
            catch (Exception except)
            {
                exception = new Jalvavel.Graphics.GraphicException(Jalvavel.Graphics.EntityErrorType.Draw, except, "");
            }
        }
    }
}
