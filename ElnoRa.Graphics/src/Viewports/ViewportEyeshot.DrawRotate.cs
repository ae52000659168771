/*
 * Draws the drafting overlays of the Eyeshot viewport: rotation previews, a cursor coordinate
 * readout, ruler labels for solids and the perpendicular snap guide, and also rotates the
 * highlighted entities for real. DrawHightlight is the entry point: when drafting is active and a
 * draft mode is set, it picks the preview routine for that mode. The routines share viewport
 * state: the highlighted entities, the clicked points in _GraphicalPoint, the snapped cursor in
 * assistedMouseLocation, the drafting plane and the angle typed into _DraftInputManager.
 * Coordinates are shown with three decimals, or in feet-inches when the unit parameter selects
 * that.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Drafter.DrafterInput;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry;
using devDept.Graphics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core = ValvoNia;
using Math = System.Math;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        #region Method

        /// <summary>
        /// Previews a rotation by drawing rotated clones, so the highlighted entities themselves
        /// are not changed. The pivot is the first clicked point. The angle is the XY direction
        /// from the pivot to a second point, for example pivot (0,0) and second point (0,5) give
        /// pi/2. A typed angle replaces it only when it is positive. With zero clicked points, or
        /// more than two, nothing is drawn.
        /// </summary>
        private void DrawRotate()
        {
            if (_BindingEntitiesHightlight.Count > 0)
            {
                Point3D prev = null;
                if (_GraphicalPoint.Count is 1 or 2)
                {
                    // With one clicked point the second point is the snapped cursor. With two, the
                    // last clicked point replaces it.
                    prev = assistedMouseLocation?.Clone() as Point3D;
                    if (_GraphicalPoint.Count is 2)
                    {
                        prev = _GraphicalPoint.Last();
                    }
                    // Only reached as null with one clicked point and no snapped cursor, so there
                    // is nothing to aim at.
                    if (prev == null) return;

                    var d = new Vector3D(_GraphicalPoint[0].X - prev.X, _GraphicalPoint[0].Y - prev.Y, _GraphicalPoint[0].Z - prev.Z);
                    // d is pivot minus second point, so reversing it gives the vector from the
                    // pivot toward the second point that AngleInXY measures.
                    d.Reverse();
                    double angle = d.AngleInXY;
                    if (_DraftInputManager != null && _DraftInputManager.AngleValue > 0)
                    {
                        angle = ValvoNia.Cad.Geometry.Utility.DegreesToRadians(_DraftInputManager.AngleValue);
                    }

                    foreach (var item in _BindingEntitiesHightlight)
                    {
                        var rotated = item.Clone() as Entity;
                        // Rotates about the drafting plane's normal through the pivot, which keeps
                        // the rotation within the sketch plane.
                        rotated.Rotate(angle, draftingPlane.AxisZ, _GraphicalPoint[0]);
                        DrawEntity(rotated as ICurve);
                    }
                }
            }
        }

        /// <summary>
        /// Rotates the highlighted entities in place about the first clicked point and records each
        /// as DraftView.Updated in _drafts before regenerating the scene. A typed angle of either
        /// sign wins. Otherwise two clicked points give the angle as in DrawRotate, and a single
        /// point gives zero.
        /// </summary>
        private void DrawMove()
        {
            if (_BindingEntitiesHightlight.Count > 0)
            {
                if (_GraphicalPoint.Count == 1 || _GraphicalPoint.Count == 2)
                {
                    var mindistancex = _BindingEntitiesHightlight.Min(en => en.BoxMin.X);

                    var mindistancey = _BindingEntitiesHightlight.Min(en => en.BoxMin.Y);

                    var mindistancez = _BindingEntitiesHightlight.Min(en => en.BoxMin.Z);
                    double angle = 0;

                    if (_DraftInputManager != null && Math.Abs(_DraftInputManager.AngleValue) > 0)
                    {
                        angle = ValvoNia.Cad.Geometry.Utility.DegreesToRadians(_DraftInputManager.AngleValue);
                    }
                    else if (_GraphicalPoint.Count is 2)
                    {
                        var d = new Vector3D(_GraphicalPoint[0].X - _GraphicalPoint[1].X, _GraphicalPoint[0].Y - _GraphicalPoint[1].Y, _GraphicalPoint[0].Z - _GraphicalPoint[1].Z);
                        d.Reverse();
                        angle = d.AngleInXY;
                    }

                    // A zero angle, such as a single point with no typed angle or two coincident
                    // points, leaves the entities and _drafts untouched and skips Regen.
                    if (Math.Abs(angle) > 0)
                    {
                        foreach (var item in _BindingEntitiesHightlight)
                        {
                            // Unlike the preview, this changes the live entity, so every call adds
                            // another rotation and another _drafts entry.
                            item.Rotate(angle, draftingPlane.AxisZ, _GraphicalPoint[0]);
                            _drafts.Add(new Tuple<DraftView, Entity>(DraftView.Updated, item));
                        }

                        Entities.Regen();
                    }
                }

            }
        }

        /// <summary>
        /// Tessellates the curve at a 0.1 tolerance so its Vertices hold points. It then projects
        /// them to screen space and draws them as a single connected strip. A curve that is not an
        /// Entity draws nothing.
        /// </summary>
        private void DrawEntity(ICurve c)
        {
            List<Point3D> ptf = null;
            if (c is Entity)
            {
                ((Entity)c).Regen(0.1);
                ptf = WorldToScreen(((Entity)c).Vertices).ToList();
                if (ptf != null)
                {
                    if (ptf.Count > 0)
                    {
                        RenderContext.DrawLineStrip(ptf.ToArray());
                    }
                }
            }

        }

        /// <summary>
        /// Writes the cursor's plane coordinates next to the pointer, but only while a draft mode
        /// is active.
        /// </summary>
        private void DrawMouseLocation()
        {
            if (draftMode == DraftMode.Null) return;
            using Font f = new Font("Arial", 8, FontStyle.Regular);

            Point3D ptInter = default;
            // Without a snapped location, the raw mouse position is projected onto the drafting
            // plane instead.
            if (assistedMouseLocation == null)
                ScreenToPlane(mouseLocation, draftingPlane, out ptInter);
            else
                ptInter = assistedMouseLocation.Clone() as Point3D;
                

            if (ptInter != null)
            {
                var x = ptInter.X.ToString("F3");
                var y = ptInter.Y.ToString("F3");
                // The feet-inches format replaces the three-decimal text for both axes.
                if (Param.Unite == Core.Base.Enums.Unite.Pied_Pouce)
                {
                    x = ConversionFunctions.SetPiedPouce(ptInter.X);
                    y = ConversionFunctions.SetPiedPouce(ptInter.Y);
                }
                var s = "X: " + x + ", Y: " + y;

                // The text sits 20 pixels right of the pointer. Its Y is taken from the viewport
                // height minus the mouse Y, because the mouse position and the text position
                // measure Y from opposite edges.
                DrawText(mouseLocation.X + 20, Height - mouseLocation.Y - 40, s, f, GetOverlayTextColor(), ContentAlignment.BottomLeft);
            }
        }

        /// <summary>
        /// For each solid, draws four labels at Z 0. Its minimum and maximum Y sit 50 world units
        /// left of the overall bounding box, and its minimum and maximum X sit 50 units below the
        /// solid's own minimum Y. For example, with the bounding box starting at X 0 and a solid
        /// spanning Y 10 to 30, the labels "10.000" and "30.000" appear at (-50,10) and (-50,30).
        /// </summary>
        private void DrawRuler()
        {
            double offset = 50;
            using Font f = new Font("Arial", 10, FontStyle.Bold);

            var textColor = GetOverlayTextColor();
            var solids = Entities.Where(e => e is Solid).ToList();

            if (solids is not null)
            {
                foreach (Solid solid in solids)
                {

                    //left
                    var ptScr = WorldToScreen(new Point3D(BoundingBox.Min.X - offset, solid.BoxMin.Y, 0));
                    // Each label repeats the same rule: three decimals by default, or feet-inches
                    // when that unit is selected.
                    var dm = solid.BoxMin.Y.ToString("F3");
                    if (Param.Unite == Core.Base.Enums.Unite.Pied_Pouce)
                    {
                        dm = ConversionFunctions.SetPiedPouce(solid.BoxMin.Y);
                    }
                    DrawText((int)ptScr.X, (int)ptScr.Y, dm, f, textColor, ContentAlignment.MiddleCenter);

                    ptScr = WorldToScreen(new Point3D(BoundingBox.Min.X - offset, solid.BoxMax.Y, 0));
                    dm = solid.BoxMax.Y.ToString("F3");
                    if (Param.Unite == Core.Base.Enums.Unite.Pied_Pouce)
                    {
                        dm = ConversionFunctions.SetPiedPouce(solid.BoxMax.Y);
                    }
                    DrawText((int)ptScr.X, (int)ptScr.Y, dm, f, textColor, ContentAlignment.MiddleCenter);

                    //bottom
                    ptScr = WorldToScreen(new Point3D(solid.BoxMin.X, solid.BoxMin.Y - offset, 0));
                    dm = solid.BoxMin.X.ToString("F3");
                    if (Param.Unite == Core.Base.Enums.Unite.Pied_Pouce)
                    {
                        dm = ConversionFunctions.SetPiedPouce(solid.BoxMin.X);
                    }
                    DrawText((int)ptScr.X, (int)ptScr.Y, dm, f, textColor, ContentAlignment.MiddleCenter);

                    ptScr = WorldToScreen(new Point3D(solid.BoxMax.X, solid.BoxMin.Y - offset, 0));
                    dm = solid.BoxMax.X.ToString("F3");
                    if (Param.Unite == Core.Base.Enums.Unite.Pied_Pouce)
                    {
                        dm = ConversionFunctions.SetPiedPouce(solid.BoxMax.X);
                    }
                    DrawText((int)ptScr.X, (int)ptScr.Y, dm, f, textColor, ContentAlignment.MiddleCenter);

                }
            }

        }

        /// <summary>
        /// Draws a red dashed guide from each point linked to the current snap point to the snapped
        /// cursor, and a perpendicular symbol at each linked point. This only happens while
        /// drafting is active, the snap is of perpendicular type and a snapped cursor exists.
        /// </summary>
        private void DrawPerpendicularSnap()
        {
            if (!ActivateDraft)
            {
                return;
            }

            if (currentSnapPoint is not null)
            {
                if (currentSnapPoint.Item2 == SnapPointType.Perpendicular)
                {
                 
                    if (assistedMouseLocation != null)
                    {
                        if (currentSnapPoint is not null)
                        {
                            if (currentSnapPoint.Item2 == SnapPointType.Perpendicular)
                            {
                                // The linked points are looked up in _connectedSnapPoints using
                                // the snap point itself as the key.
                                foreach (var p1 in _connectedSnapPoints[currentSnapPoint.Item1])
                                {
                                    RenderContext.SetLineSize(1f, true, false);
                                    RenderContext.EnableLineStipple(true);
                                    if (ActiveViewport is not null)
                                    {
                                        // The stipple pattern is set only when there is an active
                                        // viewport, because it needs that viewport's camera.
                                        RenderContext.SetLineStipple(3, 0x3333, ActiveViewport.Camera);
                                    }
                                    RenderContext.SetColorWireframe(System.Drawing.Color.Red);
                                    RenderContext.DrawLine(WorldToScreen(p1), WorldToScreen(assistedMouseLocation));
                                    // Stippling is switched off after each guide line so that the
                                    // symbol and later drawing come out solid.
                                    RenderContext.EnableLineStipple(false);
                                    DrawPerpendicularSymbol(p1);
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches to the preview routine for the current draft mode while drafting is active.
        /// Modes without a case draw nothing.
        /// </summary>
        private void DrawHightlight()
        {
            if (!ActivateDraft)
            {
                return;
            }

            if (draftMode != DraftMode.Null)
            {
                // Sets a gray, 2-pixel wireframe pen before the switch, so every preview starts
                // from this pen unless it sets its own.
                RenderContext.SetLineSize(2f, true, false);
                RenderContext.SetColorWireframe(System.Drawing.Color.Gray);
                switch (draftMode)
                {
                    case DraftMode.Line:
                        CompositeCurveSelecting();
                        break;
                    case DraftMode.CircleCenterRadius:
                        CircleSelecting();
                        break;
                    case DraftMode.Circle3Points:
                        CircleThreePointSelecting();
                        break;
                    case DraftMode.Rectangle:
                        DrawParallelogramPreview();
                        break;
                    case DraftMode.Offset:
                        DrawOffsetPreview();
                        break;
                    case DraftMode.ArcCenterStartEnd:
                        DrawArcPreviewByThreePoints();
                        break;
                    case DraftMode.Arc3Points:
                        Draw3DArcPreview();
                        break;
                    // Perpendicular mode goes to DrawPerpendicularSnap, which checks ActivateDraft
                    // again itself.
                    case DraftMode.Perpendicular:
                        DrawPerpendicularSnap();
                        break;
                    case DraftMode.CornerAngle:
                        DrawAngle();
                        break;
                    case DraftMode.CornerTangent:
                        DrawCornerTangent();
                        break;
                    case DraftMode.CornerRounded:
                        DrawCornerRounded();
                        break;
                    case DraftMode.CornerIndent:
                        DrawIndentPreview();
                        break;
                    case DraftMode.Origin:
                        DrawOrigin();
                        break;
                    case DraftMode.Copy:
                        DrawCopy();
                        break;
                    case DraftMode.Rotate:
                        DrawRotate();
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion Method
    }
}
