/*
 * Turns a part's CAM marks and folds into 3D tooling attached to that part: markings from marks,
 * scribed segments from straight folds and fold tooling from angled folds. Each converter checks
 * its arguments, needs the part's profile, maps the web or flange level of each item to a part
 * plane, rounds coordinates to two decimals and converts them with Cam3DHelper.GetCam3DPoint
 * before calling AddTooling. A fold list can be given to both CreateFromFolds and
 * CreateFromNotches, since the first keeps only zero-angle folds and the second only the others. A
 * scribe or web-level fold that cannot be built sets an error status on the part's CAM block and
 * stops that conversion.
 */
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Defines a CamConverter.
    /// </summary>
    public static partial class CamConverter
    {
        /// <summary>
        /// Converts all marks of a part into 3D tooling.
        /// </summary>
        /// <param name="p_oPart">Part receiving the markings.</param>
        /// <param name="l_LiCamMark">Marks to convert.</param>
        /// <exception cref="System.ArgumentNullException">The part or the marks are not defined.</exception>
        private static void CreateFromMark(Part p_oPart, List<CamMark> l_LiCamMark)
        {
            MarkType l_eMarkType;

            // List.Sort reorders the caller's list in place, and the MarkComparer order matters
            // below: the first automatic mark in this order becomes the marking that absorbs the
            // texts of the manual marks after it.
            l_LiCamMark.Sort(new MarkComparer());

            if (p_oPart == null)
            {
                throw new System.ArgumentNullException("Part is not defined");
            }

            if (l_LiCamMark == null)
            {
                throw new System.ArgumentNullException("Da marks is not defined");
            }

            // Profile of the part.
            ProfileItem l_oProfileItem = p_oPart.GetProfileItem();
            // Without a profile item or a profile no marking is added and no error is raised.
            if (l_oProfileItem != null)
            {
                Profile p_oProfile = l_oProfileItem.GetProfile();
                if (p_oProfile != null)
                {
                    // First automatic marking, collecting the texts of the following manual marks.
                    PartMarking l_oAutoPartMarking = null;

                    // Example with the sorted marks [Auto "A", Manual "M1", Manual "M2"]: one
                    // marking is added with text "M2", newline, "M1", newline, "A". Manual marks
                    // sorted before the first automatic mark, and any later automatic mark, each
                    // become their own marking.
                    foreach (CamMark l_oCamMark in l_LiCamMark)
                    {
                        // Both automatic statuses count as automatic. Any other status, including
                        // Normal and DoNotMachine, is handled as a manual mark.
                        bool l_AutoMark = (l_oCamMark.Status == MarkStatus.AutoWithoutLocation || l_oCamMark.Status == MarkStatus.AutoWithLocation) ? true : false;
                        if (l_AutoMark == false)
                        {
                            if (l_oAutoPartMarking != null)
                            {
                                // Each absorbed manual text is put in front of the existing text,
                                // so absorbed texts read in reverse sort order above the automatic
                                // text. The absorbed mark creates no marking of its own.
                                l_oAutoPartMarking.Text = l_oCamMark.Text + System.Environment.NewLine + l_oAutoPartMarking.Text;
                                continue;
                            }
                        }

                        PartMarking l_oPartMarking = new PartMarking();

                        if (l_AutoMark == true)
                        {
                            // Only the first automatic mark is kept as the collector. Later
                            // automatic marks are converted normally but do not collect texts.
                            if (l_oAutoPartMarking == null)
                            {
                                l_oAutoPartMarking = l_oPartMarking;
                            }
                        }

                        // FrontWeb is also the plane for any level not listed in the switch.
                        PartPlane l_ePartPlane = PartPlane.FrontWeb;

                        switch (l_oCamMark.niv)
                        {
                            case Niveau.AME:
                                l_ePartPlane = PartPlane.FrontWeb;
                                break;
                            case Niveau.AME_ARRIERE:
                                l_ePartPlane = PartPlane.BackWeb;
                                break;
                            case Niveau.AILE_SUP:
                                l_ePartPlane = PartPlane.TopFlange;
                                break;
                            case Niveau.AILE_INF:
                                l_ePartPlane = PartPlane.BottomFlange;
                                break;
                        }
                        // The mark position is rounded to two decimals on each axis and then
                        // converted for the profile on the chosen plane. The true argument differs
                        // from the false used for scribe points.
                        Point3D p_oPoint = Cam3DHelper.GetCam3DPoint(new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                            Math.Round(l_oCamMark.X, 2, false),
                            Math.Round(l_oCamMark.Y, 2, false),
                            Math.Round(l_oCamMark.Z, 2, false)),
                            p_oProfile, true, l_ePartPlane);

                        l_oPartMarking.Process = ToCam3D(l_oCamMark.Process);

                        // A height of zero or less falls back to the global default marking
                        // height. A positive height is kept, rounded to two decimals.
                        if (l_oCamMark.Height > 0)
                        {
                            l_oPartMarking.Height = Math.Round(l_oCamMark.Height, 2, false);
                        }
                        else
                        {
                            l_oPartMarking.Height = ValvoNia.Base.Param.DefaultMarkingHeight;
                        }

                        l_oPartMarking.Angle = Math.Round(l_oCamMark.Angle, 2, false);
                        // Markings are always given a depth of 0.
                        l_oPartMarking.Depth = 0;
                        l_eMarkType = l_oCamMark.Type;
                        switch (l_eMarkType)
                        {
                            case MarkType.Manual:
                                l_oPartMarking.Type = PartMarkingType.Manual;
                                break;
                            case MarkType.Assembly:
                                l_oPartMarking.Type = PartMarkingType.Assembly;
                                break;
                            case MarkType.ErectionMark:
                                l_oPartMarking.Type = PartMarkingType.ErectionMark;
                                break;
                            // Automatic leaves Type unchanged here. For the two automatic
                            // statuses, the status switch below sets Type anyway.
                            case MarkType.Automatic:
                                break;
                            default:
                                l_oPartMarking.Type = PartMarkingType.Undefined;
                                break;
                        }

                        l_oPartMarking.Plane = l_ePartPlane;
                        l_oPartMarking.Point = p_oPoint;

                        // This switch runs after the type switch, so an automatic status overrides
                        // the type taken from MarkType. A status not listed leaves Status
                        // unchanged.
                        MarkStatus l_eMarkStatus = l_oCamMark.Status;
                        switch (l_eMarkStatus)
                        {
                            case MarkStatus.Normal:
                                l_oPartMarking.Status = ToolingStatus.Normal;
                                break;
                            case MarkStatus.DoNotMachine:
                                l_oPartMarking.Status = ToolingStatus.DoNotMachine;
                                break;
                            case MarkStatus.AutoWithoutLocation:
                                l_oPartMarking.Status = ToolingStatus.Normal;
                                l_oPartMarking.Type = PartMarkingType.AutomaticWithoutLocation;
                                break;
                            case MarkStatus.AutoWithLocation:
                                l_oPartMarking.Status = ToolingStatus.Normal;
                                l_oPartMarking.Type = PartMarkingType.AutomaticWithLocation;
                                break;
                        }

                        // The text is set in the same pass that creates the marking. For the
                        // collecting automatic marking, this is the base text that later manual
                        // texts are put in front of.
                        l_oPartMarking.Text = l_oCamMark.Text;
                        l_oPartMarking.ProcessQuality = ToCam3D(l_oCamMark.ProcessQuality);

                        if (l_oPartMarking != null)
                        {
                            p_oPart.AddTooling(l_oPartMarking);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the scribes into 3D tooling.
        /// </summary>
        /// <param name="p_oPart">Part receiving the scribes.</param>
        /// <param name="p_liFolds">Folds to convert.</param>
        /// <exception cref="System.ArgumentNullException">The part or the folds are not defined.</exception>
        private static void CreateFromFolds(Part p_oPart, List<CamFold> p_liFolds)
        {
            // Check parameters
            if (p_oPart == null)
            {
                throw new System.ArgumentNullException("Part is not defined");
            }

            if (p_liFolds == null)
            {
                throw new System.ArgumentNullException("Fold is not defined");
            }

            // A part without a profile gets no scribes and no error status.
            if (p_oPart.GetProfile() != null)
            {
                foreach (CamFold l_oCamFold in p_liFolds)
                {
                    // Only straight folds are scribed.
                    if (l_oCamFold.Angle != 0)
                    {
                        continue;
                    }

                    // In the code here, GetPathFromFold returns null only when the part has no
                    // profile.
                    PartScribing l_oPartScribing = GetPathFromFold(p_oPart, l_oCamFold);
                    if (l_oPartScribing != null)
                    {
                        p_oPart.AddTooling(l_oPartScribing);
                    }
                    else
                    {
                        // Scribes added for earlier folds stay on the part. The remaining folds
                        // are not processed, and the error status is recorded only if the part has
                        // a CAM object.
                        PartCam p_oPartCam = p_oPart.GetCam();
                        if (p_oPartCam == null)
                        {
                            return;
                        }

                        // The "Scribe" block entry is set or overwritten as InError, then the loop
                        // ends.
                        p_oPartCam.Blocks["Scribe"] = CamConversionStatus.InError;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one straight scribe segment from a fold's start and end points on the plane given
        /// by CamHelper.GetPlane for the fold's level, with depth 0. Returns null when the part has
        /// no profile and throws when either argument is null. The fold's two-dimensional Y goes
        /// into Y on the web levels and into Z on the flange levels.
        /// </summary>
        private static PartScribing GetPathFromFold(Part part, CamFold oCamFold)
        {
            if (part == null)
            {
                throw new System.ArgumentNullException("Part is not defined");
            }

            if (oCamFold == null)
            {
                throw new System.ArgumentNullException("Fold is not defined");
            }

            PartScribing l_oPartScribing = null;

            Profile p_oProfile = part.GetProfile();
            if (p_oProfile != null)
            {
                l_oPartScribing = new PartScribing();
                l_oPartScribing.Depth = 0;
                l_oPartScribing.Plane = CamHelper.GetPlane(oCamFold.niv);

                Point3D l_oStartPoint = null, l_oEndPoint = null;
                switch (oCamFold.niv)
                {
                    // Both web levels place the fold in the XY plane with Z set to 0.
                    case Niveau.AME:
                        l_oStartPoint = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                            Math.Round(oCamFold.StartX, 2, false),
                            Math.Round(oCamFold.StartY, 2, false),
                            0d);
                        l_oEndPoint = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                            Math.Round(oCamFold.EndX, 2, false),
                            Math.Round(oCamFold.EndY, 2, false),
                            0d);
                        break;
                    case Niveau.AME_ARRIERE:
                        l_oStartPoint = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                            Math.Round(oCamFold.StartX, 2, false),
                            Math.Round(oCamFold.StartY, 2, false),
                            0d);
                        l_oEndPoint = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                            Math.Round(oCamFold.EndX, 2, false),
                            Math.Round(oCamFold.EndY, 2, false),
                             0d);
                        break;
                    // Both flange levels move the fold's Y into Z and set Y to 0. For example, a
                    // top-flange start at X 100, Y 25 becomes the point (100, 0, 25) before
                    // conversion.
                    case Niveau.AILE_SUP:
                        l_oStartPoint = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                            Math.Round(oCamFold.StartX, 2, false),
                            0d,
                            Math.Round(oCamFold.StartY, 2, false));
                        l_oEndPoint = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                             Math.Round(oCamFold.EndX, 2, false),
                             0d,
                             Math.Round(oCamFold.EndY, 2, false));
                        break;
                    case Niveau.AILE_INF:
                        l_oStartPoint = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                            Math.Round(oCamFold.StartX, 2, false),
                            0d,
                            Math.Round(oCamFold.StartY, 2, false));
                        l_oEndPoint = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(
                             Math.Round(oCamFold.EndX, 2, false),
                             0d,
                             Math.Round(oCamFold.EndY, 2, false));
                        break;
                }

                // Both ends are converted with the scribing plane and a false flag, so the segment
                // is built from converted points and not from raw fold coordinates.
                Point3D l_oCam3DStartPoint = Cam3DHelper.GetCam3DPoint(l_oStartPoint, p_oProfile, false, l_oPartScribing.Plane);
                Point3D l_oCam3DEndPoint = Cam3DHelper.GetCam3DPoint(l_oEndPoint, p_oProfile, false, l_oPartScribing.Plane);

                Segment3D l_oSegment = new Segment3D(l_oCam3DStartPoint, l_oCam3DEndPoint);
                // The path wraps this single segment. The true argument is passed to Path3D as
                // given.
                l_oPartScribing.Path = new Path3D(l_oSegment, true);
            }

            return l_oPartScribing;
        }


        /// <summary>
        /// Converts each angled fold into fold tooling with GetPartFold and adds it to the part,
        /// skipping zero-angle folds, which CreateFromFolds turns into scribes. Throws
        /// ArgumentNullException for a null part or list and does nothing when the part has no
        /// profile.
        /// </summary>
        private static void CreateFromNotches(Part part, List<CamFold> folds)
        {
            if (part == null)
            {
                throw new System.ArgumentNullException("Part is not defined");
            }

            if (folds == null)
            {
                throw new System.ArgumentNullException("Fold is not defined");
            }

            if (part.GetProfile() != null)
            {
                foreach (var fold in folds)
                {
                    // Straight folds are handled as scribes.
                    if (fold.Angle == 0)
                    {
                        continue;
                    }

                    PartFold l_oPartNotch = GetPartFold(part, fold);
                    // When no fold tooling is returned, only a web-level fold counts as an error.
                    // Folds on other levels are skipped and the loop continues.
                    if (l_oPartNotch != null)
                    {
                        part.AddTooling(l_oPartNotch);
                    }
                    else if (fold.niv == Niveau.AME)
                    {
                        // As with scribes, tooling already added stays on the part, and the error
                        // is recorded only if the part has a CAM object.
                        PartCam p_oPartCam = part.GetCam();
                        if (p_oPartCam == null)
                        {
                            return;
                        }

                        // The "Notch" block entry is set as InError and the remaining folds are
                        // left unconverted.
                        p_oPartCam.Blocks["Notch"] = CamConversionStatus.InError;
                        return;
                    }
                }
            }
        }
    }

}
