/*
 * Configures the CAM data of one nested part against workstation parameters. A tube part gets a
 * rotated copy of its Cam3D, and the mirror fields of a nest row, optionally with its sibling rows
 * in NestdetTable, are set to 1 or 0. A profile-cutting check decides whether the part's contours
 * can be machined, and top-plane markings and scribings get their process, type, text and tool
 * description. SetMarkingParams passes each marking it keeps to SetMarkingProcessParams.
 * SetScribingParams resolves every process through GetPreferedCurrentScribingProcess, which fills
 * the per-connection markProcessTools cache on its first call for a connection.
 */
using MarkProcess = Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.MarkProcess;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Macro;
using ValvoNia.Services.Cad;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Plm.NotchTool;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Builds a Cam3D only when the first part exists, has a tube profile and Rotate with
        /// PositionIndependent reports success; it then converts that part through ToCam and
        /// CamConverter.ToCam3D. Every other case, including a failed rotation, returns null.
        /// </summary>
        Cam3D CreateCam3DWithPart(Cam3D partCam3d)
        {
            var part = partCam3d.ProjectStructure.Parts.GetFirst();
            if (part != null)
            {
                var prof = part.GetProfile();

                if (prof.Type == SectionType.Tube)
                {
                    Transformation3D transformation = new Identity3D();
                    bool result = part.Rotate(RotationType.PositionIndependent, out transformation, true);
                    if (result)
                    {
                        return CamConverter.ToCam3D(part.ToCam());
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes 1 to both NWP_SX and NWP_SY when setForNormalPieces is true, otherwise 0. With
        /// setForSideMainPieces the same value also goes to every row in NestdetTable that shares
        /// nestRow's NED_GUID and PCE_ID.
        /// </summary>
        void SetAllMirrorToNonMir(Nestdet_Row nestRow, bool setForNormalPieces, bool setForSideMainPieces)
        {
            if (setForNormalPieces)
            {
                nestRow.NWP_SX = 1;
                nestRow.NWP_SY = 1;

                if (setForSideMainPieces)
                {
                    foreach (Nestdet_Row row2 in NestdetTable)
                    {
                        // NED_GUID values are compared as text and the IDs through ToInt32(0). The
                        // NED_ID inequality skips nestRow itself, which was already set above.
                        if (row2.NED_GUID.ToString() == nestRow.NED_GUID.ToString() &&
                            row2.PCE_ID.ToInt32(0) == nestRow.PCE_ID.ToInt32(0) &&
                            row2.NED_ID.ToInt32(0) != nestRow.NED_ID.ToInt32(0))
                        {
                            row2.NWP_SX = 1;
                            row2.NWP_SY = 1;
                        }
                    }
                }
            }
            else
            {
                nestRow.NWP_SX = 0;
                nestRow.NWP_SY = 0;

                if (setForSideMainPieces)
                {
                    foreach (Nestdet_Row row2 in NestdetTable)
                    {
                        if (row2.NED_GUID.ToString() == nestRow.NED_GUID.ToString() &&
                            row2.PCE_ID.ToInt32(0) == nestRow.PCE_ID.ToInt32(0) &&
                            row2.NED_ID.ToInt32(0) != nestRow.NED_ID.ToInt32(0))
                        {
                            row2.NWP_SX = 0;
                            row2.NWP_SY = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A part with no contours at all gives false. Otherwise ProfileCutting_Available must read
        /// as 1 before any contour is examined. If no contour has type ProfileContour, that
        /// availability result is returned unchanged, so a part with only other contour types
        /// passes.
        /// </summary>
        bool CheckProfileContour(int connectionID, string wsCode, Nestdet_Row nestRow, Cam3D partCam)
        {
            bool canMachineIt = true;
            if (partCam.Toolings.Parts.Contours != null && partCam.Toolings.Parts.Contours.Count > 0)
            {
                canMachineIt = WsParamGetter.GetParameter(connectionID, wsCode,
                    Nc01.ProfileCutting_Available, true).ToInt32(0) == 1;
                if (canMachineIt)
                {
                    foreach (PartContour partContour in partCam.Toolings.Parts.Contours)
                    {
                        if (partContour.Type == PartContourType.ProfileContour)
                        {
                            var chamferList = partCam.Toolings.Parts.Chamfers;

                            // A chamfer whose ContourId matches this contour's Id forces false,
                            // and the break below returns it without reading any size limits.
                            if (chamferList != null && chamferList.Count > 0 &&
                                chamferList.Any(x => x.ContourId == partContour.Id))
                            {
                                canMachineIt = false;
                            }

                            if (canMachineIt == false)
                                break;

                            // Only the first profile contour decides the result: its chamfer
                            // check, then length compared with ProfileMaxLength using <=, width
                            // against ProfileMaxHeight and PRF_A against ProfileMaxWidth.
                            // Parameters are read as integers, so a limit of 120.5 becomes 120.
                            canMachineIt =
                                nestRow.PCE_LEN.ToDouble(0) <=
                                WsParamGetter.GetParameter(connectionID, wsCode,
                                    Nc01.ProfileMaxLength, true).ToInt32(0) &&
                                nestRow.PCE_WDT.ToDouble(0) <=
                                WsParamGetter.GetParameter(connectionID, wsCode,
                                    Nc01.ProfileMaxHeight, true).ToInt32(0) &&
                                nestRow.PRF_A.ToDouble(0) <=
                                WsParamGetter.GetParameter(connectionID, wsCode,
                                    Nc01.ProfileMaxWidth, true).ToInt32(0);

                            // Example: PCE_LEN 6000 against a ProfileMaxLength of 6000 passes
                            // because the test uses <=, while 6000.4 fails.
                            break;
                        }
                    }
                }
            }
            else
            {
                canMachineIt = false;
            }

            return canMachineIt;
        }

        /// <summary>
        /// Acts only on top-plane markings that are not temporary piece markings and have non-empty
        /// text. An Undefined process, or Inkjet on a workstation without inkjet marking, is
        /// replaced by the connection's default marking type. That default becomes Punching when
        /// the stored value does not convert.
        /// </summary>
        void SetMarkingParams(int connectionID, string wsCode,
            Nestdet_Row nestRow, Cam3D partCam)
        {
            var markings = partCam.Toolings.Parts.Markings;
            if (markings != null && markings.Count > 0)
            {
                bool isInkJetMarkingDefined = WsParamGetter.IsInkJetMarkingDefined(connectionID, wsCode);
                var defMarkingProcess =
                    WsParamGetter.GetDefaultMarkingType(connectionID).ToEnumType(PartMarkingProcess.Punching);

                foreach (var marking in markings)
                {
                    if (marking.Plane != PartPlane.Top)
                        continue;

                    bool isTemp = marking.Status == ToolingStatus.TemporaryToolingPieceMarking;
                    if (isTemp == false && string.IsNullOrEmpty(marking.Text) == false && marking.Text.Length > 0)
                    {
                        PartMarkingProcess markingProcess = marking.Process;
                        if (markingProcess == PartMarkingProcess.Undefined ||
                            (markingProcess == PartMarkingProcess.Inkjet && isInkJetMarkingDefined == false))
                        {
                            markingProcess = defMarkingProcess;
                        }

                        // This call replaces the marking text with its converted form, so the
                        // newline handling below works on the converted text.
                        SetMarkingProcessParams(connectionID, nestRow,
                            markingProcess, marking);

                        if (marking.IsMultiline == false)
                        {
                            // Only the exact Environment.NewLine sequence is replaced. On Windows
                            // "A\r\nB" becomes "A B", while a lone "\n" stays.
                            marking.Text = marking.Text.Replace(Environment.NewLine, " ");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the text with ConvertParamAsText for the nest row and sets Type to Punch when
        /// the configured style for this process is Punching, else to Inkjet. The converted text
        /// and the chosen process are then stored on the marking. A null marking is left as it is.
        /// </summary>
        void SetMarkingProcessParams(int connectionID, Nestdet_Row nestRow,
            PartMarkingProcess process, PartMarking partMarking)
        {
            if (null != partMarking)
            {
                var conv_Text = ConvertParamAsText(nestRow, partMarking.Text);
                if (WsParamGetter.GetCurrentMarkingTypeParam(connectionID, process) ==
                    Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Punching)
                {
                    partMarking.Type = PartMarkingType.Punch;
                }
                else
                {
                    partMarking.Type = PartMarkingType.Inkjet;
                }

                partMarking.Text = conv_Text;
                partMarking.Process = process;
            }
        }

        void SetScribingParams(int connectionID, string wsCode,
            Nestdet_Row nestRow, Cam3D partCam)
        {
            var scribings = partCam.Toolings.Parts.Scribings;
            if (scribings != null && scribings.Count > 0)
            {
                bool isInkJetMarkingDefined = WsParamGetter.IsInkJetMarkingDefined(connectionID, wsCode);
                var defMarkingProcess = WsParamGetter.GetScribingProcess(connectionID, wsCode);
                GenericTool defTool;
                // The default is resolved once per call from the workstation's scribing process at
                // Normal quality. It may itself come back Undefined with a null defTool.
                var defScribProc = GetPreferedCurrentScribingProcess(
                    connectionID, wsCode, isInkJetMarkingDefined, defMarkingProcess,
                    PartScribingProcessQuality.Normal,
                    out defTool);
                foreach (var marking in scribings)
                {
                    if (marking.Plane != PartPlane.Top)
                        continue;

                    PartScribingProcess markingProcess;
                    // An Undefined scribing takes the default process. Its ToolDescription changes
                    // only when the default has a tool, so an existing description survives
                    // otherwise.
                    if (marking.Process == PartScribingProcess.Undefined)
                    {
                        markingProcess = defScribProc;

                        if (defTool != null)
                        {
                            marking.ToolDescription = defTool.Description;
                        }
                    }
                    else
                    {
                        GenericTool tool;
                        markingProcess = GetPreferedCurrentScribingProcess(
                            connectionID, wsCode, isInkJetMarkingDefined, marking.Process, marking.ProcessQuality,
                            out tool);
                        // When the scribing's own process finds no tool, the description falls
                        // back to the default tool's, or null. Its Process still becomes Undefined
                        // at the assignment below.
                        marking.ToolDescription =
                            tool != null
                                ? tool.Description
                                : defTool?.Description;
                    }

                    marking.Process = markingProcess;
                }
            }
        }

        /// <summary>
        /// Maps the scribing process and quality to a MarkProcess and looks it up in the cached
        /// tools. A hit returns the input process unchanged with that tool; a miss returns
        /// Undefined with tool set to null by TryGetValue.
        /// </summary>
        PartScribingProcess GetPreferedCurrentScribingProcess(int connectionID, string wsCode,
            bool isInkJetMarkingDefined, PartScribingProcess process, PartScribingProcessQuality quality,
            out GenericTool tool)
        {
            // The marker tools of a workstation are loaded once per connection and cached in markProcessTools;
            // later calls with the same connectionID reuse that map even if wsCode differs. A tool
            // whose Code does not parse falls back to Divider, and only the first tool mapping to
            // a given MarkProcess is kept.
            if (markProcessTools.TryGetValue(connectionID, out var ss) == false)
            {
                ss = new Dictionary<MarkProcess, GenericTool>();
                var toolTypes = new[] {ToolType.Marking};
                foreach (var t in ActcutManager.GetRscEditorInstance(wsCode, null).GetToolList(toolTypes))
                {
                    var val = t.Code.ToEnumType(MarkProcess.Divider);
                    if (ss.ContainsKey(val) == false)
                        ss.Add(val, t);
                }

                markProcessTools.Add(connectionID, ss);
            }

            // Divider remains the key for any process not listed below, and for VPunch when no
            // inkjet marking is defined. Such processes therefore resolve only if some marking
            // tool's Code parses to Divider or fails to parse.
            var mp = MarkProcess.Divider;
            switch (process)
            {
                case PartScribingProcess.VPunch:
                    if (isInkJetMarkingDefined)
                    {
                        mp = MarkProcess.PunchBig;
                    }
                    break;
                case PartScribingProcess.Autopuntteggiatura:
                    mp = MarkProcess.PunchAutomatic;
                    break;

                case PartScribingProcess.Inkjet:
                    // Example: Inkjet with Thin quality looks up PunchSmall, Bold looks up Punch,
                    // and any other quality looks up Inkjet.
                    switch (quality)
                    {
                        case PartScribingProcessQuality.Bold:
                            mp = MarkProcess.Punch;
                            break;
                        case PartScribingProcessQuality.Thin:
                            mp = MarkProcess.PunchSmall;
                            break;
                        default:
                            mp = MarkProcess.Inkjet;
                            break;
                    }
                    break;

                case PartScribingProcess.Laser:
                    mp = MarkProcess.PunchLaser;
                    break;
            }

            if (ss.TryGetValue(mp, out tool) == false)
            {
                return PartScribingProcess.Undefined;
            }
            else
            {
                return process;
            }
        }
    }
}
