/*
 * Turns CAM contours into 3D paths on a profile and attaches them to a part as inline contour
 * toolings. ToWebPaths and ToLevelPaths both call GetCriInterractionProfile for one level and wrap
 * each non-empty curve list in a Path3D. The Path3D is built either by its constructor or, when
 * lines must be kept, by assigning Curves and calling UpdateCurves. Any path that IsTrigo reports
 * false for is passed to Orient(true). AddOutsideContours picks a route by profile category: flat
 * and round categories go through ToWebPaths for the front web only, while other categories run
 * ToLevelPaths once per level on fresh clones of the input contours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Macro = ValvoNia.Cad.Macro;
using System.Windows.Forms;

namespace ValvoNia.Cad.Cam
{
  /// <summary>
  /// CamConverter class.
  /// </summary>
  public static partial class CamConverter
  {


    #region Methods

    /// <summary>
    /// Returns an empty list when contour is null or empty, or when GetCriInterractionProfile gives
    /// null or no curve lists. The single-list branch and the multi-list loop build paths the same
    /// way.
    /// </summary>
    private static List<Path3D> ToWebPaths(IEnumerable<CamContour> contour, Profile profile, bool trigo, bool keepLines)
    {
      Path3D pPath3D = null;
      List<Path3D> pPathList = new List<Path3D>();
      if (contour != null)
      {
        if (contour.Any())
        {
          // The web level (AME) is fixed here, and the caller's trigo flag is passed through
          // unchanged.
          var pCurveLists = GetCriInterractionProfile(contour, profile, Niveau.AME, false, trigo);
    
          if (pCurveLists != null && pCurveLists.Count == 1)
          {
            if (pCurveLists[0].Count > 0)
            {
              // Without keepLines the curves go to the Path3D constructor; with it they are
              // assigned to Curves and then processed by UpdateCurves(false).
              if (!keepLines)
              {
                pPath3D = new Path3D(pCurveLists[0], false);
                pPathList.Add(pPath3D);
              }
              else
              {
                pPath3D = new Path3D();
                pPath3D.Curves = pCurveLists[0];
                pPath3D.UpdateCurves(false);
                pPathList.Add(pPath3D);
              }
    
              if (pPath3D.IsClosed())
              {
                if (pPath3D.IsValid())
                {
                  pPath3D.IsDegenerated();
                }
              }
    
              // Paths that IsTrigo reports as false are passed to Orient(true) after they have
              // been added to the list; the list holds the same object, so it sees the change.
              if (!pPath3D.IsTrigo())
              {
                pPath3D.Orient(true);
              }
            }
          }
          else if (pCurveLists != null && pCurveLists.Count > 1)
          {
            for (int i = 0; i < pCurveLists.Count; i++)
            {
              if (pCurveLists[i].Count > 0)
              {
                if (!keepLines)
                {
                  pPath3D = new Path3D(pCurveLists[i], false);
                  pPathList.Add(pPath3D);
                }
                else
                {
                  pPath3D = new Path3D();
                  pPath3D.Curves = pCurveLists[i];
                  pPath3D.UpdateCurves(false);
                  pPathList.Add(pPath3D);
                }
    
                if (pPath3D.IsClosed())
                {
                  if (pPath3D.IsValid())
                  {
                    pPath3D.IsDegenerated();
                  }
                }
    
                if (!pPath3D.IsTrigo())
                {
                  pPath3D.Orient(true);
                }
              }
            }
          }
        }
      }
    
      return pPathList;
    }
    /// <summary>
    /// Works like ToWebPaths but for any level given by niveau, using one loop for any number of
    /// curve lists. contour.Count is read directly, so a null list throws here rather than
    /// returning an empty result.
    /// </summary>
    private static List<Path3D> ToLevelPaths(List<CamContour> contour, Profile profile, Niveau niveau, bool trigo, bool keepLines)
    {
      List<Path3D> pPathList = new List<Path3D>();
      if (contour.Count > 0)
      {
        List<List<ICurve3D>> pCurveLists = GetCriInterractionProfile(contour, profile, niveau, false, trigo);
    
        if (pCurveLists != null && pCurveLists.Count > 0)
        {
          foreach (List<ICurve3D> pCurveList in pCurveLists)
          {
            // Empty curve lists are skipped, so no path is built from zero curves.
            if (pCurveList.Count <= 0)
              continue;

            Path3D pPath3D;
    
            if (!keepLines)
            {
              pPath3D = new Path3D(pCurveList, false);
            }
            else
            {
              pPath3D = new Path3D();
              pPath3D.Curves = pCurveList;
              pPath3D.UpdateCurves(false);
            }
    
            if (pPath3D.IsClosed())
            {
              if (pPath3D.IsValid())
              {
                pPath3D.IsDegenerated();
              }
            }
    
            if (!pPath3D.IsTrigo())
            {
              pPath3D.Orient(true);
            }
    
            pPathList.Add(pPath3D);
          }
        }
      }
    
      return pPathList;
    }
    /// <summary>
    /// Both argument checks run before the category is looked at, so a null part or null outside
    /// list throws ArgumentNullException even for categories that would add nothing.
    /// </summary>
    private static void AddOutsideContours(Part part, List<CamContour> outside, Profile_Category profileCategory, bool trigo, bool keepLines)
    {
      if (part == null)
        throw new ArgumentNullException("PART");
    
      if (outside == null)
        throw new ArgumentNullException("OUTSIDE");
    
      // PLAT, RD and RD_TUBE only produce front-web contours; every other category takes the
      // multi-level branch below.
      if (profileCategory == Profile_Category.PLAT || profileCategory == Profile_Category.RD || profileCategory == Profile_Category.RD_TUBE)
      {
        ProfileItem pProfileItem = part.GetProfileItem();
        if (pProfileItem != null)
        {
          Profile pProfile = pProfileItem.GetProfile();
          // The profile item needs a positive length, width and thickness; otherwise the method
          // returns without adding any tooling.
          if (pProfile != null && pProfileItem.Length > 0 && pProfileItem.Width > 0 && pProfileItem.Thickness > 0)
          {
            List<Path3D> pPathList = ToWebPaths(outside, pProfile, trigo, keepLines);
            if (pPathList != null)
            {
              foreach (Path3D pPath in pPathList)
              {
                PartContour pContour = new PartContour();
                pContour.Plane = PartPlane.FrontWeb;
                pContour.Type = PartContourType.Inline;
                List<PartContour> pPartContours = part.GetToolings().Contours;
                // Circle alignment runs only when the part already holds exactly one contour, that
                // contour is Inline, and both it and the new path are circles.
                if (pPartContours != null && pPartContours.Count == 1)
                {
                  if (part.GetToolings().Contours[0].Type == PartContourType.Inline)
                  {
                    if (part.GetToolings().Contours[0].Contour.IsCircle() && pPath.IsCircle())
                    {
                      for (int i = 0; i < part.GetToolings().Contours[0].Contour.Curves.Count; i++)
                      {
                        Circle3D pCircle = part.GetToolings().Contours[0].Contour.Curves[i] as Circle3D;
                        if (pCircle != null)
                        {
                          // Centers on the existing circle and on the new path are both passed to
                          // Round(6) before their distance is measured.
                          pCircle.Center.Round(6);
                        }
                      }
    
                      for (int i = 0; i < pPath.Curves.Count; i++)
                      {
                        Circle3D pCircle = pPath.Curves[i] as Circle3D;
                        if (pCircle != null)
                        {
                          pCircle.Center.Round(6);
                        }
                      }

                      Circle3D pCircle0 = part.GetToolings().Contours[0].Contour.Curves[0] as Circle3D;
                      Circle3D pCircle1 = pPath.Curves[0] as Circle3D;
                      if (pCircle0 != null)
                      {
                        if (pCircle1 != null)
                        {
                          // A new center that is a small nonzero distance from the existing one is
                          // moved onto it. For example, at a distance of 0.5 the path is
                          // translated by existing center minus new center. A distance of 0, or of
                          // 2 or more, leaves the path where it is.
                          if (Point3D.Distance(pCircle0.Center, pCircle1.Center, 8) > 0 && Point3D.Distance(pCircle0.Center, pCircle1.Center, 8) < 2)
                          {
                            pPath.TransformBy(new Translation3D(new Vector3D(pCircle0.Center - pCircle1.Center)));
                            Circle3D pCircle;
                            for (int i = 0; i < pPath.Curves.Count; i++)
                            {
                              pCircle = pPath.Curves[i] as Circle3D;
                              if (pCircle != null)
                              {
                                // After the move, radii are rounded to two decimals, so 10.004
                                // becomes 10.
                                pCircle.Radius = Math.Round(pCircle.Radius, 2);
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
    
                pContour.Contour = pPath;
                pContour.Status = ToolingStatus.Normal;
                pContour.Process = PartContourProcess.Undefined;
                pContour.ToolCode = string.Empty;
    
                // ObjectData is read as a List<object> whose first item is a tuple of process,
                // status and tool code. DoNotMachine maps to ToolingStatus.DoNotMachine and any
                // other status maps to Normal. The process is converted with ToCam3D.
                if (pContour.Contour.ObjectData != null)
                {
                  List<object> pObjectDatas = pContour.Contour.ObjectData as List<object>;
                  if (pObjectDatas != null && pObjectDatas.Count > 0)
                  {
                    if (pObjectDatas[0] is Tuple<ContourProcess, ContourStatus, string>)
                    {
                      Tuple<ContourProcess, ContourStatus, string> pObjectData = (pObjectDatas[0] as Tuple<ContourProcess, ContourStatus, string>);
                      ContourStatus pContourStatus = pObjectData.Item2;
                      if (pContourStatus == ContourStatus.DoNotMachine)
                      {
                        pContour.Status = ToolingStatus.DoNotMachine;
                      }
                      else
                      {
                        pContour.Status = ToolingStatus.Normal;
                      }
    
                      pContour.Process = ToCam3D(pObjectData.Item1);
                      pContour.ToolCode = pObjectData.Item3;
                    }
                  }
    
                  // ObjectData is cleared whenever it was set, whether or not the tuple was found,
                  // so the stored contour carries no leftover data.
                  pContour.Contour.ObjectData = null;
                }
    
                if (pContour != null)
                {
                  part.AddTooling(pContour);
                }
              }
            }
          }
        }
      }
      else
      {
        // Other categories only require a positive length. Contours are produced for four planes
        // in turn: front web, top flange, bottom flange and back web.
        ProfileItem pProfileItem = part.GetProfileItem();
        if (pProfileItem != null)
        {
          Profile pProfile = pProfileItem.GetProfile();
          if (pProfile != null && pProfileItem.Length > 0)
          {
            // Each level works on its own clones of the outside contours, so no level receives
            // contour objects that were already passed to the call for an earlier level.
            List<CamContour> pContours = new List<CamContour>();
            foreach (CamContour pCamContour in outside)
            {
              pContours.Add((CamContour)pCamContour.Clone());
            }
    
            // The trigo flag is the negation of CCam.GetTrigo on this level's contour, taken from
            // the cloned list.
            List<Path3D> pPathList1 = ToLevelPaths(pContours, pProfile, Niveau.AME, !CCam.GetTrigo(CamHelper.GetContour(pContours, Niveau.AME)), keepLines);
            if (pPathList1 != null && pPathList1.Count > 0)
            {
              foreach (Path3D pPath1 in pPathList1)
              {
                // ObjectData is dropped without reading any process or status, so these toolings
                // use the PartContour constructor's values. Paths whose Curves is null are not
                // added.
                pPath1.ObjectData = null;
                if (pPath1.Curves != null)
                {
                  part.AddTooling(new PartContour(PartContourType.Inline, PartPlane.FrontWeb, pPath1));
                }
              }
            }
    
            pContours = new List<CamContour>();
            foreach (CamContour pCamContour in outside)
            {
              pContours.Add((CamContour)pCamContour.Clone());
            }
    
            // Same steps as the web level, with AILE_SUP results attached to the top flange plane.
            List<Path3D> pPathList2 = ToLevelPaths(pContours, pProfile, Niveau.AILE_SUP, !CCam.GetTrigo(CamHelper.GetContour(pContours, Niveau.AILE_SUP)), keepLines);
            if (pPathList2 != null && pPathList2.Count > 0)
            {
              foreach (Path3D pPath2 in pPathList2)
              {
                pPath2.ObjectData = null;
                if (pPath2.Curves != null)
                {
                  part.AddTooling(new PartContour(PartContourType.Inline, PartPlane.TopFlange, pPath2));
                }
              }
            }
    
            pContours = new List<CamContour>();
            foreach (CamContour pCamContour in outside)
            {
              pContours.Add((CamContour)pCamContour.Clone());
            }
    
            // Same steps again, with AILE_INF results attached to the bottom flange plane.
            List<Path3D> pPathList3 = ToLevelPaths(pContours, pProfile, Niveau.AILE_INF, !CCam.GetTrigo(CamHelper.GetContour(pContours, Niveau.AILE_INF)), keepLines);
            if (pPathList3 != null && pPathList3.Count > 0)
            {
              foreach (Path3D pPath3 in pPathList3)
              {
                pPath3.ObjectData = null;
                if (pPath3.Curves != null)
                {
                  part.AddTooling(new PartContour(PartContourType.Inline, PartPlane.BottomFlange, pPath3));
                }
              }
            }
    
            pContours = new List<CamContour>();
            foreach (CamContour pCamContour in outside)
            {
              pContours.Add((CamContour)pCamContour.Clone());
            }
    
            // Last pass: AME_ARRIERE results are attached to the back web plane.
            List<Path3D> pPathList4 = ToLevelPaths(pContours, pProfile, Niveau.AME_ARRIERE, !CCam.GetTrigo(CamHelper.GetContour(pContours, Niveau.AME_ARRIERE)), keepLines);
            if (pPathList4 != null && pPathList4.Count > 0)
            {
              foreach (Path3D pPath4 in pPathList4)
              {
                pPath4.ObjectData = null;
                if (pPath4.Curves != null)
                {
                  part.AddTooling(new PartContour(PartContourType.Inline, PartPlane.BackWeb, pPath4));
                }
              }
            }
          }
        }
      }
    }
    #endregion
}
}
