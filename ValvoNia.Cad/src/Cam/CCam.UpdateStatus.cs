/*
 * Applies machining status codes to this part's features and decides whether each hole stays a
 * drilling or is cut as contours. UpdateStatus reads an integer status and, for each kind of
 * machining, casts it to the status type of holes, marks, macros, paths or contours before writing
 * it onto the matching items. UpdateMarkStatus keeps the mark inputs in Input and the Mark list in
 * step for one process. SimplifyHole keeps a hole in Hole or replaces it with contours in Inline
 * or Outline. CheckHoles converts the part to a 3D model and back, replacing Hole and Inline when
 * that conversion reports a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace ValvoNia.Cad.Cam;

/// <summary>
/// Classe repr√©sentant un fichier CAM normalis√©
/// </summary>
public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
{
    #region M√©thodes

    /// <summary>
    /// The same integer is cast directly to each feature's status enum, so its numeric value is
    /// what carries over; machining kinds not handled below leave everything unchanged.
    /// </summary>
    public void UpdateStatus(int intStatus, Usinage usinage)
    {
        var status = (HoleStatus)intStatus;
        switch (usinage)
        {
            case Usinage.Percage:
            case Usinage.Percage_Ebavurage:
            case Usinage.Percage_Evasement:
            case Usinage.Percage_Filetage:
            case Usinage.Percage_Fraisage:
            case Usinage.Percage_Oblong:
            case Usinage.Percage_Percage:
            case Usinage.Percage_Poinconnage:
            case Usinage.Percage_Pointage:
            case Usinage.Percage_Rectangle:
            case Usinage.Percage_Notch:
            case Usinage.Percage_Special:
            case Usinage.Percage_Lamage:
                // The inner switch maps exactly the thirteen drilling kinds of the outer cases, so
                // its default throw cannot be reached from here.
                CamHoleType htype = CamHoleType.NULL;
                switch (usinage)
                {
                    case Usinage.Percage: htype = CamHoleType.P_NORMAL; break;
                    case Usinage.Percage_Ebavurage: htype = CamHoleType.P_EBAVURE; break;
                    case Usinage.Percage_Evasement: htype = CamHoleType.P_EVASE; break;
                    case Usinage.Percage_Filetage: htype = CamHoleType.P_FILETAGE; break;
                    case Usinage.Percage_Fraisage: htype = CamHoleType.P_FRAISAGE; break;
                    case Usinage.Percage_Oblong: htype = CamHoleType.P_OBLONG; break;
                    case Usinage.Percage_Percage: htype = CamHoleType.P_PERCAGE; break;
                    case Usinage.Percage_Poinconnage: htype = CamHoleType.P_POINCON; break;
                    case Usinage.Percage_Pointage: htype = CamHoleType.P_POINTAGE; break;
                    case Usinage.Percage_Rectangle: htype = CamHoleType.P_RECT; break;
                    case Usinage.Percage_Notch: htype = CamHoleType.P_NOTCH; break;
                    case Usinage.Percage_Special: htype = CamHoleType.P_SPECIAL; break;
                    case Usinage.Percage_Lamage: htype = CamHoleType.P_LAMAGE; break;
                    default: throw new InvalidOperationException();
                }
                // Holes already at the target status are skipped, so bFound is true only when at
                // least one hole really changed; with two P_NORMAL holes, one already in that
                // status, only the other is written and the rebuild still runs.
                bool bFound = false;
                foreach (CamHole hole in Hole)
                {
                    if (hole.Type == htype && hole.Status != status)
                    {
                        hole.Status = status;
                        bFound = true;
                    }
                }
                if (!bFound)
                    break;
                // Reached only after a change, so a call that changes nothing skips
                // RebuildHoleBlocInput.
                RebuildHoleBlocInput();
                break;

            // Each mark kind selects one MarkProcess, and only marks of that process are updated.
            case Usinage.PR_MAR00:
                UpdateMarkStatus((MarkStatus)status, MarkProcess.Undefined);
                break;

            case Usinage.PR_MAR10:
                UpdateMarkStatus((MarkStatus)status, MarkProcess.Punching);
                break;

            case Usinage.Marquage_LeadCut:
                UpdateMarkStatus((MarkStatus)status, MarkProcess.Leadcut);
                break;

            case Usinage.Marquage_Scribing:
                UpdateMarkStatus((MarkStatus)status, MarkProcess.Scribing);
                break;

            // Every macro except milling ones; P_INCOMPLET below covers only the milling ones, so
            // the two together reach every macro.
            case Usinage.P_MACRO:
                foreach (var macro in Macro)
                {
                    if (macro.type != MacroType.Milling)
                        macro.status = (MacroStatus)status;
                }
                break;

            case Usinage.P_SCRIBING:
                foreach (var path in Path)
                    path.Status = (PathStatus)status;
                break;

            case Usinage.P_NOTCH_MACRO:
                foreach (var macro in Notch)
                    macro.status = (MacroStatus)status;
                break;


            case Usinage.P_INCOMPLET:
                foreach (var macro in Macro)
                {
                    if (macro.type == MacroType.Milling)
                        macro.status = (MacroStatus)status;
                }
                break;

            case Usinage.P_MILLING_GENERIC:
                // Selection here uses IsSawingMacro rather than the macro type, so it can reach
                // macros that the P_MACRO or P_INCOMPLET cases also reach.
                foreach (var macro in Macro)
                {
                    if (macro.IsSawingMacro())
                        macro.status = (MacroStatus)status;
                }
                break;

            case Usinage.P_CHANFREIN_LAME:
                // On OMEGA, L and U profiles the blade chamfer status goes onto inline contours
                // with chamfer Type8 or Type9; on any other profile it goes onto every Milling
                // path instead.
                if (Shape.Category == Profile_Category.OMEGA || Shape.Category == Profile_Category.L || Shape.Category == Profile_Category.U)
                {
                    foreach (var oContour in Inline)
                        if (oContour.Chamfer == ContourChamfer.Type8 || oContour.Chamfer == ContourChamfer.Type9)
                            oContour.Status = (ContourStatus)status;
                }
                else
                {
                    foreach (var path in Milling)
                        path.Status = (PathStatus)status;
                }
                break;

            case Usinage.P_CHANFREIN_CHIEN:
                // Only Type8 contours of OMEGA, L and U profiles are set; other profile categories
                // are left unchanged.
                if (Shape.Category == Profile_Category.OMEGA || Shape.Category == Profile_Category.L || Shape.Category == Profile_Category.U)
                    foreach (var oContour in Inline)
                        if (oContour.Chamfer == ContourChamfer.Type8)
                            oContour.Status = (ContourStatus)status;
                break;

            case Usinage.P_CHANFREIN_LAMEESCARRE:
                // Only Type9 contours of OMEGA, L and U profiles are set; other profile categories
                // are left unchanged.
                if (Shape.Category == Profile_Category.OMEGA || Shape.Category == Profile_Category.L || Shape.Category == Profile_Category.U)
                    foreach (var oContour in Inline)
                        if (oContour.Chamfer == ContourChamfer.Type9)
                            oContour.Status = (ContourStatus)status;
                break;



            case Usinage.P_SCRIBING_GENERIC:
                foreach (var path in this.Scribing)
                    path.Status = (PathStatus)status;
                break;

            case Usinage.P_AUTOMATIQUE:
                // Union drops duplicates, so a contour in both lists is set once; it picks
                // contours with a defined chamfer other than Type8 and Type9, the ones the chamfer
                // cases above do not handle.
                foreach (var section in Outline.Union(Inline))
                {
                    if (section.Chamfer != ContourChamfer.Undefined && section.Chamfer != ContourChamfer.Type8 && section.Chamfer != ContourChamfer.Type9)
                        section.Status = (ContourStatus)status;
                }
                break;
        }
    }

    /// <summary>
    /// Met √† jour le statut des marquages d'un proc√©d√© sp√©cifi√©
    /// </summary>
    private void UpdateMarkStatus(MarkStatus markStatus, MarkProcess process)
    {
        // A mark input is updated when its mark type equals the integer value of the process; no
        // input is removed, so the loop direction does not affect the result.
        for (int i = Input.Count - 1; i >= 0; i--)
        {
            if (Input[i].GetType() == CamInputType.IN_MARK && Input[i].GetMarkType() == (int)process)
            {
                Input[i].GetProperties<CamInputMarkProperties>().Status = markStatus;
            }
        }
        // The Mark list is updated with the same status, so both views of the marks agree.
        foreach (CamMark ligne in Mark)
            if (ligne.Process == process)
                ligne.Status = markStatus;
    }

    /// <summary>
    /// The hole must be non-null and already in m_Hole, otherwise an exception is thrown; when
    /// ConvertHolesCutting is off nothing is done.
    /// </summary>
    private void SimplifyHole(CamHole pPercage)
    {
        if (pPercage == null)
            throw new ArgumentNullException("PCamProfil::SimplificationTrou(CCam) : Perage incorrect");


        if (!m_Hole.Contains(pPercage))
            throw new ArgumentException("PCamProfil::SimplificationTrou(CCam) : Trou pas dedans");

        if (Param.ConvertHolesCutting)
        {
            bool bAutoFraisage;
            // A hole stays a drilling when any of these holds: its type is not round, rectangular
            // or oblong; a round hole is under CuttingMinDiameter; a rectangle's longer side (max
            // of V0, V1) is under CuttingMinLength; an oblong is under both limits; an oblong or
            // rectangle has V4 above 0.0001 or a process; or a countersink has V0 above
            // 0.0001. Every other hole is cut into contours.
            if (pPercage.Type != CamHoleType.P_NORMAL && pPercage.Type != CamHoleType.P_RECT && pPercage.Type != CamHoleType.P_OBLONG ||
                    Param.CuttingMinDiameter > pPercage.Dia && pPercage.Type != CamHoleType.P_RECT && pPercage.Type != CamHoleType.P_OBLONG ||
                    Param.CuttingMinLength > Math.Max(pPercage.V0, pPercage.V1) && pPercage.Type == CamHoleType.P_RECT ||
                    Param.CuttingMinDiameter > pPercage.Dia && Param.CuttingMinLength > pPercage.V0 && pPercage.Type == CamHoleType.P_OBLONG ||
                    ((pPercage.Type == CamHoleType.P_OBLONG || pPercage.Type == CamHoleType.P_RECT) && (pPercage.V4 > 0.0001 || pPercage.Process != HoleProcess.Undefined)) ||
                    pPercage.Type == CamHoleType.P_FRAISAGE && pPercage.V0 > 0.0001
                )
            {
                // Set here, the flag means the hole is kept as a drilling; the checks below can
                // clear it, and a cleared flag leaves the hole neither added nor removed.
                bAutoFraisage = true;

                if (pPercage.Type == CamHoleType.P_POINTAGE || pPercage.Dia == 0)
                {
                    if (pPercage.niv == Niveau.AME || pPercage.niv == Niveau.AME_ARRIERE)
                    {
                        switch (Shape.Category)
                        {
                            case Profile_Category.D or Profile_Category.I or Profile_Category.J or Profile_Category.O:
                            case Profile_Category.S0 or Profile_Category.S1:
                                // A pointing or zero-diameter hole on the web is not kept when it
                                // lies within 1 of either edge; with H = 200, Y = 0.5 or Y = 199.5
                                // clears the flag, Y = 100 keeps it.
                                if (Math.Abs(pPercage.Y) < 1 || Math.Abs(pPercage.Y) > Shape.H - 1)
                                    bAutoFraisage = false;
                                break;
                            default:
                                {
                                    break;
                                }
                        }
                    }
                }
                // On profiles with fewer than four faces a back-web hole is kept only when it is a
                // pointing hole, whatever was decided above.
                if (Shape.NbFace < 4 && pPercage.niv == Niveau.AME_ARRIERE)
                    bAutoFraisage = pPercage.Type == CamHoleType.P_POINTAGE;
                if (bAutoFraisage)
                {
                    // An unset reference is filled from the hole level and the profile reference
                    // before the hole is kept.
                    if (pPercage.Ref == PercageRef.Null)
                        pPercage.Ref = GetDefaultHoleReference(pPercage.niv, Shape.Reference);



                    // The oblong angle V1 is brought into [0, 180): -30 becomes 150 and 370
                    // becomes 10.
                    if (pPercage.Type == CamHoleType.P_OBLONG)
                    {
                        while (pPercage.V1 < 0)
                            pPercage.V1 += 180;
                        while (pPercage.V1 >= 180)
                            pPercage.V1 -= 180;
                    }

                    // The Contains check keeps the hole from being listed twice.
                    if (!Hole.Contains(pPercage))
                        Hole.Add(pPercage);
                }
            }
            else
            {
                // Back-web holes on OMEGA, L and U profiles are not cut; the method returns with
                // the hole still listed.
                if ((Shape.Category == Profile_Category.OMEGA || Shape.Category == Profile_Category.L || Shape.Category == Profile_Category.U) && pPercage.niv == Niveau.AME_ARRIERE)
                    return;

                bool bLame = false;
                // A web hole whose diameter matches both the profile width and length within 0.1
                // is treated as a blade cut; with width and length 50, a diameter of 50.05
                // qualifies, and its contours go to Outline instead of Inline.
                if ((Shape.Category == Profile_Category.OMEGA || Shape.Category == Profile_Category.L || Shape.Category == Profile_Category.U) && pPercage.niv == Niveau.AME &&
                    Math.Abs(Shape.Width - pPercage.Dia) < 0.1 && Math.Abs(Shape.Length - pPercage.Dia) < 0.1)
                    bLame = true;

                CamContour oContour = new CamContour();
                List<CamContour> oContourList = null;
                // Only normal, oblong and rectangular holes reach this branch, since the first
                // test above keeps every other type as a drilling, so one of these three calls
                // always fills the list.
                if (pPercage.Type == CamHoleType.P_NORMAL)
                    oContourList = GetChimneyContours(pPercage);
                else if (pPercage.Type == CamHoleType.P_OBLONG)
                    oContourList = GetOblongContours(pPercage);
                else if (pPercage.Type == CamHoleType.P_RECT)
                    oContourList = GetLongHoleContour(pPercage);

                if (!bLame && oContourList.Count > 0)
                {
                    // The current last contour gets SetEnd(true) before the new contours are
                    // appended after it.
                    if (Inline.Count > 0)
                        Inline[Inline.Count - 1].SetEnd(true);
                    for (int i = 0; i < oContourList.Count; i++)
                        Inline.Add(oContourList[i]);
                }
                else if (bLame && oContourList.Count > 0)
                {
                    if (Outline.Count > 0)
                        Outline[Outline.Count - 1].SetEnd(true);
                    for (int i = 0; i < oContourList.Count; i++)
                        Outline.Add(oContourList[i]);

                }
                // The hole is removed even when no contours were produced, so an empty list leaves
                // neither a drilling nor a cut.
                Hole.Remove(pPercage);

            }
        }
    }

    /// <summary>
    /// Both conversions run on the first part of the 3D model with tolerance 1e-6,
    /// inline-to-drilling first; if either reports a change, Hole and Inline are replaced by those
    /// of the rebuilt part while Outline and the other lists stay untouched. A null model, part or
    /// rebuilt CAM leaves this object unchanged.
    /// </summary>
    public void CheckHoles()
    {
        if (Param.ConvertHolesCutting)
        {
            var oCam3D = CamConverter.ToCam3D(this);
            if (oCam3D != null)
            {
                var oPart = oCam3D.ProjectStructure.Parts.GetFirst();
                if (oPart != null)
                {
                    bool bConvertInlineToDrilling = Cam3DHelper.ConvertInlineToDrilling(oPart, Param.CuttingMinDiameter, Param.CuttingMinLength, 1e-6);
                    bool bConvertDrillingToInline = Cam3DHelper.ConvertDrillingToInline(oPart, Param.CuttingMinDiameter, Param.CuttingMinLength, 1e-6);
                    if (bConvertInlineToDrilling || bConvertDrillingToInline)
                    {
                        var oCam = oPart.ToCam();
                        if (oCam != null)
                        {
                            Hole.Clear();
                            Inline.Clear();
                            Inline.AddRange(oCam.Inline);
                            Hole.AddRange(oCam.Hole);
                        }
                    }
                }
            }
        }
    }
    #endregion M√©thodes
}
