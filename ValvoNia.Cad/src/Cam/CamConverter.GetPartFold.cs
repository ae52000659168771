/*
 * Converts CAM fold, cambering and scribing records into 3D tooling objects placed against the
 * part's profile. GetPartFold maps a fold's plane level to a 3D plane, moves its two rounded
 * endpoints into profile space and orients the resulting segment. GetPartToolingFromCamUnknown
 * hands matching unknown blocks to GetPartCambering, which reads a deflection from the raw line.
 * GetPartToolingFromCamPath takes runs of CAM path points from GetPartScribing, which builds them
 * into Path3D scribings with their process, plane, status, type and reference, and adds each one
 * to the part.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Collections.Generic;
using System.Linq;
using Math = ValvoNia.Base.Tools.Math;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Class for converting CAM data into 3D objects
    /// </summary>
    public static partial class CamConverter
    {
        /// <summary>
        /// Gets a PartFold from a CamFold
        /// </summary>
        /// <param name="part">The part to which belongs the fold</param>
        /// <param name="camFold">The CAM fold to use for generating a 3D fold</param>
        /// <returns></returns>
        static private PartFold GetPartFold(Part part, CamFold camFold)
        {
            if (part is null) throw new ArgumentNullException("part");
            if (camFold is null) throw new ArgumentNullException("camFold");

            // The fold is created only when the level is not the back web and the part has a
            // profile; in every other case the method falls through to the final null return.
            PartFold fold = null;
            Profile profile = part.GetProfile();
            if (camFold.niv != Niveau.AME_ARRIERE)
            {
                if (profile != null)
                {
                    fold = new PartFold();
                    Segment3D segment = null;
                    Point3D p0 = null;
                    Point3D p1 = null;

                    switch (camFold.niv)
                    {
                        case Niveau.AME:
                            {
                                // Web folds keep the CAM X and Y in the z = 0 plane, rounded to
                                // two decimals; for example, StartX 120.456 becomes 120.46.
                                p0 = new Point3D(Math.Round(camFold.StartX, 2), Math.Round(camFold.StartY, 2), 0);
                                p1 = new Point3D(Math.Round(camFold.EndX, 2), Math.Round(camFold.EndY, 2), 0);
                                fold.Plane = PartPlane.FrontWeb;
                                break;
                            }
                        case Niveau.AME_ARRIERE:
                            {
                                p0 = new Point3D(Math.Round(camFold.StartX, 2), Math.Round(camFold.StartY, 2), 0);
                                p1 = new Point3D(Math.Round(camFold.EndX, 2), Math.Round(camFold.EndY, 2), 0);
                                fold.Plane = PartPlane.BackWeb;
                                break;
                            }
                        case Niveau.AILE_SUP:
                            {
                                // Flange folds put the CAM Y value on the 3D Z axis with Y = 0, so
                                // the fold is drawn in the XZ plane before conversion.
                                p0 = new Point3D(Math.Round(camFold.StartX, 2), 0, Math.Round(camFold.StartY, 2));
                                p1 = new Point3D(Math.Round(camFold.EndX, 2), 0, Math.Round(camFold.EndY, 2));
                                fold.Plane = PartPlane.TopFlange;
                                break;
                            }
                        case Niveau.AILE_INF:
                            {
                                p0 = new Point3D(Math.Round(camFold.StartX, 2), 0, Math.Round(camFold.StartY, 2));
                                p1 = new Point3D(Math.Round(camFold.EndX, 2), 0, Math.Round(camFold.EndY, 2));
                                fold.Plane = PartPlane.BottomFlange;
                                break;
                            }
                    }

                    // Both endpoints go through the same profile and plane, so they share one
                    // reference frame before they are compared.
                    var v0 = Cam3DHelper.GetCam3DPoint(p0, profile, false, fold.Plane);
                    var v1 = Cam3DHelper.GetCam3DPoint(p1, profile, false, fold.Plane);

                    // When the two converted points compare equal, no fold line is set, but the
                    // fold still receives its type, angle, radius and status and is returned.
                    if (v0 != v1)
                    {
                        segment = new Segment3D(v0, v1);
                        // The category decides how the web fold line is placed in depth. The
                        // flange case uses only the flange thickness.
                        Profile_Category category = profile.GetProfileCategory();
                        PartPlane foldPlane = fold.Plane;
                        if (foldPlane == PartPlane.FrontWeb || foldPlane == PartPlane.BackWeb)
                        {
                            // For squared tubes and the listed HE-type sections, web folds are
                            // pinned to Z = 0. Other sections are moved down by half the web
                            // thickness; for example, a 10 mm web lowers both Z values by 5.
                            if (category == Profile_Category.SquaredTube ||
                                profileCat == ElementsConvertor.strHEA || category == Profile_Category.HEA ||
                                profileCat == ElementsConvertor.strHEB || category == Profile_Category.HEB ||
                                profileCat == ElementsConvertor.strHEM || category == Profile_Category.HEM ||
                                profileCat == ElementsConvertor.strPAext)
                            {
                                segment.P0.Z = 0;
                                segment.P1.Z = 0;
                            }
                            else
                            {
                                segment.P0.Z -= profile.GetWebThickness(false) / 2;
                                segment.P1.Z -= profile.GetWebThickness(false) / 2;
                            }
                        }
                        else if (foldPlane == PartPlane.TopFlange || foldPlane == PartPlane.BottomFlange)
                        {
                            // Flange fold lines move in negative Y by half the flange thickness,
                            // which puts them at the flange mid-plane offset used here.
                            segment.P0.Y -= profile.GetFlangeThickness(false) / 2;
                            segment.P1.Y -= profile.GetFlangeThickness(false) / 2;
                        }
                        // Definition de l'orientation du segment de p0 => p1
                        if (v0.X == v1.X)
                        {
                            if (Vector3D.AreCoincident(Vector3D.NegativeAxisY, segment.Direction))
                            {
                                segment.Reverse();
                            }
                        }
                        else
                        {
                            if (segment.Direction.X < 0)
                            {
                                segment.Reverse();
                            };
                        }

                        // The fold line is a single-segment path, built after the Z or Y offset
                        // and the reversal have been applied.
                        fold.FoldLine = new Path3D(segment);
                    }

                    // Straight is the fallback, so a CAM fold type outside the two handled cases
                    // still yields a straight fold.
                    fold.Type = PartFoldType.Straight;


                    switch (camFold.Type)
                    {
                        case CamFoldType.Straight:
                            {
                                fold.Type = PartFoldType.Straight;
                                break;
                            }
                        case CamFoldType.Rounded:
                            {
                                fold.Type = PartFoldType.Rounded;
                                break;
                            }
                    }
                    // The angle is rounded to two decimals, the same precision as the endpoints.
                    fold.Angle = Math.Round(camFold.Angle, 2);
                    // Only rounded folds keep a radius. Straight folds always get 0, whatever
                    // radius the CAM record carries.
                    if (fold.Type == PartFoldType.Rounded)
                    {
                        fold.Radius = Math.Round(camFold.Radius, 2);
                    }
                    else
                    {
                        fold.Radius = 0;
                    }

                    // A CAM status other than Normal or DoNotMachine leaves the fold's Status at
                    // whatever PartFold sets by default.
                    switch (camFold.Status)
                    {
                        case FoldStatus.Normal:
                            {
                                fold.Status = ToolingStatus.Normal;
                                break;
                            }
                        case FoldStatus.DoNotMachine:
                            {
                                fold.Status = ToolingStatus.DoNotMachine;
                                break;
                            }
                    }
                    return fold;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the list of Tooling from a list of CamUnknown
        /// </summary>
        /// <param name="part">The part on which to add created tooling</param>
        /// <param name="list">The list of CamUnknown to convert</param>
        static private void GetPartToolingFromCamUnknown(Part part, List<CamUnknown> list)
        {
            if (part is null) throw new ArgumentNullException("part");
            if (list is null) throw new ArgumentNullException("list");

            // Without a profile the list is ignored and the part is left unchanged.
            if (part.GetProfile() != null)
            {
                foreach (var camUnknown in list)
                {
                    // Only entries whose bloc matches this key are treated as cambering. All other
                    // entries are skipped.
                    if (camUnknown.GetBloc() == jm.fwd(62739))
                    {
                        // Each valid cambering is added to the part straight away, so entries
                        // converted before a failure stay on the part.
                        PartCambering cambering = GetPartCambering(part, camUnknown);
                        if (cambering != null)
                        {
                            part.AddTooling(cambering);
                        }
                        else
                        {
                            // On a failed conversion, the matching block of the part's CAM data is
                            // marked InError and the method returns, so any later entries are not
                            // converted.
                            var camPart = part.GetCam();
                            // When the part has no CAM data, break leaves the loop and the method
                            // ends without marking an error.
                            if (camPart is null) break;
                            camPart.Blocks[jm.fwd(62739)] = CamConversionStatus.InError;
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gets a PartCambering from a CamUnknown.
        /// /!\ This is not a real parsing.
        /// </summary>
        /// <param name="part">The Part on which the needs of converting</param>
        /// <param name="camUnknown">The CamUnknown where do get the Cambering</param>
        /// <returns>A new PartCambering coming from CamUnknown</returns>
        static private PartCambering GetPartCambering(Part part, CamUnknown camUnknown)
        {
            if (part is null) throw new ArgumentNullException("part");
            if (camUnknown is null) throw new ArgumentNullException("camUnknown");

            // The result is null only when the part has no profile. Otherwise a cambering object
            // is always returned, even when no deflection can be read.
            PartCambering cambering = null;
            if (part.GetProfile() != null)
            {
                cambering = new PartCambering();
                // The deflection is taken from the second space-separated token of the raw line.
                const int f2 = 1;
                // The split uses single spaces, so repeated spaces produce empty tokens. For
                // example, "A  5" splits into "A", "" and "5", and the empty second token fails to
                // parse.
                string[] arr = camUnknown.GetLigne().Split(' ');
                double fleche;
                // double.TryParse uses the current culture. When there are fewer than two tokens
                // or the parse fails, Deflection keeps its default; for example, "X 12.5" gives
                // 12.5 where the culture uses a period as the decimal separator.
                if (arr.Length >= 2 && double.TryParse(arr[f2], out fleche))
                {
                    cambering.Deflection = fleche;
                }
            }
            return cambering;
        }
        /// <summary>
        /// Gets the list of Tooling from a list of CamPath
        /// </summary>
        /// <param name="part">The part on which do add tooling</param>
        /// <param name="list">The list of CamPath to convert</param>
        static private void GetPartToolingFromCamPath(Part part, List<CamPath> list)
        {
            if (part is null) throw new ArgumentNullException("part");
            if (list is null) throw new ArgumentNullException("list");

            // The profile is read once and passed down so that every scribing is placed against
            // the same section.
            var profile = part.GetProfile();
            if (profile != null)
            {
                // Each returned scribing is added in the order its run appeared in the CAM list.
                List<PartScribing> newList = GetPartScribing(list, profile);
                if (newList != null && newList.Count > 0)
                {
                    foreach (var ps in newList)
                    {
                        part.AddTooling(ps);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the list of PartScribing from teh list of CamPath
        /// </summary>
        /// <param name="camList">The list of CamPath to convert</param>
        /// <param name="profile">The profile used as reference</param>
        /// <returns></returns>
        static private List<PartScribing> GetPartScribing(List<CamPath> camList, Profile profile)
        {
            if (camList is null) throw new ArgumentNullException("camList");

            // Accumulates only the finished, non-degenerate scribings and is returned even when it
            // is empty.
            List<PartScribing> list = new List<PartScribing>();
            PartScribing ps = null;

            // Collects the rounded points of the run in progress until an End flag or the last
            // list entry closes it.
            List<CamPath> tmpList = new List<CamPath>();
            CamPath cp = null;
            CamPath tmpPath = null;

            // Consecutive CAM points form one scribing. For example, with End set only on index 2
            // of a five-entry list, the runs are 0–2 and 3–4.
            for (int i = 0; i < camList.Count; i++)
            {
                cp = camList[i];

                // Copies each point with coordinates, radius and V0–V4 rounded to four decimals,
                // so the input entries themselves are not altered.
                tmpPath = new CamPath();
                tmpPath.X = Math.Round(cp.X, 4);
                tmpPath.Y = Math.Round(cp.Y, 4);
                tmpPath.Z = Math.Round(cp.Z, 4);
                tmpPath.Radius = Math.Round(cp.Radius, 4);
                tmpPath.V0 = Math.Round(cp.V0, 4);
                tmpPath.V1 = Math.Round(cp.V1, 4);
                tmpPath.V2 = Math.Round(cp.V2, 4);
                tmpPath.V3 = Math.Round(cp.V3, 4);
                tmpPath.V4 = Math.Round(cp.V4, 4);
                tmpPath.Chamfer = cp.Chamfer;
                tmpPath.Status = cp.Status;
                tmpPath.Probe = cp.Probe;
                tmpPath.niv = cp.niv;
                tmpPath.End = cp.End;
                tmpPath.ProcessQuality = cp.ProcessQuality;
                tmpPath.Depth = cp.Depth;
                tmpPath.ToolDescription = cp.ToolDescription;
                tmpList.Add(tmpPath);

                // The last entry closes a run even without an End flag, so trailing points are not
                // dropped.
                if (cp.End || i == camList.Count - 1)
                {
                    // GetPartPath turns the whole run into a polyline against the profile. Runs
                    // that yield no path or no curves are discarded.
                    Path3D polyline = GetPartPath(tmpList, profile, false);

                    if (polyline != null && polyline.Curves.Count > 0)
                    {
                        ps = new PartScribing();
                        // Process, plane, status, type, reference and tool description are all
                        // taken from the closing entry of the run, not from its first point.
                        switch (cp.ScribingProcess)
                        {
                            case ScribingProcess.Milling:
                                ps.Process = PartScribingProcess.Milling;
                                break;
                            case ScribingProcess.Plasma:
                                ps.Process = PartScribingProcess.Plasma;
                                break;
                            case ScribingProcess.Inkjet:
                                ps.Process = PartScribingProcess.Inkjet;
                                break;
                            case ScribingProcess.DotMarking:
                                ps.Process = PartScribingProcess.DotMarking;
                                break;
                            default:
                                ps.Process = PartScribingProcess.Undefined;
                                break;
                        }

                        ps.Path = polyline;
                        // The curves are refreshed after the path is assigned and before any
                        // translation is applied.
                        ps.Path.UpdateCurves(true);
                        // ToCam3D converts the CAM process quality into the 3D tooling's quality
                        // value.
                        ps.ProcessQuality = ToCam3D(cp.ProcessQuality);
                        ps.Depth = cp.Depth;
                        // Position sur le levier
                        PartPlane plane = PartPlane.FrontWeb;
                        switch (cp.niv)
                        {
                            case Niveau.AME:
                                plane = PartPlane.FrontWeb;
                                break;
                            case Niveau.AME_ARRIERE:
                                plane = PartPlane.BackWeb;
                                break;
                            case Niveau.AILE_SUP:
                                plane = PartPlane.TopFlange;
                                break;
                            case Niveau.AILE_INF:
                                plane = PartPlane.BottomFlange;
                                break;
                            case Niveau.INTERNAL_AILE_SUP:
                                plane = PartPlane.InternalTopFlange;
                                break;
                            case Niveau.INTERNAL_AILE_INF:
                                plane = PartPlane.InternalBottomFlange;
                                break;
                        }
                        ps.Plane = plane;
                        if (ps.Path != null)
                        {
                            if (ps.Path.Curves != null)
                            {
                                if (ps.Path.Curves.Count > 0)
                                {
                                    // Only front-web scribings on BF sections get a depth
                                    // correction. All other paths keep the Z values produced by
                                    // GetPartPath.
                                    if (plane == PartPlane.FrontWeb)
                                    {
                                        if (profile.Type == SectionType.BF)
                                        {
                                            Point3D tmpP = (Point3D)ps.Path.Curves[0].StartPoint.Clone();
                                            // The target depth is the thickness at the first point
                                            // minus half the web thickness. For example, a
                                            // thickness of 20 and a web of 8 give zAme = 16.
                                            double zAme = profile.GetThickness(tmpP, 0, PartPlane.FrontWeb, true) - profile.GetWebThickness(false) / 2;
                                            // The whole path is shifted in Z so that its first
                                            // point lands on zAme. Gaps below 0.0001 are ignored,
                                            // which avoids needless transforms.
                                            if (System.Math.Abs(zAme - tmpP.Z) >= 0.0001)
                                            {
                                                Translation3D t = new Translation3D(new Vector3D(0, 0, zAme - tmpP.Z));
                                                ps.Path.TransformBy(t);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The status is compared as an integer: 0 maps to Normal and 1 to
                        // DoNotMachine. Any other value leaves Status at the PartScribing default.
                        int status = Convert.ToInt32(cp.Status);
                        switch (status)
                        {
                            case 0:
                                {
                                    ps.Status = ToolingStatus.Normal;
                                    break;
                                }
                            case 1:
                                {
                                    ps.Status = ToolingStatus.DoNotMachine;
                                    break;
                                }
                        }

                        // Mise à jour de la typologie de tracé
                        switch (cp.Type)
                        {
                            // Each known scribing type maps one to one onto its 3D counterpart.
                            // Unknown values fall back to Undefined.
                            case ScribingType.Undefined:
                                {
                                    ps.Type = PartScribingType.Undefined;
                                    break;
                                }
                            case ScribingType.Manual:
                                {
                                    ps.Type = PartScribingType.Manual;
                                    break;
                                }
                            case ScribingType.Assembly:
                                {
                                    ps.Type = PartScribingType.Assembly;
                                    break;
                                }
                            case ScribingType.Cut:
                                {
                                    ps.Type = PartScribingType.Cut;
                                    break;
                                }
                            case ScribingType.Marking:
                                {
                                    ps.Type = PartScribingType.Marking;
                                    break;
                                }
                            case ScribingType.Welding:
                                {
                                    ps.Type = PartScribingType.Welding;
                                    break;
                                }
                            case ScribingType.Bending:
                                {
                                    ps.Type = PartScribingType.Bending;
                                    break;
                                }
                            case ScribingType.Drilling:
                                {
                                    ps.Type = PartScribingType.Drilling;
                                    break;
                                }
                            case ScribingType.ErectionMark:
                                {
                                    ps.Type = PartScribingType.ErectionMark;
                                    break;
                                }
                            case ScribingType.PartEdge:
                                {
                                    ps.Type = PartScribingType.PartEdge;
                                    break;
                                }
                            default:
                                {
                                    ps.Type = PartScribingType.Undefined;
                                    break;
                                }
                        }
                        // Mise à jour de la référence du tracé
                        switch (cp.Probe)
                        {
                            // The probe position becomes the scribing reference (top, middle or
                            // bottom). Null and unknown probes both give Undefined.
                            case ValvoNia.Cad.Cam.Blocs.PathProbe.Null:
                                {
                                    ps.Reference = PartScribingReference.Undefined;
                                    break;
                                }
                            case ValvoNia.Cad.Cam.Blocs.PathProbe.Haut:
                                {
                                    ps.Reference = PartScribingReference.Top;
                                    break;
                                }
                            case ValvoNia.Cad.Cam.Blocs.PathProbe.Milieu:
                                {
                                    ps.Reference = PartScribingReference.Middle;
                                    break;
                                }
                            case ValvoNia.Cad.Cam.Blocs.PathProbe.Bas:
                                {
                                    ps.Reference = PartScribingReference.Bottom;
                                    break;
                                }
                            default:
                                {
                                    ps.Reference = PartScribingReference.Undefined;
                                    break;
                                }
                        }
                        ps.ToolDescription = cp.ToolDescription;

                        // Paths that collapse within 1E-06 are dropped after being fully built, so
                        // they never reach the returned list.
                        if (!ps.Path.IsDegenerated(1E-06))
                        {
                            list.Add(ps);
                        }
                    }

                    // The buffer is reset after every closed run, whether or not it produced a
                    // scribing, so the points never carry over into the next run.
                    tmpList = new List<CamPath>();
                }
            }

            // The list is empty when no run gave a usable, non-degenerate path.
            return list;
        }
    }
}
