/*
 * Draws and builds drafting aids for the viewport: a long perpendicular guide through the cursor
 * or the first clicked point, a pair of arrows labelled with their length, a realignment of all
 * entities to two clicked points, and a corner-cutting preview. The corner preview starts in
 * LinesToPlace. It trims the two lines that meet at the snap point and returns the cutting segment
 * with both trimmed lines. PaintSnapGuides_3 draws that segment on screen, and BuildCornerPreview
 * turns it into a curve and queues the trimmed lines in _drafts. Every painting method projects
 * world points with WorldToScreen before drawing through RenderContext.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Drafter.DrafterInput;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Tools;
using ValvoNia.Cad.Graphics;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;
using CadPoint3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using CadVector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using CadSegment3D = ValvoNia.Cad.Geometry.Geometry3D.Segment3D;
using CoordinateSystem3D = ValvoNia.Cad.Geometry.Geometry3D.CoordinateSystem3D;

namespace ElnoRa.Graphics.Viewports;

public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
{
   /// <summary>
   /// Draws a guide perpendicular to the single entry in _modelEntities, centred on the assisted cursor
   /// position. Nothing is drawn unless _modelEntities holds exactly one Line.
   /// </summary>
   private void PaintSnapGuides()
   {
      Line line;

      if (_modelEntities.Count == 1)
      {
         if (_modelEntities[0] is Line axis)
         {
            // Turning the axis direction a quarter turn about Z and scaling it to 99999 gives a
            // half-length long enough to cross the visible area. For example, axis direction
            // (1,0,0) becomes (0,99999,0), so the guide runs vertically through the cursor.
            Vector3D snapDir = axis.Direction;

            snapDir.TransformBy(new Rotation(Math.PI / 2, Vector3D.AxisZ));
            snapDir.Normalize();
            snapDir *= 99999d;

            Point3D startPoint = assistedMouseLocation - snapDir;
            Point3D endPoint = assistedMouseLocation + snapDir;
            line = new Line(startPoint, endPoint);

            Point3D direction1 = WorldToScreen(line.StartPoint);
            Point3D direction0 = WorldToScreen(line.EndPoint);

            RenderContext.DrawLine(direction1, direction0);
         }
      }
   }

   #region  CompositeCurve sobrecargado

   /// <summary>
   /// Builds the same perpendicular guide as PaintSnapGuides, but centred on _assistedPoints[0] instead of the
   /// cursor. Returns null when _modelEntities does not hold exactly one Line or an endpoint is null.
   /// </summary>
   private CompositeCurve PaintSnapGuides_2()
   {
      CompositeCurve resultHorizontalVertical = null;

      if (_modelEntities.Count == 1)
      {
         if (_modelEntities[0] is Line horizontalVertical)
         {
            Point3D lDot = horizontalVertical.StartPoint;
            Point3D rDot = horizontalVertical.EndPoint;
            // _assistedPoints[0] is read before any count check, so the list must already hold a
            // point when this runs.
            Point3D rubberDot = _assistedPoints[0];

            if (lDot is not null && rDot is not null)
            {
               if (rubberDot is not null)
               {
                  // The direction goes from the start to the end of the line, and is then rotated
                  // and scaled just as in PaintSnapGuides.
                  Vector3D direction = new(lDot, rDot);

                  direction.TransformBy(new Rotation(Math.PI / 2, Vector3D.AxisZ));
                  direction.Normalize();
                  direction *= 99999;

                  // The clicked point is cloned before the offset so that _assistedPoints[0] is left
                  // unchanged.
                  Line axis = new((rubberDot.Clone() as Point3D) - direction,
                     (rubberDot.Clone() as Point3D) + direction);

                  resultHorizontalVertical = new CompositeCurve();

                  resultHorizontalVertical.CurveList.Add(axis);
               }
            }
         }
      }

      return resultHorizontalVertical;
   }

   #endregion

   /// <summary>
   /// Para dibujar la etiqueta asociada
   /// </summary>
   private void PaintSnapGuidesLabel()
   {
      if (_assistedPoints.Count == 1)
      {
         // The guide starts at the most recent clicked point and points toward the cursor. Its end
         // is then moved to parameter 40 along that line, so the arrow is not stretched out to the
         // cursor.
         Line guideLine = new(_assistedPoints.Last(), assistedMouseLocation);
         guideLine.EndPoint = guideLine.PointAt(40);

         // The clone is rotated a quarter turn about the drafting-plane normal around its own
         // start, so both arrows share a tail and have the same length.
         var direction0 = guideLine.Clone() as Line;
         direction0.Rotate(Math.PI / 2, draftingPlane.AxisZ, direction0.StartPoint);

         // Width and colour are set before both arrows are drawn, so they apply to each arrow.
         RenderContext.SetLineSize(3, true, false);
         RenderContext.SetColorWireframe(Color.Black, false);

         DrawArrow(WorldToScreen(guideLine.StartPoint), WorldToScreen(guideLine.EndPoint), 6);

         DrawArrow(WorldToScreen(direction0.StartPoint), WorldToScreen(direction0.EndPoint), 6);

         using Font dimensionFont = new("Meiryo UI", 10, FontStyle.Bold);

         // The label sits 20 parameter units past the arrow tip. It shows the perpendicular
         // arrow's length in angle brackets with four decimals, and that length equals the guide's
         // length because the arrow is a rotated copy.
         Point3D dimensionPosition = WorldToScreen(guideLine.PointAt(guideLine.Length() + 20));
         var currentWireColor = RenderContext.CurrentWireColor;

         DrawText((int)dimensionPosition.X, (int)dimensionPosition.Y,
            "<" + direction0.Length().ToString("N4") + ">", dimensionFont, currentWireColor,
            ContentAlignment.MiddleCenter);

         dimensionPosition = WorldToScreen(direction0.PointAt(guideLine.Length() + 20));

         DrawText((int)dimensionPosition.X, (int)dimensionPosition.Y,
            "", dimensionFont, currentWireColor,
            ContentAlignment.MiddleCenter);
      }
   }

   private void AlignToClickedPoints()
   {
      // The method acts only once exactly two points have been clicked, and it consumes them by
      // clearing the list afterwards.
      if (_assistedPoints.Count == 2)
      {
         Entities.RemoveAll(e => e.LayerName == "PreviewLayer");

         InitializeAnalysis();

         CoordinateSystem3D currentCs, cs;
         CadPoint3D lDot, rDot;
         CadVector3D direction, normal, perpendicularDirection;

         currentCs = new CoordinateSystem3D();
         lDot = EyeshotHelper.FromPoint3D(_assistedPoints[0]);
         rDot = EyeshotHelper.FromPoint3D(_assistedPoints[1]);

         // The new frame has its origin at the first point and its X axis toward the second point.
         // Its Y axis is perpendicular to X within the drafting plane, taken from the plane
         // normal.
         direction = new CadVector3D(new CadSegment3D(lDot, rDot));
         direction.Normalize();

         normal = EyeshotHelper.FromVector3D(draftingPlane.AxisZ);
         perpendicularDirection = CadVector3D.GetPerpendicular(direction, normal);

         cs = new CoordinateSystem3D(lDot, direction, perpendicularDirection);

         // The matrix comes from the change from the default coordinate system to the new frame,
         // and every entity is moved by it before regeneration, refresh and zoom-to-fit.
         Transformation transformation = new(currentCs.ToAnotherCS(cs).Matrix.Values);

         foreach (Entity e in Entities)
         {
            e.TransformBy(transformation);
         }

         Entities.Regen();

         Refresh();

         ZoomFit();

         _assistedPoints.Clear();

         AnalysisInternal();

         // _currentPlaneTransformation accumulates every alignment applied so far. Each new transformation is multiplied
         // on the left of the previous ones, so it applies after them.
         if (_currentPlaneTransformation == null)
         {
            _currentPlaneTransformation = transformation;
         }
         else
         {
            _currentPlaneTransformation = transformation * _currentPlaneTransformation;
         }

         ((IGraphicDraft)this).EnableDraft(DraftMode.None);
      }
   }

   /// <summary>
   /// Returns an empty list unless CornerValue is positive, a snap point exists, two corner lines
   /// are found, and both lines are longer than CornerValue. Otherwise it returns three lines in a
   /// fixed order: the cutting segment, then the two trimmed lines.
   /// </summary>
   private List<Line> LinesToPlace()
   {
      List<Line> result = new();
      if (_drafterInputManager is not null)
      {
         double distance = _drafterInputManager.CornerValue;

         if (distance > 0)
         {
            if (currentSnapPoint is not null)
            {
               (Line item1, Line item2) = FindCornerLines(currentSnapPoint);

               Line up = item1;
               Line dn = item2;

               if (up is not null && dn is not null)
               {
                  if (up.Length() > distance && dn.Length() > distance)
                  {
                     Point3D firstPoint = ((Point2D)CurrentSnapPoint.Item1).Clone() as Point3D;
                     Point3D secondPoint = ((Point2D)CurrentSnapPoint.Item1).Clone() as Point3D;

                     // The endpoint of the first line that lies at the snap point, within 1e-6, is
                     // moved CornerValue along the line toward its other end. For example, with
                     // distance 5 and up from (0,0) to (20,0) snapped at (0,0), the start moves to
                     // (5,0) and becomes firstPoint.
                     if (Point3D.Distance(firstPoint, up.StartPoint) < 0.000001)
                     {
                        Vector3D viewUpSegDir = (((Vector2D)up.Direction).Clone() as Vector3D);
                        viewUpSegDir.Normalize();

                        Translation translateFirstSup = new(viewUpSegDir * distance);

                        ((Point2D)up.StartPoint).TransformBy(translateFirstSup);
                        firstPoint = ((Point2D)up.StartPoint).Clone() as Point3D;
                     }
                     else if (Point3D.Distance(firstPoint, up.EndPoint) < 0.000001)
                     {
                        Vector3D viewupSegmentDirection = (((Vector2D)up.Direction).Clone() as Vector3D);
                        viewupSegmentDirection.Normalize();

                        viewupSegmentDirection.Reverse();

                        Translation translateFirstSup = new(viewupSegmentDirection * distance);

                        ((Point2D)up.EndPoint).TransformBy(translateFirstSup);
                        firstPoint = ((Point2D)up.EndPoint).Clone() as Point3D;
                     }

                     // The second line is trimmed in the same way to give the other end of the
                     // cutting segment.
                     if (Point3D.Distance(secondPoint, dn.StartPoint) < 0.000001)
                     {
                        Vector3D viewlowSegmentDirection = (((Vector2D)dn.Direction).Clone() as Vector3D);
                        viewlowSegmentDirection.Normalize();

                        Translation translateSecondSub = new(viewlowSegmentDirection * distance);

                        ((Point2D)dn.StartPoint).TransformBy(translateSecondSub);
                        secondPoint = ((Point2D)dn.StartPoint).Clone() as Point3D;
                     }
                     else if (Point3D.Distance(secondPoint, dn.EndPoint) < 0.000001)
                     {
                        Vector3D viewlowSegmentDirection = (((Vector2D)dn.Direction).Clone() as Vector3D);
                        viewlowSegmentDirection.Normalize();

                        viewlowSegmentDirection.Reverse();

                        Translation translateSecondSub = new(viewlowSegmentDirection * distance);
                        ((Point2D)dn.EndPoint).TransformBy(translateSecondSub);
                        secondPoint = ((Point2D)dn.EndPoint).Clone() as Point3D;
                     }

                     result.Add(new Line(firstPoint, secondPoint));
                     result.Add(up);
                     result.Add(dn);
                  }
               }
            }
         }
      }

      return result;
   }

   private void PaintSnapGuides_3()
   {
      List<Line> previewLines = LinesToPlace();

      if (previewLines is not null && previewLines.Count > 0)
      {
         // Only the cutting segment, element 0, is drawn; the trimmed lines are not drawn here.
         RenderContext.DrawLine(WorldToScreen(previewLines[0].StartPoint), WorldToScreen(previewLines[0].EndPoint));
      }
   }
   #region

   /// <summary>
   /// Returns a curve holding the cutting segment, or null when LinesToPlace gives back no corner.
   /// </summary>
   private CompositeCurve BuildCornerPreview()
   {
      CompositeCurve resultShape = null;
      List<Line> lines = LinesToPlace();

      if (lines is not null && lines.Count == 3)
      {
         resultShape = new CompositeCurve();

         resultShape.CurveList.Add(lines[0]);

         // Each trimmed corner line is queued in _drafts, marked as updated, beside the returned
         // cutting segment.
         _drafts.Add(new Tuple<DraftView, Entity>(DraftView.Updated, lines[1]));
         _drafts.Add(new Tuple<DraftView, Entity>(DraftView.Updated, lines[2]));
      }

      return resultShape;
   }

   #endregion
}
