/*
 * Places a bench's rail magnets under the outer outline of a part. MoveMagnets takes the part's
 * first Outline contour, polygonizes a clone of it and asks GetPartOriginAndTranslation for the
 * outline's four corners and the translation towards a requested offset. It uses these to pick a
 * tool point for MarkCoveredRails and, if a translation applies, moves the clone by it. Each
 * covered rail then gets top and bottom magnet positions that are stepped clear of outline
 * crossings, switched off if they fall outside the part's Y extent and finally reduced by the
 * priority rules. The results are written into the rails of the bench.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Services.Cad.Plate
{
   public static partial class BenchWithMagnetsHelper
   {
      public static void MoveMagnets(Part part, BenchWithMagnets bench, Point3D offset = null)
      {
         // Set to true only when the tool point comes from the translation vector; in that case
         // the clone is moved by the same vector after the rails are marked.
         Boolean computeToLeftCorner = false;
         // With no Outline contour, FirstOrDefault gives null and the method returns without
         // touching the bench.
         var contourCopy = part.GetToolings().Contours.Where(c => c.Type == PartContourType.Outline).FirstOrDefault(); // BorderContour: chosen, the outer contour
         if (contourCopy != null && contourCopy is PartContour)
         {
            if (contourCopy.Contour is Path3D && contourCopy.Contour.Curves?.Count > 0)
            {
               PartContour newContourCopy = (PartContour)contourCopy.Clone();

               // The loops below cast every curve of this path to Segment3D, so the clone is
               // polygonized first; the changes here and later act on the clone rather than on the
               // contour held by the part.
               newContourCopy.Path3D.Polygonize(1);
               Point3D toolPoint = null;
               computeToLeftCorner = false;
               (Point3D origin, Point3D pOrigin, Point3D pTarget, Point3D target, Vector3D vectortranslation) = GetPartOriginAndTranslation(newContourCopy.Path3D, offset);
               if (offset == Point3D.Origin || vectortranslation == null)
               {
                  // With an origin offset, or when no corners were found, the tool point is the
                  // lower-left corner of the bounding box.
                  toolPoint = new Point3D(newContourCopy.Path3D.BoundingBox.Xmin, newContourCopy.Path3D.BoundingBox.Ymin, 0);
               }
               else
               {
                  // The X and Y of the translation vector are used directly as the tool point
                  // coordinates.
                  toolPoint = new Point3D(vectortranslation.X, vectortranslation.Y, 0);
                  computeToLeftCorner = true;
               }

               // MarkCoveredRails gets the contour before any translation; the rail.IsCovered
               // flags read in the loop below are checked only after this call.
               MarkCoveredRails(newContourCopy, bench, toolPoint);
               if (computeToLeftCorner)
               {
                  // The translation is applied after marking, so magnet points and the collision
                  // checks below use the moved outline.
                  Translation3D tr = new Translation3D(vectortranslation);
                  newContourCopy.TransformBy(tr);
               }

               if (bench.Rails?.Count > 0)
               {
                  foreach (Rail rail in bench.Rails)
                  {
                     if (rail.IsCovered)
                     {
                        (var pointTop, var pointBottom) = ComputeMagnetPoints(newContourCopy, rail.Axis, bench.configuration.MagnetHeight, bench.configuration.MagnetWidth, bench.configuration.MagnetOffset);
                        // A null point leaves that magnet's IsActivated and Y as they already
                        // were.
                        if (pointTop != null)
                        {
                           rail.TopMagnet.IsActivated = true;
                           rail.TopMagnet.Y = pointTop.Y;
                        }
                        if (pointBottom != null)
                        {
                           rail.BottomMagnet.IsActivated = true;
                           rail.BottomMagnet.Y = pointBottom.Y;
                        }
                        //we determine open space to put magnet
                        Path3D topMagnetContour = rail.TopMagnet.Contour;
                        Path3D bottomMagnetContour = rail.BottomMagnet.Contour;

                        Point3D interectPoint = null;
                        // The part's Y extent builds up from segment end points over the whole
                        // curve loop, so the range test below only sees the final values.
                        Double minY = Double.MaxValue;
                        Double maxY = Double.MinValue;
                        foreach (var curve in newContourCopy.Path3D.Curves)
                        {
                           //anyway the min and max ccan be foud computing last point and end point of part polylines
                           if (curve.StartPoint.Y < minY) minY = curve.StartPoint.Y;
                           if (curve.EndPoint.Y < minY) minY = curve.EndPoint.Y;

                           if (curve.StartPoint.Y > maxY) maxY = curve.StartPoint.Y;
                           if (curve.EndPoint.Y > maxY) maxY = curve.EndPoint.Y;

                           if (rail.TopMagnet.IsActivated)
                              for (int i = 0; i < topMagnetContour.Curves.Count; i++)
                              {
                                 // Each unique intersection moves the top magnet 10 lower in Y and
                                 // re-reads its contour so the next test sees the new position;
                                 // segment i is tested again until it no longer crosses this part
                                 // curve, e.g. two hits move Y from 200 to 180.
                                 while (Segment3D.Intersection((Segment3D)topMagnetContour.Curves[i], (Segment3D)curve, out interectPoint) == SegmentIntersectionType.UniquePoint)
                                 {
                                    rail.TopMagnet.Y = rail.TopMagnet.Y - 10;
                                    topMagnetContour = rail.TopMagnet.Contour;
                                 }
                              }
                           if (rail.BottomMagnet.IsActivated)
                              for (int i = 0; i < bottomMagnetContour.Curves.Count; i++)
                              {
                                 // Mirrors the top magnet loop, but the bottom magnet steps 10
                                 // upwards in Y on each crossing.
                                 while (Segment3D.Intersection((Segment3D)bottomMagnetContour.Curves[i], (Segment3D)curve, out interectPoint) == SegmentIntersectionType.UniquePoint)
                                 {
                                    rail.BottomMagnet.Y = rail.BottomMagnet.Y + 10;
                                    bottomMagnetContour = rail.BottomMagnet.Contour;
                                 }
                              }
                        }

                        if (rail.TopMagnet.IsActivated)
                        {
                           // A magnet pushed outside the part's Y extent is switched off and its Y
                           // reset to 0.
                           if (rail.TopMagnet.Y > maxY || rail.TopMagnet.Y < minY)
                           {
                              rail.TopMagnet.IsActivated = false;
                              rail.TopMagnet.Y = 0;
                           }
                        }
                        if (rail.BottomMagnet.IsActivated)
                        {
                           if (rail.BottomMagnet.Y > maxY || rail.BottomMagnet.Y < minY)
                           {
                              rail.BottomMagnet.IsActivated = false;
                              rail.BottomMagnet.Y = 0;
                           }
                        }
                        // When both magnets are active and the top one ends up below the bottom
                        // one, only the top magnet is kept.
                        if (rail.TopMagnet.Y < rail.BottomMagnet.Y)
                        {
                           if (rail.TopMagnet.IsActivated && rail.BottomMagnet.IsActivated)
                           {
                              rail.BottomMagnet.Y = 0;
                              rail.BottomMagnet.IsActivated = false;
                           }
                        }
                        // If the previous block switched the bottom magnet off, the IsActivated
                        // test here fails, so nothing more changes; otherwise, when
                        // IsGapWideEnough returns true, MagnetPriority chooses the magnet that
                        // stays, and any other priority value keeps both.
                        if (rail.BottomMagnet.Y < rail.TopMagnet.Y)
                        {
                           if (rail.TopMagnet.IsActivated && rail.BottomMagnet.IsActivated)
                              if (IsGapWideEnough(rail.TopMagnet.Y, rail.BottomMagnet.Y, bench.configuration.MagnetHeight, bench.configuration.MagnetDistance))
                              {
                                 if (bench.configuration.MagnetPriority == BenchWorkArea.Top)
                                 {
                                    if (rail.TopMagnet.IsActivated)
                                    {
                                       rail.BottomMagnet.Y = 0;
                                       rail.BottomMagnet.IsActivated = false;
                                    }
                                 }
                                 else if (bench.configuration.MagnetPriority == BenchWorkArea.Bottom)
                                 {
                                    if (rail.BottomMagnet.IsActivated)
                                    {
                                       rail.TopMagnet.Y = 0;
                                       rail.TopMagnet.IsActivated = false;
                                    }
                                 }
                              }
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Returns the four corners of the contour with Z set to 0, plus the vector from the
      /// lower-left corner to offset; all five values are null when the corners cannot be found.
      /// </summary>
      public static (Point3D origin, Point3D pOrigin, Point3D pTarget, Point3D target, Vector3D offset) GetPartOriginAndTranslation(Path3D contour, Point3D offset = null)
      {
         List<Point3D> points = new List<Point3D>();
         if (contour != null)
         {
            Point3D center = contour.BoundingBox.MidPoint;
            // The loop stops before the last curve, so that curve's points are collected only if
            // another accepted segment shares them.
            for (int i = 0; i < contour.Curves.Count - 1; i++)
            {
               // Only segments count, and only those whose ObjectData is null or whose ToString
               // contains "Contour".
               if (contour.Curves[i] is Segment3D && (contour.Curves[i].ObjectData == null || (contour.Curves[i].ObjectData != null && contour.Curves[i].ObjectData.ToString().Contains("Contour"))))
               {
                  //we do this in case of polygonization

                  if (!points.Contains(contour.Curves[i].StartPoint))
                     points.Add(contour.Curves[i].StartPoint);
                  if (!points.Contains(contour.Curves[i].EndPoint))
                     points.Add(contour.Curves[i].EndPoint);
               }
            }
            // Anything but exactly four distinct points, such as an outline with many polygonized
            // arc points, falls through to the all-null result.
            if (points.Count == 4)
            {
               var first = new List<Point3D>();
               var last = new List<Point3D>();

               foreach (var p in points)
               {
                  // Points are split at the bounding box mid X; a point exactly on the mid X goes
                  // to the right-hand list.
                  if (p.X < center.X)
                     first.Add(p);
                  else
                     last.Add(p);
               }
               if (first.Count == 2 && last.Count == 2)
               {
                  Point3D origin = first[0];
                  Point3D pOrigin = first[1];
                  // Within each side the lower Y point becomes origin or target, e.g. corners
                  // (0,0),(100,0),(100,50),(0,50) with center (50,25) give origin (0,0), pOrigin
                  // (0,50), target (100,0) and pTarget (100,50).
                  if (first[0].Y > first[1].Y)
                  {
                     origin = first[1];
                     pOrigin = first[0];
                  }
                  Point3D pTarget = last[1];
                  Point3D target = last[0];
                  if (last[0].Y > last[1].Y)
                  {
                     target = last[1];
                     pTarget = last[0];
                  }

                  // Starts as a zero vector, so a null or origin offset still returns a non-null
                  // vector; MoveMagnets sees a null vector only when the corners were not found.
                  Vector3D offsetP = new Vector3D();
                  if (offset != null)
                  {
                     if (offset != Point3D.Origin)
                     {
                        // Only X and Y are used, e.g. origin (10,5) and offset (20,30) give the
                        // vector (10,25,0).
                        offsetP = new Vector3D(offset.X - origin.X, offset.Y - origin.Y, 0);
                     }
                  }
                  // The returned points are new Point3D values with Z forced to 0, whatever the Z
                  // of the source corners.
                  return (new Point3D(origin.X, origin.Y, 0), new Point3D(pOrigin.X, pOrigin.Y, 0), new Point3D(pTarget.X, pTarget.Y, 0), new Point3D(target.X, target.Y, 0), offsetP);
               }
            }
         }
         return (null, null, null, null, null);
      }
   }
}
