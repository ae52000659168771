/*
 * Reclassifies a bloc-category cam shape from its header values, builds an export file path, and
 * closes an open cut path against a solid's contour. GetContour finds the contour segments under
 * the path's two ends with GetContourSegmentIndex and snaps the path's end points onto those
 * segments. It then walks the contour with the segment collection's next- or previous-point lookup
 * until it reaches a stop point. When both ends share a segment it returns that single loop;
 * otherwise it builds two candidate loops, marks their last point with TagList, and picks one by
 * compensation side, winding or surface. The path entity's points are changed in place.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
  public static partial class CamHelper
  {
    /// <summary>
    /// Turns a BLOC shape into BLOCAREAS, BLOCK5 or BLOCK6 when the first character of the "CA"
    /// header is 'R', '5' or '6', copying "AL" into A and "UN" into Unit; the shape is left
    /// unchanged when it is not BLOC, "CA" is empty or starts with any other character, or "AL" is
    /// empty.
    /// </summary>
    public static void TestBlocShape(CCam cam)
    {
      if (cam.Shape.Category != Profile_Category.BLOC)
        return;
      // The empty-string test comes first because indexing [0] on an empty value would throw.
      if (cam.ReadHead("CA") != "" && cam.ReadHead("CA")[0] == 'R')
      {
        if (cam.ReadHead("AL") == "")
          return;
        cam.Shape.Category = Profile_Category.BLOCAREAS;
        cam.Shape.A = ConversionFunctions.StringToDouble(cam.ReadHead("AL"));
        // The "UN" text is parsed as an integer and cast straight to Unite.
        cam.Shape.Unit = (Unite) ConversionFunctions.StringToInt(cam.ReadHead("UN"));
      }
      else if (cam.ReadHead("CA") != "" && cam.ReadHead("CA")[0] == '5')
      {
        if (cam.ReadHead("AL") == "")
          return;
        cam.Shape.Category = Profile_Category.BLOCK5;
        cam.Shape.A = ConversionFunctions.StringToDouble(cam.ReadHead("AL"));
        cam.Shape.Unit = (Unite) ConversionFunctions.StringToInt(cam.ReadHead("UN"));
      }
      else
      {
        // Every remaining "CA" value returns here unless it starts with '6' and "AL" is present.
        if (cam.ReadHead("CA") == "" || cam.ReadHead("CA")[0] != '6' || cam.ReadHead("AL") == "")
          return;
        cam.Shape.Category = Profile_Category.BLOCK6;
        cam.Shape.A = ConversionFunctions.StringToDouble(cam.ReadHead("AL"));
        cam.Shape.Unit = (Unite) ConversionFunctions.StringToInt(cam.ReadHead("UN"));
      }
    }

    /// <summary>
    /// Passes base name "mexport" and extension ".i" to Base.Directory.GetExportFilePath.
    /// </summary>
    public static string GetExportFileName(string exportFolderPath)
    {
      return Base.Directory.GetExportFilePath(exportFolderPath, "mexport", ".i");
    }

    /// <summary>
    /// Returns the ascending indices of every segment that p lies on. A point at the shared vertex
    /// of two neighbouring segments yields two indices, which GetContour uses to detect a corner.
    /// Throws on null or empty cs and on null p.
    /// </summary>
    private static int[] GetContourSegmentIndex(ContourSegment[] cs, CamPath p)
    {
      if (cs == null)
        throw new ArgumentNullException(nameof (cs));
      if (cs.Length == 0)
        throw new ArgumentException(nameof (cs));
      if (p == null)
        throw new ArgumentNullException(nameof (p));
      List<int> intList = new List<int>();
      for (int index = 0; index < cs.Length; ++index)
      {
        Segment3D geo = cs[index].ToSegment3D();
        if (new Point3D(p.X, p.Y, p.Z).IsOn(geo, Base.Param.LeadcutPrecision))
          intList.Add(index);
      }
      // When nothing matches within LeadcutPrecision, the search is repeated with a fixed 0.1
      // tolerance; the result can still be empty.
      if (intList.Count == 0)
      {
        for (int index = 0; index < cs.Length; ++index)
        {
          if (new Point3D(p.X, p.Y, p.Z).IsOn(cs[index].ToSegment3D(), 0.1))
            intList.Add(index);
        }
      }
      return intList.ToArray();
    }

    /// <summary>
    /// Closes the open path cpe against the contour segments cs. Returns null when either end lies
    /// on no segment. isClosed is true only when both ends share a segment, and olIsOn becomes
    /// false only when the second candidate is returned. A sel value other than Auto forces a
    /// candidate, and a closed cpe is rejected.
    /// </summary>
    private static List<CamContour> GetContour(
      ContourSegment[] cs,
      CamPathEntity cpe,
      out bool olIsOn,
      out bool isClosed,
      CamHelper.SelectContour sel = CamHelper.SelectContour.Auto)
    {
      if (cs == null)
        throw new ArgumentNullException(nameof (cs));
      if (cpe == null)
        throw new ArgumentNullException(nameof (cpe));
      // These defaults stay in effect for the null return and for every path that returns the
      // first candidate.
      olIsOn = true;
      isClosed = false;
      if (cpe.Close)
        throw new ArgumentException(nameof (cpe));
      int[] contourSegmentIndex1 = CamHelper.GetContourSegmentIndex(cs, cpe.FirstPoint);
      int[] contourSegmentIndex2 = CamHelper.GetContourSegmentIndex(cs, cpe.EndPoint);
      if (contourSegmentIndex1.Length == 0 || contourSegmentIndex2.Length == 0)
        return null;
      int index1 = -1;
      int index2 = -1;
      CamContour camContour = null;
      // A segment under both ends means the path leaves and re-enters through one edge; for
      // example, start indices {3} and end indices {3,4} give index1 = index2 = 3.
      HashSet<int> commonIndex = new HashSet<int>(contourSegmentIndex1);
      commonIndex.IntersectWith(contourSegmentIndex2);
      if (commonIndex.Count > 0)
      {
        index1 = index2 = commonIndex.First();
      }
      else
      {
        index1 = contourSegmentIndex1[0];
        index2 = contourSegmentIndex2[0];
        // Two consecutive indices put the start at the vertex shared by those segments. That
        // vertex becomes camContour, the stop point of every walk below, instead of a start or end
        // point of segment index1. It stays null if neither pair of endpoints coincides.
        if (contourSegmentIndex1.Count() == 2 && Math.Abs(contourSegmentIndex1[0] - contourSegmentIndex1[1]) == 1)
        {
          ContourSegment cse0 = cs[contourSegmentIndex1[0]];
          ContourSegment cse1 = cs[contourSegmentIndex1[1]];
          Segment3D segment3D1 = cse0.ToSegment3D();
          Segment3D segment3D2 = cse1.ToSegment3D();
          if (segment3D1.StartPoint == segment3D2.EndPoint)
            camContour = cse0.StartPoint;
          else if (segment3D1.EndPoint == segment3D2.StartPoint)
            camContour = cse0.EndPoint;
        }
      }

      // When the path's first leg crosses its segment at a single point, the first path point is
      // moved onto that crossing; this needs at least two path points.
      var firstBeamSeg = cs[contourSegmentIndex1[0]].ToSegment3D();
      var firstSketchSeg = new Segment3D(cpe.Path[0].ToPoint3D(), cpe.Path[1].ToPoint3D());
      Point3D intersectionPt = null;
      if (Segment3D.Intersection(firstBeamSeg, firstSketchSeg, out intersectionPt) == SegmentIntersectionType.UniquePoint)
      {
        if (intersectionPt != null)
        {
          cpe.Path[0].X = intersectionPt.X;
          cpe.Path[0].Y = intersectionPt.Y;
          cpe.Path[0].Z = intersectionPt.Z;
        }
      }

      // The last path point is snapped the same way, using the last leg and the last segment found
      // under the end point.
      var lastBeamSeg = cs[contourSegmentIndex2.Last()].ToSegment3D();
      var lastSketchSeg = new Segment3D(cpe.Path[cpe.Path.Count -2].ToPoint3D(), cpe.Path.Last().ToPoint3D());
      Point3D intersectionPtLast = null;
      if (Segment3D.Intersection(lastBeamSeg, lastSketchSeg, out intersectionPtLast) == SegmentIntersectionType.UniquePoint)
      {
        if (intersectionPtLast != null)
        {
          cpe.Path.Last().X = intersectionPtLast.X;
          cpe.Path.Last().Y = intersectionPtLast.Y;
          cpe.Path.Last().Z = intersectionPtLast.Z;
        }
      }

      // The contour is taken after snapping, so it carries the adjusted end points.
      List<CamContour> contourList = cpe.GetAsContour();
      ContourSegmentCollection sclMassif = new ContourSegmentCollection(cs);
      CamContour item = null;
      if (index1 == index2)
      {
        CamContourPath p = new CamContourPath();
        for (int index = 0; index < contourList.Count; ++index)
        {
          CamContour cc = contourList[index];
          // For paths of three or more points, the final point takes the chamfer, V0–V3 and
          // metadata of the shared segment's start point.
          if (index == contourList.Count - 1 && contourList.Count > 2)
          {
            cc.Chamfer = cs[index1].StartPoint.Chamfer;
            cc.V0 = cs[index1].StartPoint.V0;
            cc.V1 = cs[index1].StartPoint.V1;
            cc.V2 = cs[index1].StartPoint.V2;
            cc.V3 = cs[index1].StartPoint.V3;
            cc.Metadata = cs[index1].StartPoint.Metadata;
          }
          p.Add(cc);
        }
        Point3D point3D = new Point3D(cs[index1].StartPoint.X, cs[index1].StartPoint.Y, cs[index1].StartPoint.Z);
        Point3D firstPoint3D = new Point3D(contourList[0].X , contourList[0].Y , contourList[0].Z);
        // If the path's last point is farther from the segment start than its first point (for
        // example 8 against 2), the walk starts from the segment end as is; otherwise the path is
        // reversed first so the same walk fits.
        if (new Point3D(contourList.Last<CamContour>().X , contourList.Last<CamContour>().Y , contourList.Last<CamContour>().Z).DistanceTo(point3D) > firstPoint3D.DistanceTo(point3D))
        {
          item = cs[index1].EndPoint.Clone() as CamContour;
          if (!p.Contains(item))
            p.Add(item);
          // The walk stops at camContour or the segment's start. Points equal to the path's first
          // point are not added again. It ends only when GetNextpoint reaches that stop point.
          while (item.ToPoint3D() != (camContour != null ? camContour.ToPoint3D() : cs[index1].StartPoint.ToPoint3D()))
          {
            item = sclMassif.GetNextpoint(item);
            if (item.ToPoint3D() != p[0].ToPoint3D())
              p.Add(item);
          }
        }
        else
        {
          cpe.ReverseOrientation();
          contourList = cpe.GetAsContour();
          p = new CamContourPath();
          for (int index = 0; index < contourList.Count; ++index)
            p.Add(contourList[index]);
          item = cs[index1].EndPoint.Clone() as CamContour;
          if (!p.Contains(item))
            p.Add(item);
          while (item.ToPoint3D() != (camContour != null ? camContour.ToPoint3D() : cs[index1].StartPoint.ToPoint3D()))
          {
            item = sclMassif.GetNextpoint(item);
            if (item.ToPoint3D() != p[0].ToPoint3D())
              p.Add(item);
          }
        }
        isClosed = true;
        return p;
      }
      // The first candidate walks forward from the end of the exit segment. The second walks
      // backward from its start and stops at the entry segment's end unless camContour is set.
      isClosed = false;
      List<CamContour> masterSurfaceList1 = new List<CamContour>();
      foreach (CamContour camContour1 in contourList)
        masterSurfaceList1.Add(camContour1);
      item = cs[index2].EndPoint.Clone() as CamContour;
      if (!masterSurfaceList1.Contains(item))
        masterSurfaceList1.Add(item);
      while (item.ToPoint3D() != (camContour != null ? camContour.ToPoint3D() : cs[index1].StartPoint.ToPoint3D()))
      {
        item = sclMassif.GetNextpoint(item);
        if (!masterSurfaceList1.Contains(item))
          masterSurfaceList1.Add(item);
      }
      masterSurfaceList1.TagList();
      double num1 = CCam.GetSurface(ref masterSurfaceList1, false);
      List<CamContour> masterSurfaceList2 = new List<CamContour>();
      foreach (CamContour camContour2 in contourList)
        masterSurfaceList2.Add(camContour2);
      item = cs[index2].StartPoint.Clone() as CamContour;
      if (!masterSurfaceList2.Contains(item))
        masterSurfaceList2.Add(item);
      while (item.ToPoint3D() != (camContour != null ? camContour.ToPoint3D() : cs[index1].EndPoint.ToPoint3D()))
      {
        item = sclMassif.GetPreviouspoint(item);
        if (!masterSurfaceList2.Contains(item))
          masterSurfaceList2.Add(item);
      }
      masterSurfaceList2.TagList();
      double num2 = CCam.GetSurface(ref masterSurfaceList2, false);
      // The solid's winding is computed from the segment start points and inverted when the first
      // point is on level AILE_SUP.
      List<CamContour> camContourList = new List<CamContour>();
      foreach (ContourSegment contourSegment in cs)
        camContourList.Add(contourSegment.StartPoint);
      bool trigo = CCam.GetTrigo(camContourList);
      if (camContourList.First().niv == Niveau.AILE_SUP)
        trigo = !trigo;
      if (sel != CamHelper.SelectContour.Auto)
      {
        if (sel == CamHelper.SelectContour.First)
          return masterSurfaceList1;
        if (sel == CamHelper.SelectContour.Second)
        {
          olIsOn = false;
          return masterSurfaceList2;
        }
        throw new ArgumentOutOfRangeException(nameof (sel));
      }
      // With right compensation, a trigo winding selects the second candidate and any other
      // winding the first; left compensation is the reverse. Without either flag the larger
      // surface wins, and a tie goes to the first candidate.
      if ((cpe.FirstPoint.Chamfer & PathChamfer.CompensationRight) == PathChamfer.CompensationRight)
      {
        if (trigo)
        {
          olIsOn = false;
          return masterSurfaceList2;
        }
        return masterSurfaceList1;
      }
      if ((cpe.FirstPoint.Chamfer & PathChamfer.CompensationLeft) == PathChamfer.CompensationLeft)
      {
        if (trigo)
          return masterSurfaceList1;
        olIsOn = false;
        return masterSurfaceList2;
      }
      if (num1 >= num2)
        return masterSurfaceList1;
      olIsOn = false;
      return masterSurfaceList2;
    }

    /// <summary>
    /// Sets End true on the last element and false on all others; an empty list is left untouched.
    /// </summary>
    private static void TagList(this IList<CamContour> c)
    {
      if (c == null)
        throw new ArgumentNullException(nameof (c));
      for (int index = 0; index < c.Count; ++index)
        c[index].End = index == c.Count - 1;
    }
  }
}
