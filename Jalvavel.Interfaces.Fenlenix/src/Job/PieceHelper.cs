/*
 * Builds a CCam machining description from a Piece, together with helpers for the piece's project
 * identity and delivery date. BuildCam picks the profile dimensions, writes the header fields
 * through UpdateCam, initialises the geometry and then calls BuildHoles. When the piece has a
 * profile, BuildHoles goes through a Dstv record that is converted back to CAM holes and breaks;
 * without a profile it sets the breaks directly and converts each Hole with BuildHole. After
 * contour generation, each notch is turned into a CamPath sequence and appended to cam.Path.
 * Positions pass through GePoint, which flips the Y and Z signs, and FindLevel sorts each hole or
 * notch onto Niveau.AME or Niveau.AILE_SUP.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Toolings;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Entity;
using Jalvavel.Interfaces.Fenlenix.File;
using HoleType = Jalvavel.Interfaces.Fenlenix.File.HoleType;

namespace Jalvavel.Interfaces.Fenlenix.Job;

public static class PieceHelper
{

    /// <summary>
    /// Scans the notch points in order and returns at the first point with a nonzero coordinate,
    /// checking Y before Z on each point. For example, (10, 0, 5) followed by (20, 3, 0) gives
    /// AILE_SUP, because the first point decides. If all points have Y = 0 and Z = 0, or there is
    /// no path, the result is NONE.
    /// </summary>
    private static Niveau FindLevel(Notch notch)
    {

        if (null == notch)
        {
            throw new ArgumentNullException(nameof(notch));
        }

        if (null != notch.Path && null != notch.Path.Positions)
        {
            foreach (var pos in notch.Path.Positions)
            {
                if (0 != pos.Y)
                {
                    return Niveau.AME;
                }

                if (0 != pos.Z)
                {
                    return Niveau.AILE_SUP;
                }
            }
        }

        return Niveau.NONE;
    }

    /// <summary>
    /// Détermine le positionement de la piece en fonction de la position des trou
    /// </summary>
    private static Niveau FindLevel(Hole hole)
    {

        if (null == hole)
        {
            throw new ArgumentNullException(nameof(hole));
        }

        // A direct Position wins over FlashWelderPosition. Any Position with Y = 0 is classed
        // AILE_SUP, even when its Z is also 0.
        if (null != hole.Position)
        {
            if (0 != hole.Position.Y)
            {
                return Niveau.AME;
            }

            return Niveau.AILE_SUP;
        }

        // Only PunchY and PunchZ are accepted here; any other punch code throws. A hole with
        // neither position gives NONE, which BuildHole turns into a skipped hole.
        if (null != hole.FlashWelderPosition)
        {

            if (Equals(PunchCode.PunchY, hole.FlashWelderPosition.PunchCode))
            {
                return Niveau.AME;
            }

            if (PunchCode.PunchZ == hole.FlashWelderPosition.PunchCode)
            {
                return Niveau.AILE_SUP;
            }

            throw new InvalidOperationException("Invalid flash welder for hole = ");
        }

        return Niveau.NONE;
    }

    /// <summary>
    /// Copies the point with Y and Z negated, so (100, 50, -8) becomes (100, -50, 8); X is
    /// unchanged.
    /// </summary>
    private static Point GePoint(Point ph)
    {
        return new Point
        {
            X = ph.X,
            Y = -ph.Y,
            Z = -ph.Z
        };
    }

    /// <summary>
    /// Each HolePlane/HoleReference/HoleType mapping below throws ArgumentOutOfRangeException for
    /// any value without a case.
    /// </summary>
    private static DstvNiv ToDstv(this HolePlane ph)
    {

        switch (ph)
        {
            case HolePlane.BackWeb:
                return DstvNiv.BACK_WEB;
            case HolePlane.Web:
                return DstvNiv.WEB;
            case HolePlane.TopFlange:
                return DstvNiv.O;
            case HolePlane.BottomFlange:
                return DstvNiv.BOTTOM_FLANGE;
        }

        throw new ArgumentOutOfRangeException(nameof(ph));
    }

    private static DstvRef ToDstv(this HoleReference hr)
    {


        switch (hr)
        {
            case HoleReference.Axis:
                return DstvRef.AXIS;
            case HoleReference.BottomEdge:
                return DstvRef.BOTTOM_EDGE;
            case HoleReference.Previous:
                return DstvRef.PREVIOUS;
            case HoleReference.TopEdge:
                return DstvRef.O;
        }

        throw new ArgumentOutOfRangeException(nameof(hr));
    }

    private static DstvHoleType ToDstv(this HoleType ht)
    {

        switch (ht)
        {
            case HoleType.Flare:
                return DstvHoleType.FLARE;

            case HoleType.Hole:
                return DstvHoleType.HOLE;

            case HoleType.LShaped:
                return DstvHoleType.L;

            case HoleType.Pointing:
                return DstvHoleType.POINTING;

            case HoleType.Tapping:
                return DstvHoleType.TAPPING;

        }

        throw new ArgumentOutOfRangeException(nameof(ht));
    }

    /// <summary>
    /// Only SlotType.Null and SlotType.LShaped are accepted; LShaped maps to DstvSlotType.SLOT, and
    /// any other value throws.
    /// </summary>
    private static DstvSlotType ToDstv(this SlotType st)
    {
        if (Equals(SlotType.Null, st))
        {
            return DstvSlotType.UNKNOW;
        }

        if (Equals(SlotType.LShaped, st))
        {
            return DstvSlotType.SLOT;
        }

        throw new ArgumentOutOfRangeException(nameof(st));
    }

    /// <summary>
    /// Returns null when the piece has no profile, and BuildHoles reads that null as the signal to
    /// use its direct conversion path.
    /// </summary>
    private static Dstv ToDstv(this Piece piece)
    {
        if (null == piece)
        {
            throw new ArgumentNullException(nameof(piece));
        }

        if (null == piece.Profile)
        {
            return null;
        }

        var result = new Dstv();

        ProjectItemDescription projectItemDescription;

        projectItemDescription = GetProjectItemDescription(piece);
        result.StEntity.Affaire = projectItemDescription.ProjectName;
        result.StEntity.Plan = projectItemDescription.DrawingName;
        result.StEntity.Assemblage = projectItemDescription.AssemblyName;
        result.StEntity.Piece = projectItemDescription.PartName;
        result.StEntity.Prf = piece.Profile.Name;
        // Only the first element of the profile code is used, cast to DstvProfil.
        result.StEntity.Code_prf = (DstvProfil)piece.Profile.Code[0];
        result.StEntity.Flange_thick = piece.Profile.FlangeThickness;
        result.StEntity.Web_thick = piece.Profile.WebThickness;
        result.StEntity.Flange_width = piece.Profile.FlangeWidth;
        result.StEntity.Profil_height = piece.Profile.ProfileHeight;
        result.StEntity.Flange_endcut = piece.FlangeEndCut;
        result.StEntity.Flange_startcut = piece.FlangeStartCut;
        result.StEntity.Web_endcut = piece.WebEndCut;
        result.StEntity.Web_startcut = piece.WebStartCut;
        result.StEntity.Length = piece.Length;
        result.StEntity.Qty = piece.Quantity;

        // trou 
        if (null != piece.PreparationOperations && null != piece.PreparationOperations.Holes)
        {
            // Each hole becomes one BoEntity; note that the Y field is filled from QPos, not from
            // a Y coordinate.
            foreach (var hole in piece.PreparationOperations.Holes)
            {
                var bo = new BoEntity(result)
                {
                    D = hole.Diameter,
                    H = hole.SlottedRectHoleHeight,
                    Niv = hole.ReferencePlaneParam.ToDstv(),
                    Ref = hole.DimensionsReferenceParam.ToDstv(),
                    Slot = hole.SlottedRectHoleParam.ToDstv(),
                    T = hole.Depth,
                    Typ = hole.HoleTypeParam.ToDstv(),
                    W = hole.SlottedRectHoleAngle,
                    X = hole.XPos,
                    Y = hole.QPos,
                    B = hole.SlottedRectHoleWidth,
                };

                result.HoleCollection.Add(bo);
            }
        }

        return result;
    }

    #region Cam

    /// <summary>
    /// Returns null when the hole has no usable level, and BuildHoles drops such holes.
    /// </summary>
    private static CamHole BuildHole(Hole hole)
    {

        var res = new CamHole()
        {
            Ref = PercageRef.Null,
            niv = FindLevel(hole)
        };

        if (Niveau.NONE == res.niv)
        {
            return null;
        }

        Point p1 = null;

        if (null != hole.Position)
        {
            p1 = GePoint(hole.Position);
        }
        else
        {
            if (null != hole.FlashWelderPosition)
            {
                // For a flash-welder hole, GageOnLeg goes into Y for PunchY or into Z for PunchZ,
                // and the other coordinate stays 0; GePoint then negates it like any other
                // position.
                var y = Equals(PunchCode.PunchY, hole.FlashWelderPosition.PunchCode) ? hole.FlashWelderPosition.GageOnLeg : 0;
                var z = hole.FlashWelderPosition.PunchCode == PunchCode.PunchZ ? hole.FlashWelderPosition.GageOnLeg : 0;
                p1 = GePoint(new Point(hole.FlashWelderPosition.XPos, y, z));
            }
            else
            {
                throw new InvalidOperationException();
            }
        }



        res.X = p1.X;
        res.Y = p1.Y;
        res.Z = p1.Z;
        res.Type = CamHoleType.P_NORMAL;

        // Equal dimensions give a round P_NORMAL hole, so 14 × 14 gives Dia = 14. Unequal
        // dimensions give P_RECT, with the smaller value in Dia and the larger in V0.
        if (Equals(hole.Dimensions.Longitudinal, hole.Dimensions.Transversal))
        {
            res.Dia = hole.Dimensions.Transversal;
        }
        else
        {

            res.Type = CamHoleType.P_RECT;
        }


        if (Equals(res.Type, CamHoleType.P_RECT))
        {
            // Example: longitudinal 20 and transversal 10 gives Dia = 10 and V0 = 20, with V1 left
            // untouched. Longitudinal 10 and transversal 20 gives the same Dia and V0, and V1 is
            // also set to 90.
            if (hole.Dimensions.Longitudinal > hole.Dimensions.Transversal)
            {
                res.Dia = hole.Dimensions.Transversal;
                res.V0 = hole.Dimensions.Longitudinal;
            }
            else
            {
                res.Dia = hole.Dimensions.Longitudinal;
                res.V0 = hole.Dimensions.Transversal;
                res.V1 = 90;
            }
        }


        return res;
    }

    private static List<CamPath> BuildNotchLeadCuts(Notch notch)
    {
        if (null == notch)
        {
            throw new ArgumentNullException(nameof(notch));
        }

        // Returns null for a missing or empty path, or when FindLevel gives NONE; otherwise it
        // returns one CamPath per point, all on the same level.
        if (null != notch.Path && null != notch.Path.Positions && notch.Path.Positions.Count > 0)
        {

            var niv = FindLevel(notch);

            if (Niveau.NONE != niv)
            {

                var ciccs = new List<CamPath>();

                foreach (var pt in notch.Path.Positions)
                {
                    var p = GePoint(pt);
                    var ccc = new CamPath()
                    {
                        Y = p.Y,
                        X = p.X,
                        Z = p.Z,
                        niv = niv
                    };

                    ciccs.Add(ccc);
                }

                // Only the last point of each notch is flagged End, which separates consecutive
                // notches once their paths are appended to cam.Path.
                ciccs[ciccs.Count - 1].End = true;

                return ciccs;
            }


        }

        return null;
    }


    /// <summary>
    /// Throws on a null piece. The order of steps matters: the header is written before InitCam,
    /// holes and breaks are placed before GenereContour, and cam.Outline is read only after that
    /// call.
    /// </summary>
    public static CCam BuildCam(this Piece piece)
    {

        if (null == piece)
        {
            throw new ArgumentNullException(nameof(piece));
        }

        var prf = new ProfileCam()
        {
            Category = ValvoNia.Base.Enums.Profile_Category.Null,
        };

        string code = null;


        // With a profile, its name and height, web thickness and flange width are used. Without
        // one, the material string and the long-leg length, long-leg thickness and short-leg
        // length fill the same slots.
        if (null != piece.Profile)
        {

            code = piece.Profile.Name;

            prf.H = piece.Profile.ProfileHeight;
            prf.A = piece.Profile.WebThickness;
            prf.B = piece.Profile.FlangeWidth;
        }
        else
        {
            code = piece.Material;

            prf.H = piece.LongLegLength;
            prf.A = piece.LongLegThickness;
            prf.B = piece.ShortLegLength;
        }




        // initialiser la geometrie
        var cam = new CCam
        {
            nom = ValvoNia.Base.Variables.TempImportCamFileName,
            type = CamEntitee.Profile
        };

        // The length is passed as text through ToString, so it follows the current culture's
        // number format.
        piece.UpdateCam(cam, code, piece.Length.ToString(), piece.PieceGuid);

        cam.InitCam(prf, piece.Length, 0, ValvoNia.Base.Enums.Unite.Mm, true);

        BuildHoles(piece, cam);

        // passage off chaine
        cam.GenereContour(false);


        // PreparationOperations may be null, as BuildHoles also allows.
        if (null != piece.PreparationOperations && piece.PreparationOperations.Notches.Count > 0)
        {
            // les copes
            foreach (var cpe in piece.PreparationOperations.Notches)
            {
                var bradavanPath = BuildNotchLeadCuts(cpe);

                if (null != bradavanPath)
                {
                    cam.Path.AddRange(bradavanPath);
                }
            }

            var bradavanCPin = new List<CamPath>();
            var bradavanCPup = new List<CamPath>();

            // Every path entry, including those already in cam.Path before the notches were added,
            // must be on AME or AILE_SUP; any other level throws InvalidOperationException. The
            // outline loop below applies the same rule to every contour.
            foreach (var cpth in cam.Path)
            {
                if (Niveau.AME == cpth.niv)
                {
                    bradavanCPin.Add(cpth);
                    continue;
                }

                if (Niveau.AILE_SUP == cpth.niv)
                {
                    bradavanCPup.Add(cpth);
                    continue;
                }

                throw new InvalidOperationException();
            }

            var camBradavanDw = new List<CamContour>();
            var camBradavanUp = new List<CamContour>();
            foreach (var cot in cam.Outline)
            {
                if (Niveau.AME == cot.niv)
                {
                    camBradavanDw.Add(cot);
                    continue;
                }

                if (Niveau.AILE_SUP == cot.niv)
                {
                    camBradavanUp.Add(cot);
                    continue;
                }

                throw new InvalidOperationException();
            }
        }


        return cam;
    }


    /// <summary>
    /// Throws on a null piece or cam.
    /// </summary>
    private static void BuildHoles(Piece piece, CCam cam)
    {

        if (null == piece)
        {
            throw new ArgumentNullException(nameof(piece));
        }

        if (null == cam)
        {
            throw new ArgumentNullException(nameof(cam));
        }


        var dstv = piece.ToDstv();

        if (null != dstv)
        {
            var dstvFile = new DstvFile();
            dstvFile.DstvCollection.Add(dstv);

            // Only the first converted CAM entry is read. Its holes are appended to cam.Hole, and
            // its Break replaces cam.Break completely when it is not null.
            var bradavanCam = dstvFile.ConvertToCam();


            if (null != bradavanCam && bradavanCam.Count > 0)
            {

                if (null != bradavanCam[0].Hole)
                {
                    cam.Hole.AddRange(bradavanCam[0].Hole);
                }

                if (null != bradavanCam[0].Break)
                {
                    cam.Break = bradavanCam[0].Break;
                }
            }

        }
        else
        {
            // Start cuts go to the Front side and end cuts to the Back side, for both web and
            // flange.
            cam.Break[CutLevel.Web, Side.Front] = piece.WebStartCut;
            cam.Break[CutLevel.Flange, Side.Front] = piece.FlangeStartCut;
            cam.Break[CutLevel.Web, Side.Back] = piece.WebEndCut;
            cam.Break[CutLevel.Flange, Side.Back] = piece.FlangeEndCut;

            // les percage
            if (null != piece.PreparationOperations)
            {

                if (null != piece.PreparationOperations.Holes)
                {
                    foreach (var hole in piece.PreparationOperations.Holes)
                    {
                        var camHole = BuildHole(hole);

                        if (null != camHole)
                        {
                            cam.Hole.Add(camHole);
                        }
                    }
                }
            }
        }


    }

    /// <summary>
    /// Writes the header keys in a fixed order. When JobName is not null, a second "C" entry with
    /// the job name follows the project name. The profile, length and code strings are trimmed
    /// before they are written, and Priority is written unchanged under "L".
    /// </summary>
    public static void UpdateCam(this Piece piece, CCam cam, string pcePrf, string pceLen, string pceCod)
    {
        var prjInf = piece.GetProjectItemDescription();

        cam.WriteHead("C", prjInf.ProjectName);
        cam.WriteHead("P", prjInf.DrawingName);
        cam.WriteHead("A", prjInf.AssemblyName);
        cam.WriteHead("S", prjInf.PartName);

        if (null != prjInf.JobName)
        {
            cam.WriteHead("C", prjInf.JobName);
        }


        cam.WriteHead("H", "");
        cam.WriteHead("O", "");
        cam.WriteHead("X", pcePrf.Trim());
        cam.WriteHead("l", pceLen.Trim());
        cam.WriteHead("u", pceCod.Trim());
        cam.WriteHead("L", piece.Priority);
    }

    #endregion

    /// <summary>
    /// Uses FileName when it is set and falls back to PieceName. Any exception while building the
    /// description is caught, and the method then returns null instead of throwing.
    /// </summary>
    public static ProjectItemDescription GetProjectItemDescription(this Piece piece)
    {
        ProjectItemDescription res = null;

        try
        {
            var pieceName = null != piece.FileName ? piece.FileName : piece.PieceName;

            res = new ProjectItemDescription
                  (
                  piece.ProjectNumber,
                  piece.Requisition,
                  piece.Mark,
                  pieceName,
                  piece.JobNumber
                  );

        }
        catch
        {
            res = null;
        }

        return res;
    }

    /// <summary>
    /// Reuses the Priority text as a date. DateTime.TryParse without a culture argument parses with
    /// the current culture, and text that is not a date, such as "high", gives null.
    /// </summary>
    public static DateTime? GetDeliveryDate(this Piece piece)
    {

        if (DateTime.TryParse(piece.Priority, out var res))
        {
            return res;
        }

        return null;
    }

}
