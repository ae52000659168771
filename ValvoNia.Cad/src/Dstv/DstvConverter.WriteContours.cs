/*
 * Turns a part's contour toolings into DSTV AK (outer contour) and IK (inner contour) entities and
 * then resets the export's length, and also its height for plates, from the AK points written. For
 * beams whose leadcuts, copes or cuts need rework, the part is first rebuilt through the CCam
 * model and converted back to Cam3D, and that rebuilt part's contours and leadcuts are then used
 * in place of the original's on each plane. The part's planes are then walked in enum order. Each
 * plane's contours, or a face outline chosen by the WriteFaces mode, are turned into path points.
 * In Automatic mode those points get face and chamfer remapping for L and U profiles. The method
 * reports success as a bool, and every exception is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Dstv
{
  public static partial class DstvConverter
  {
    /// <summary>
    /// Returns true when it runs to the end, including when contours are disabled or the part has
    /// no profile item, and false when any exception escapes the main body. Entities already added
    /// to dstv before a failure stay there. Null arguments throw before that catch is reached.
    /// </summary>
    internal static bool WriteContours(Part part, Dstv dstv, DstvExportOptions options)
    {
      if (part == null)
        throw new ArgumentNullException(nameof (part));
      if (dstv == null)
        throw new ArgumentNullException(nameof (dstv));
      if (options == null)
        throw new ArgumentNullException(nameof (options));
      // Everything below sits inside a catch-all, so a failure anywhere turns into a false result
      // rather than an exception.
      try
      {
        // With contours disabled or no profile item, nothing is written and the method still
        // returns true.
        if (options.Toolings.Contours.Enabled && part.GetPartProfileItem() != (ProfileItem) null)
        {
          PartProfileItem partProfileItem = part.GetPartProfileItem();
          if (partProfileItem != (ProfileItem) null)
          {
            // Stays null unless the CCam rebuild below produces a part. When it is set, its
            // toolings take over from the original part's toolings on every plane.
            Part part1 = (Part) null;
            // The rebuild is needed only for beams, and only in one of three cases: enabled
            // leadcuts are present; macros are present while copes are disabled; or breaks are
            // present while cuts are disabled.
            if (partProfileItem.ProfileType == ProfileType.Beam && (options.Toolings.Leadcuts.Enabled && part.GetToolings().Leadcuts != null && part.GetToolings().Leadcuts.Count > 0 || !options.Toolings.Copes.Enabled && part.GetToolings().Macros != null && part.GetToolings().Macros.Count > 0 || !options.Toolings.Cuts.Enabled && part.GetToolings().Breaks != null && part.GetToolings().Breaks.Count > 0))
            {
              // Failures in the rebuild are swallowed here, so export goes on with the original
              // part's toolings. If part1 was already assigned before the failure, it keeps that
              // value.
              try
              {
                CCam ccam = CamConverter.ToCam(part);
                if (ccam != null)
                {
                  bool flag = false;
                  // With copes disabled, every CCam contour and cope-like collection is emptied,
                  // so the regenerated contour no longer carries the macro shapes.
                  if (!options.Toolings.Copes.Enabled && part.GetToolings().Macros != null && part.GetToolings().Macros.Count > 0)
                  {
                    ccam.Outline.Clear();
                    ccam.Inline.Clear();
                    ccam.Grugeage.Clear();
                    ccam.Macro.Clear();
                    ccam.Notch.Clear();
                    flag = true;
                  }
                  // With cuts disabled, the four web and flange break values are set to zero and
                  // the contours are cleared, so regeneration yields a contour without end cuts.
                  if (!options.Toolings.Cuts.Enabled && part.GetToolings().Breaks != null && part.GetToolings().Breaks.Count > 0)
                  {
                    ccam.Break[CutLevel.Web, Side.Front] = 0.0;
                    ccam.Break[CutLevel.Web, Side.Back] = 0.0;
                    ccam.Break[CutLevel.Flange, Side.Front] = 0.0;
                    ccam.Break[CutLevel.Flange, Side.Back] = 0.0;
                    ccam.Outline.Clear();
                    ccam.Inline.Clear();
                    flag = true;
                  }
                  // The contour is regenerated and reoriented only when one of the clearing steps
                  // above ran. Without that, the cleared outlines would stay empty.
                  if (flag)
                  {
                    ccam.GenereContour();
                    ccam.OrientTrigo();
                  }
                  // A single X or Y symmetry is enough to drop the back web from the CCam model.
                  List<Cam3DItemSymmetry> symmetries = part.GetSymmetries();
                  if (symmetries != null && symmetries.Count > 0)
                  {
                    bool flag1 = false;
                    foreach (Cam3DItemSymmetry cam3DitemSymmetry in symmetries)
                    {
                      if (cam3DitemSymmetry.Symmetry == SymmetryType.SymmetryX || cam3DitemSymmetry.Symmetry == SymmetryType.SymmetryY)
                      {
                        flag1 = true;
                        break;
                      }
                    }
                    if (flag1)
                      ccam.RemoveBackWeb();
                  }
                  // num1 holds how far the outline's smallest X moves when leadcuts are folded
                  // into the contour. flag2 records that the fold happened, so the rebuilt part is
                  // shifted to match.
                  double num1 = 0.0;
                  bool flag2 = false;
                  if (options.Toolings.Leadcuts.Enabled && part.GetToolings().Leadcuts != null && part.GetToolings().Leadcuts.Count > 0)
                  {
                    ccam.OrientTrigo();
                    ccam.EpureContour();
                    // The outline's leftmost X is measured after orienting and cleaning up the
                    // contour, before the leadcuts are converted. Min throws on an empty outline,
                    // and that exception is swallowed by the rebuild's catch.
                    double num2 = ccam.Outline.Min<CamContour>((Func<CamContour, double>) (o => o.X));
                    ccam.ConvertLeadCutToInlineOutline();
                    ccam.EpureContour();
                    flag2 = true;
                    double num3 = ccam.Outline.Min<CamContour>((Func<CamContour, double>) (o => o.X));
                    // Worked example: a leftmost X of 0 before conversion and -40 after gives num1
                    // = 40. Only the absolute value is used later, so the sign of the shift does
                    // not matter.
                    num1 = num2 - num3;
                  }
                  // Converting back to Cam3D gives a project structure. Only its first part is
                  // used as the rebuilt part.
                  object obj = ccam.ConvertToCam3D();
                  if (obj != null)
                  {
                    Cam3D.Cam3D cam3D = (Cam3D.Cam3D) obj;
                    if (cam3D != (Cam3D.Cam3D) null)
                    {
                      part1 = cam3D.ProjectStructure.Parts.GetFirst();
                      if (part1 != (Part) null)
                      {
                        // The original part's transformations are copied onto the rebuilt part.
                        // This lets GetPlaneAfterAllTransformations resolve the same final faces
                        // for both parts.
                        PartTransformations transformations = part.GetTransformations();
                        if (transformations != null && ((Collection<Cam3DItemTransformation>) transformations).Count > 0)
                        {
                          foreach (Cam3DItemTransformation itemTransformation in transformations)
                            part1.AddTransformation(itemTransformation);
                        }
                        if (flag2)
                        {
                          // The rebuilt part is shifted in +X by the leadcut overhang measured
                          // above, so its geometry lines up with the original part's origin. Its
                          // profile dimensions are then recomputed.
                          Vector3D vector = new Vector3D(Math.Abs(num1), 0.0, 0.0);
                          part1.AddOffset(vector);
                          part1.UpdatePartProfileDimensions();
                          // This length is provisional. When any AK entity is written, the
                          // X-extent calculation at the end of the method overwrites it.
                          if (part1.GetPartProfileItem() != (ProfileItem) null)
                            dstv.StEntity.Length = part1.GetPartProfileItem().Length;
                        }
                      }
                    }
                  }
                }
              }
              catch
              {
              }
            }
            // Planes are visited in PartPlane declaration order. Each plane's AK entities are
            // appended before its IK entities.
            foreach (PartPlane partPlane in Enum.GetValues(typeof (PartPlane)))
            {
              PartPlane plane = partPlane;
              // Planes the profile does not have are skipped, and so is BackSection.
              if (part.GetProfile() != (Profile) null && part.GetProfile().HasFace(plane) && plane != PartPlane.BackSection)
              {
                // This ends the whole loop, not just this plane, so no plane declared after
                // FrontSection is ever visited.
                if (plane == PartPlane.FrontSection)
                  break;
                List<PartContour> partContourList = (List<PartContour>) null;
                // Only the plane filter is applied here, so inline contours are also picked up and
                // then skipped by the type check further down. When the rebuilt part has contours,
                // its list replaces this one outright, even if its list for this plane is empty.
                if (part.GetToolings() != null && ((Collection<PartTooling>) part.GetToolings()).Count > 0 && part.GetToolings().Contours != null && part.GetToolings().Contours.Count > 0)
                  partContourList = part.GetToolings().Contours.Where<PartContour>((Func<PartContour, bool>) (c => c.Plane == plane)).ToList<PartContour>();
                if (part1 != (Part) null && part1.GetToolings() != null && ((Collection<PartTooling>) part1.GetToolings()).Count > 0 && part1.GetToolings().Contours != null && part1.GetToolings().Contours.Count > 0)
                  partContourList = part1.GetToolings().Contours.Where<PartContour>((Func<PartContour, bool>) (c => c.Plane == plane)).ToList<PartContour>();
                // The face outline fallback applies only when a contour list exists and is empty
                // for this plane. A null list (neither part has any contours) gets no fallback. A
                // non-empty back web list is skipped entirely when the mode is
                // AlwaysForAllExceptBackWeb and the section type is not M. That skip also drops
                // the plane's inlines and leadcuts.
                if (partContourList != null && partContourList.Count == 0)
                {
                  Face3D face3D = (Face3D) null;
                  // Front web and both flanges take their face outline in the AlwaysForAll and
                  // AlwaysForAllExceptBackWeb modes. The back web takes it only in AlwaysForAll.
                  // Automatic mode never uses a face outline.
                  switch (plane)
                  {
                    case PartPlane.FrontWeb:
                      DstvWriteFaceMode writeFaces1 = options.Toolings.Contours.WriteFaces;
                      if (writeFaces1 != DstvWriteFaceMode.Automatic && (writeFaces1 == DstvWriteFaceMode.AlwaysForAll || writeFaces1 == DstvWriteFaceMode.AlwaysForAllExceptBackWeb))
                      {
                        face3D = partProfileItem.GetFace(plane);
                        break;
                      }
                      break;
                    case PartPlane.BackWeb:
                      if (options.Toolings.Contours.WriteFaces == DstvWriteFaceMode.AlwaysForAll)
                      {
                        face3D = partProfileItem.GetFace(plane);
                        break;
                      }
                      break;
                    case PartPlane.TopFlange:
                      DstvWriteFaceMode writeFaces3 = options.Toolings.Contours.WriteFaces;
                      if (writeFaces3 != DstvWriteFaceMode.Automatic && (writeFaces3 == DstvWriteFaceMode.AlwaysForAll || writeFaces3 == DstvWriteFaceMode.AlwaysForAllExceptBackWeb))
                      {
                        face3D = partProfileItem.GetFace(plane);
                        break;
                      }
                      break;
                    case PartPlane.BottomFlange:
                      DstvWriteFaceMode writeFaces4 = options.Toolings.Contours.WriteFaces;
                      if (writeFaces4 != DstvWriteFaceMode.Automatic && (writeFaces4 == DstvWriteFaceMode.AlwaysForAll || writeFaces4 == DstvWriteFaceMode.AlwaysForAllExceptBackWeb))
                      {
                        face3D = partProfileItem.GetFace(plane);
                        break;
                      }
                      break;
                  }
                  // A face with no outline curves leaves the list empty, and nothing is written
                  // for this plane.
                  if (face3D != null && face3D.Outline != null && face3D.Outline.Curves != null && face3D.Outline.Curves.Count > 0)
                  {
                    PartContour partContour = new PartContour(PartContourType.Outline, plane, face3D.Outline);
                    partContourList = new List<PartContour>() { partContour };
                  }
                }
                else if (plane == PartPlane.BackWeb && options.Toolings.Contours.WriteFaces == DstvWriteFaceMode.AlwaysForAllExceptBackWeb && partProfileItem.GetProfile().Type != SectionType.M)
                  continue;
                // The inline and opened-leadcut blocks below are nested in this check. They run
                // only for planes that ended up with at least one outline contour or face outline.
                if (partContourList != null && partContourList.Count > 0)
                {
                  foreach (PartContour partContour in partContourList)
                  {
                    // Contours marked DoNotMachine are left out, and so are inline contours.
                    // Inline contours are written as IK entities below.
                    if (partContour.Status != ToolingStatus.DoNotMachine && partContour.Type != PartContourType.Inline)
                    {
                      if (partContour.Path3D != null && partContour.Path3D.Curves != null && partContour.Path3D.Curves.Count > 0)
                      {
                        // Outer contours pass the contour radius option through to point
                        // generation. Inlines and leadcuts below pass false instead.
                        List<DstvExportPoint> pathPoints = DstvConverter.GetPathPoints(partContour, options.Toolings.Contours.ClockwiseOriented, options.Toolings.Chamfers.Enabled, options.Toolings.Contours.Radius);
                        if (pathPoints != null && pathPoints.Count > 0)
                        {
                          for (int index = 0; index < pathPoints.Count; ++index)
                          {
                            DstvExportPoint dstvExportPoint = pathPoints[index];
                            // One AK entity is made per path point. Start marks the first point of
                            // the path and Fin marks the last. With a single point, both are true.
                            // The face comes from the contour's plane after all transformations.
                            // The reference comes from the loop's plane, and the type is the
                            // point's own type.
                            AkEntity akEntity = new AkEntity(dstv)
                            {
                              Niv = DstvConverter.GetDstvFace(partContour.GetPlaneAfterAllTransformations()),
                              X = dstvExportPoint.X,
                              Y = dstvExportPoint.Y,
                              R = dstvExportPoint.R,
                              W1 = dstvExportPoint.W1,
                              Y1 = dstvExportPoint.Y1,
                              W2 = dstvExportPoint.W2,
                              Y2 = dstvExportPoint.Y2,
                              Typ = dstvExportPoint.Type != DstvContourType.UNKNOW ? dstvExportPoint.Type : DstvContourType.UNKNOW,
                              Ref = DstvConverter.GetContourRefFromOptions(options.Reference, plane),
                              Start = index == 0,
                              Fin = index == pathPoints.Count - 1,
                              WriteAllColumns = options.Toolings.Chamfers.WriteAllColumns
                            };
                            // Automatic mode remaps faces for L and U profiles. The contour's
                            // untransformed Plane is tested here, not the transformed plane used
                            // for Niv.
                            if (options.Toolings.Contours.WriteFaces == DstvWriteFaceMode.Automatic)
                            {
                              if (dstv.StEntity.Code_prf == DstvProfil.PRF_L)
                              {
                                // For an L profile whose web setting is v, front web points move
                                // to the WEB face. Any non-zero chamfer angle is negated, and its
                                // Y offset is mirrored across the web thickness. Example:
                                // thickness 10, W1 45 and Y1 3 become W1 -45 and Y1 7.
                                if (partContour.Plane == PartPlane.FrontWeb && options.Toolings.Holes.LWebValue == DstvNivStructure.v)
                                {
                                  akEntity.Niv = DstvNiv.WEB;
                                  if (Math.Abs(akEntity.W1) > 0.0)
                                  {
                                    akEntity.W1 *= -1.0;
                                    akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                  }
                                  if (Math.Abs(akEntity.W2) > 0.0)
                                  {
                                    akEntity.W2 *= -1.0;
                                    akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                  }
                                }
                                // For an L profile whose top flange setting is o, top flange
                                // points move to TOP_FLANGE. The same mirroring is applied, and it
                                // also uses the web thickness.
                                if (partContour.Plane == PartPlane.TopFlange && options.Toolings.Holes.LTopFlangeValue == DstvNivStructure.o)
                                {
                                  akEntity.Niv = DstvNiv.TOP_FLANGE;
                                  if (Math.Abs(akEntity.W1) > 0.0)
                                  {
                                    akEntity.W1 *= -1.0;
                                    akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                  }
                                  if (Math.Abs(akEntity.W2) > 0.0)
                                  {
                                    akEntity.W2 *= -1.0;
                                    akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                  }
                                }
                              }
                              else if (dstv.StEntity.Code_prf == DstvProfil.PRF_U && partContour.Plane == PartPlane.FrontWeb && options.Toolings.Holes.UWebValue == DstvNivStructure.v)
                              {
                                // For a U profile whose web setting is v, front web points move to
                                // the WEB face, with the same chamfer negation and mirroring
                                // across the web thickness.
                                akEntity.Niv = DstvNiv.WEB;
                                if (Math.Abs(akEntity.W1) > 0.0)
                                {
                                  akEntity.W1 *= -1.0;
                                  akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                }
                                if (Math.Abs(akEntity.W2) > 0.0)
                                {
                                  akEntity.W2 *= -1.0;
                                  akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                }
                              }
                            }
                            // Outer contour points go to the AK collection. This collection alone
                            // drives the length and height calculation after the loop.
                            dstv.AkCollection.Add(akEntity);
                          }
                        }
                      }
                    }
                  }
                  // Inline contours are picked by type and by the current plane. As with the outlines, the
                  // rebuilt part's list replaces the original when part1 has contours.
                  if (options.Toolings.Contours.InlinesEnabled)
                  {
                    // The list is filtered by both inline type and plane, so it never includes the
                    // outer contours handled above.
                    List<PartContour> list = (List<PartContour>) null;
                    if (part.GetToolings() != null && ((Collection<PartTooling>) part.GetToolings()).Count > 0 && part.GetToolings().Contours != null && part.GetToolings().Contours.Count > 0)
                      list = part.GetToolings().Contours.Where<PartContour>((Func<PartContour, bool>) (c => c.Type == PartContourType.Inline && c.Plane == plane)).ToList<PartContour>();
                    if (part1 != (Part) null && part1.GetToolings() != null && ((Collection<PartTooling>) part1.GetToolings()).Count > 0 && part1.GetToolings().Contours != null && part1.GetToolings().Contours.Count > 0)
                      list = part1.GetToolings().Contours.Where<PartContour>((Func<PartContour, bool>) (c => c.Type == PartContourType.Inline && c.Plane == plane)).ToList<PartContour>();
                    if (list != null && list.Count > 0)
                    {
                      foreach (PartContour partContour in list)
                      {
                        if (partContour.Status != ToolingStatus.DoNotMachine && partContour.Path3D != null && partContour.Path3D.Curves != null && partContour.Path3D.Curves.Count > 0)
                        {
                          // Radius handling is turned off for inline paths. The type is also fixed
                          // to UNKNOW below, whatever the point reports.
                          List<DstvExportPoint> pathPoints = DstvConverter.GetPathPoints(partContour, options.Toolings.Contours.ClockwiseOriented, options.Toolings.Chamfers.Enabled, false);
                          if (pathPoints != null && pathPoints.Count > 0)
                          {
                            for (int index = 0; index < pathPoints.Count; ++index)
                            {
                              DstvExportPoint dstvExportPoint = pathPoints[index];
                              AkEntity akEntity = new AkEntity(dstv)
                              {
                                Niv = DstvConverter.GetDstvFace(partContour.GetPlaneAfterAllTransformations()),
                                X = dstvExportPoint.X,
                                Y = dstvExportPoint.Y,
                                R = dstvExportPoint.R,
                                W1 = dstvExportPoint.W1,
                                Y1 = dstvExportPoint.Y1,
                                W2 = dstvExportPoint.W2,
                                Y2 = dstvExportPoint.Y2,
                                Typ = DstvContourType.UNKNOW,
                                Ref = DstvConverter.GetContourRefFromOptions(options.Reference, plane),
                                Start = index == 0,
                                Fin = index == pathPoints.Count - 1,
                                WriteAllColumns = options.Toolings.Chamfers.WriteAllColumns
                              };
                              // This applies the same Automatic-mode face remapping and chamfer
                              // mirroring as for the outer contours.
                              if (options.Toolings.Contours.WriteFaces == DstvWriteFaceMode.Automatic)
                              {
                                if (dstv.StEntity.Code_prf == DstvProfil.PRF_L)
                                {
                                  if (partContour.Plane == PartPlane.FrontWeb && options.Toolings.Holes.LWebValue == DstvNivStructure.v)
                                  {
                                    akEntity.Niv = DstvNiv.WEB;
                                    if (Math.Abs(akEntity.W1) > 0.0)
                                    {
                                      akEntity.W1 *= -1.0;
                                      akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                    }
                                    if (Math.Abs(akEntity.W2) > 0.0)
                                    {
                                      akEntity.W2 *= -1.0;
                                      akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                    }
                                  }
                                  if (partContour.Plane == PartPlane.TopFlange && options.Toolings.Holes.LTopFlangeValue == DstvNivStructure.o)
                                  {
                                    akEntity.Niv = DstvNiv.TOP_FLANGE;
                                    if (Math.Abs(akEntity.W1) > 0.0)
                                    {
                                      akEntity.W1 *= -1.0;
                                      akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                    }
                                    if (Math.Abs(akEntity.W2) > 0.0)
                                    {
                                      akEntity.W2 *= -1.0;
                                      akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                    }
                                  }
                                }
                                else if (dstv.StEntity.Code_prf == DstvProfil.PRF_U && partContour.Plane == PartPlane.FrontWeb && options.Toolings.Holes.UWebValue == DstvNivStructure.v)
                                {
                                  akEntity.Niv = DstvNiv.WEB;
                                  if (Math.Abs(akEntity.W1) > 0.0)
                                  {
                                    akEntity.W1 *= -1.0;
                                    akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                  }
                                  if (Math.Abs(akEntity.W2) > 0.0)
                                  {
                                    akEntity.W2 *= -1.0;
                                    akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                  }
                                }
                              }
                              // Inline contour points go to the IK collection, so they do not
                              // affect the length computed later.
                              dstv.IkCollection.Add(akEntity);
                            }
                          }
                        }
                      }
                    }
                  }
                  // When opened leadcuts are enabled, leadcut paths are written as IK entities as
                  // well. The same rule applies: the rebuilt part's leadcut list replaces the
                  // original's whenever part1 has leadcuts.
                  if (options.Toolings.Leadcuts.OpenedLeadcutsEnabled)
                  {
                    List<PartLeadcut> list = (List<PartLeadcut>) null;
                    if (part.GetToolings() != null && ((Collection<PartTooling>) part.GetToolings()).Count > 0 && part.GetToolings().Leadcuts != null && part.GetToolings().Leadcuts.Count > 0)
                      list = part.GetToolings().Leadcuts.Where<PartLeadcut>((Func<PartLeadcut, bool>) (c => c.Plane == plane)).ToList<PartLeadcut>();
                    if (part1 != (Part) null && part1.GetToolings() != null && ((Collection<PartTooling>) part1.GetToolings()).Count > 0 && part1.GetToolings().Leadcuts != null && part1.GetToolings().Leadcuts.Count > 0)
                      list = part1.GetToolings().Leadcuts.Where<PartLeadcut>((Func<PartLeadcut, bool>) (c => c.Plane == plane)).ToList<PartLeadcut>();
                    if (list != null && list.Count > 0)
                    {
                      foreach (PartLeadcut partLeadcut in list)
                      {
                        if (partLeadcut.Status != ToolingStatus.DoNotMachine && partLeadcut.Path3D != null && partLeadcut.Path3D.Curves != null && partLeadcut.Path3D.Curves.Count > 0)
                        {
                          // Leadcut paths use the contour orientation and chamfer options, with
                          // radius handling turned off.
                          List<DstvExportPoint> pathPoints = DstvConverter.GetPathPoints(partLeadcut, options.Toolings.Contours.ClockwiseOriented, options.Toolings.Chamfers.Enabled, false);
                          if (pathPoints != null && pathPoints.Count > 0)
                          {
                            for (int index = 0; index < pathPoints.Count; ++index)
                            {
                              DstvExportPoint dstvExportPoint = pathPoints[index];
                              AkEntity akEntity = new AkEntity(dstv)
                              {
                                Niv = DstvConverter.GetDstvFace(partLeadcut.GetPlaneAfterAllTransformations()),
                                X = dstvExportPoint.X,
                                Y = dstvExportPoint.Y,
                                R = dstvExportPoint.R,
                                W1 = dstvExportPoint.W1,
                                Y1 = dstvExportPoint.Y1,
                                W2 = dstvExportPoint.W2,
                                Y2 = dstvExportPoint.Y2,
                                Typ = DstvContourType.UNKNOW,
                                Ref = DstvConverter.GetContourRefFromOptions(options.Reference, plane),
                                Start = index == 0,
                                Fin = index == pathPoints.Count - 1,
                                WriteAllColumns = options.Toolings.Chamfers.WriteAllColumns
                              };
                              // This applies the same Automatic-mode remapping, tested against the
                              // leadcut's untransformed plane.
                              if (options.Toolings.Contours.WriteFaces == DstvWriteFaceMode.Automatic)
                              {
                                if (dstv.StEntity.Code_prf == DstvProfil.PRF_L)
                                {
                                  if (partLeadcut.Plane == PartPlane.FrontWeb && options.Toolings.Holes.LWebValue == DstvNivStructure.v)
                                  {
                                    akEntity.Niv = DstvNiv.WEB;
                                    if (Math.Abs(akEntity.W1) > 0.0)
                                    {
                                      akEntity.W1 *= -1.0;
                                      akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                    }
                                    if (Math.Abs(akEntity.W2) > 0.0)
                                    {
                                      akEntity.W2 *= -1.0;
                                      akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                    }
                                  }
                                  if (partLeadcut.Plane == PartPlane.TopFlange && options.Toolings.Holes.LTopFlangeValue == DstvNivStructure.o)
                                  {
                                    akEntity.Niv = DstvNiv.TOP_FLANGE;
                                    if (Math.Abs(akEntity.W1) > 0.0)
                                    {
                                      akEntity.W1 *= -1.0;
                                      akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                    }
                                    if (Math.Abs(akEntity.W2) > 0.0)
                                    {
                                      akEntity.W2 *= -1.0;
                                      akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                    }
                                  }
                                }
                                else if (dstv.StEntity.Code_prf == DstvProfil.PRF_U && partLeadcut.Plane == PartPlane.FrontWeb && options.Toolings.Holes.UWebValue == DstvNivStructure.v)
                                {
                                  akEntity.Niv = DstvNiv.WEB;
                                  if (Math.Abs(akEntity.W1) > 0.0)
                                  {
                                    akEntity.W1 *= -1.0;
                                    akEntity.Y1 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y1;
                                  }
                                  if (Math.Abs(akEntity.W2) > 0.0)
                                  {
                                    akEntity.W2 *= -1.0;
                                    akEntity.Y2 = partProfileItem.GetProfile().GetWebThickness() - akEntity.Y2;
                                  }
                                }
                              }
                              // Leadcut points share the IK collection with inline contours, after
                              // the plane's inlines.
                              dstv.IkCollection.Add(akEntity);
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            // Only AK points are measured here. When no outer contour was written, the length and
            // height stay as they were.
            if (dstv.AkCollection != null && dstv.AkCollection.Count > 0)
            {
              double num3 = dstv.AkCollection.Min<AkEntity>((Func<AkEntity, double>) (p => p.X));
              double num4 = dstv.AkCollection.Max<AkEntity>((Func<AkEntity, double>) (p => p.X));
              // The length becomes the X span of all AK points across every face. Example: X
              // values from -40 to 1160 give a length of 1200.
              dstv.StEntity.Length = Math.Abs(num4 - num3);
              // For plates, the Y span of the AK points also becomes the profile height.
              if (partProfileItem.ProfileType == ProfileType.Plate)
              {
                double num1 = dstv.AkCollection.Min<AkEntity>((Func<AkEntity, double>) (p => p.Y));
                double num2 = dstv.AkCollection.Max<AkEntity>((Func<AkEntity, double>) (p => p.Y));
                dstv.StEntity.Profil_height = Math.Abs(num2 - num1);
              }
            }
          }
        }
        // Reached on success, and also when contours are disabled or the part has no profile item.
        return true;
      }
      catch
      {
      }
      // Reached only when an exception was swallowed by the outer catch.
      return false;
    }
  }
}
