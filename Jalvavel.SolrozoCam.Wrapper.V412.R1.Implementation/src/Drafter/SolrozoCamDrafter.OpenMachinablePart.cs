/*
 * Sets up one machinable part. OpenMachinablePart opens the part by model id, saves its geometry,
 * runs a caller callback, prepares bevels, copies the part length and width, and collects remote
 * tool codes. ExecuteAutoTooling resolves the machine and its entity and hands them to the
 * auto-tooling formula. AddMarkings keeps only top-plane markings, checks once for an ink techno
 * style, and passes each marking (or each line of a multi-line one) to AddMarking, which chooses
 * macro text or a numbered font type. AddContours turns each contour into a cut profile with its
 * chamfers, starting point and machining side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Wpm.Schema.Kernel;
using Wpm.Implement.Manager;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;

using Actcut.ActcutModelManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Drafter;


namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Returns false, leaving remoteTools null, when wm is null or opening fails. Otherwise it
        /// returns true, even if reading part info throws; in that case Length and Width keep their
        /// previous values.
        /// </summary>
        private bool OpenMachinablePart(IContext context, int idModel, Action<int> afterOpenPart, out List<RemoteTool> remoteTools)
        {
            // The out parameter must be assigned on every path, so it is set before the early
            // return.
            remoteTools = null;
            if (this.wm == null || !this.TryOpenMachinablePart(idModel, false))
            {
                return false;
            }
            Log.WriteLog(LogEventType.Info, string.Format(ca.zm(22762), idModel), "", "");
            this.wm.SaveGeometry();
            // The callback receives the same model id and runs after SaveGeometry and before
            // PrepBevel.
            afterOpenPart(idModel);
            Log.WriteLog(LogEventType.Info, string.Format(ca.zm(22721), idModel), "", "");
            this.wm.PrepBevel();
            // A failure reading part info is only logged, so the tool lookup below still runs.
            try
            {
                DrafterPartInfo drafterPartInfo = this.wm.GetPartInfo();
                Length = drafterPartInfo.Length;
                Width = drafterPartInfo.Width;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, ca.zm(22666), "", false);
            }
            remoteTools = this.GetToolCodesAndUses(context);
            return true;
        }

        private void ExecuteAutoTooling(IContext context, int machineId)
        {
            // The machine is fetched twice, as a cut machine and as an entity by id, and both
            // entity forms go to the formula.
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(context, machineId);
            IEntity machineEntity = context.EntityManager.GetEntity(machineId, ca.zm(22602));
            ActcutManagerFormula.ExecuteAutoToolingFormula(context, this.wm, machineEntity, cutMachine.MachineEntity);
        }

        private void AddMarkings(IContext context, List<PartMarking> markings)
        {
            // A null or empty list adds nothing.
            if (markings == null || markings.Count <= 0)
            {
                return;
            }
            // hasInkStyle is decided at most once, on the first top-plane MAOA marking, and that
            // answer is reused for all later markings. Markings processed before that point see
            // false.
            bool hasInkStyle = false;
            bool inkStyleChecked = false;
            foreach (PartMarking marking in markings)
            {
                // Markings on any plane other than Top are skipped entirely.
                if (marking.Plane != PartPlane.Top)
                {
                    continue;
                }
                if (!inkStyleChecked && marking.Process == PartMarkingProcess.MAOA)
                {
                    TechnoStyleList technoStyles = new SolrozoCamDrafterRscEditor(context, this.wl).GetTechnoStyleList();
                    // The name match ignores case. A null or empty style list leaves hasInkStyle
                    // false but still marks the check as done.
                    if (technoStyles != null && technoStyles.Count > 0)
                    {
                        TechnoStyle inkStyle = technoStyles.Find(item => item.Name.Equals(ca.zm(21978), StringComparison.InvariantCultureIgnoreCase));
                        if (inkStyle != null)
                        {
                            hasInkStyle = true;
                        }
                    }
                    inkStyleChecked = true;
                }
                // Text containing the separator string is rewritten in place on the caller's
                // marking, with newlines in its place, then split by
                // GetSplitedMultiLineMarking(5). Each piece is added with the original marking's
                // style and process.
                if (marking.Text.Length > 0 && marking.Text.Contains(ca.zm(22998)))
                {
                    marking.Text = marking.Text.Replace(ca.zm(22998), Environment.NewLine);
                    foreach (PartMarking lineMarking in marking.GetSplitedMultiLineMarking(5).ToList())
                    {
                        this.AddMarking(lineMarking, MarkingStyleOf(marking), marking.Process, hasInkStyle);
                    }
                    continue;
                }
                this.AddMarking(marking, MarkingStyleOf(marking), marking.Process, hasInkStyle);
            }
        }

        private void AddMarking(PartMarking marking, SolrozoConstants.IniFile.MarkingStyleProcess styleProcess, PartMarkingProcess process, bool hasInkStyle)
        {
            // Macro style bypasses font selection and ignores both process and hasInkStyle.
            if (styleProcess == SolrozoConstants.IniFile.MarkingStyleProcess.Macro)
            {
                this.wm.AddMacroText(marking.Text, marking.Height, marking.Point.X, marking.Point.Y, marking.Angle);
                return;
            }
            // An MAOA marking with an ink style maps Default quality to the process's numeric
            // value, Low to 5 and High to 6; any other quality leaves 0. MAOA without an ink style
            // falls to the last branch and uses the process value. Scribing always uses 7.
            int fontType = 0;
            if (process == PartMarkingProcess.MAOA && hasInkStyle)
            {
                switch (marking.ProcessQuality)
                {
                    case Mark3DProcessQuality.Default:
                        fontType = (int)process;
                        break;
                    case Mark3DProcessQuality.Low:
                        fontType = 5;
                        break;
                    case Mark3DProcessQuality.High:
                        fontType = 6;
                        break;
                }
            }
            else if (process == PartMarkingProcess.Scribing)
            {
                fontType = 7;
            }
            else
            {
                fontType = (int)process;
            }
            this.wm.AddFontText(marking.Text, fontType, marking.Height, marking.Point.X, marking.Point.Y, marking.Angle);
        }

        /// <summary>
        /// Returns false for a null or empty list; otherwise returns true after every contour has
        /// been sent to NewProfile.
        /// </summary>
        private bool AddContours(IContext context, List<PartContour> contours, List<PartChamfer> chamfers, List<StartingPoint> startingPoints)
        {
            if (contours == null || contours.Count == 0)
            {
                return false;
            }
            // Declared outside the loop but reassigned for every contour whenever chamfers exist.
            // With no chamfers it stays null for all contours.
            List<PartChamfer> contourChamfers = null;
            foreach (PartContour partContour in contours)
            {
                if (chamfers != null && chamfers.Count > 0)
                {
                    contourChamfers = chamfers.FindAll(chamfer => this.IsChamferOfContour(chamfer, partContour));
                }
                SolrozoCamDrafterConstants.SubTooling subTooling = SolrozoCamDrafterConstants.SubTooling.Cut;
                // SCRIBING_CUTTING contours get the semi-cutting sub-tooling; all other contours
                // get the cut sub-tooling.
                if (partContour.Process == PartContourProcess.SCRIBING_CUTTING)
                {
                    subTooling = SolrozoCamDrafterConstants.SubTooling.SemiCutting;
                }
                StartingPointSolrozo startingPoint = null;
                SolrozoCamDrafterConstants.MachiningSide? machiningSide = null;
                // A machining side is set only when a starting point is found: outline contours
                // use the mark side, and every other type uses the side against it.
                if (startingPoints != null && startingPoints.Count > 0)
                {
                    startingPoint = this.ConvertCurveTo(partContour, startingPoints, partContour.Type);
                    if (startingPoint != null)
                    {
                        if (partContour.Type == PartContourType.Outline)
                        {
                            machiningSide = SolrozoCamDrafterConstants.MachiningSide.MARK_SIDE;
                        }
                        else
                        {
                            machiningSide = SolrozoCamDrafterConstants.MachiningSide.AGAINST_MARK_SIDE;
                        }
                    }
                }
                // Inline scribing contours are profiled with no chamfers and a fixed tool code,
                // ignoring the contour's own ToolCode.
                if (partContour.Type == PartContourType.Inline && partContour.Process == PartContourProcess.SCRIBING)
                {
                    this.NewProfile(context, partContour.Contour.Curves, SolrozoCamDrafterConstants.Tooling.Cut, subTooling, 0d, null, ca.zm(22876), 0d, startingPoint, sections.Auto, machiningSide);
                    continue;
                }
                // Other contours fall back to a default code only when ToolCode is null.
                string toolCode = partContour.ToolCode ?? ca.zm(22841);
                this.NewProfile(context, partContour.Contour.Curves, SolrozoCamDrafterConstants.Tooling.Cut, subTooling, 0d, contourChamfers, toolCode, 0d, startingPoint, sections.Auto, machiningSide);
            }
            return true;
        }
    }
}
