/*
 * Builds the per-part drafting data: it opens a machinable part, saves and bevel-prepares its
 * geometry, and then adds text markings and contour toolings to the shared _drafterModule.
 * CreateToolingData must succeed first, because it is the step that opens the part through
 * TryOpenMachinablePart; the marking and contour methods then draft into whatever part the module
 * holds. AssignMarkings chooses a marking process per marking and passes each one to
 * AddPartMarking. AssignGroovesChamfers sends each contour to DraftCurves with its chamfers and a
 * computed starting point. Length and Width are taken from the module's part info and stored on
 * the drafter.
 */
using Actcut.ActcutModelManager;
using Actcut.ResourceManager;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using TechnoStyle = Jalvavel.Solrozo.Base.Model.TechnoStyle;
using TechnoStyleList = Jalvavel.Solrozo.Base.Model.TechnoStyleList;
using MarkingStyleProcess = Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        #region Methods
        bool CreateToolingData(IContext iContext, int nTheoInter, Action<int> UpdateOperation, out List<RemoteTool> remoteTools)
        {
            // The out value is set before any early return, so callers get null whenever the
            // method returns false.
            remoteTools = null;

            // The false argument is passed on to TryOpenMachinablePart; if no module exists or the
            // part cannot be opened, nothing below runs.
            if (_drafterModule == null || !TryOpenMachinablePart(nTheoInter, false))
                return false;

            Log.WriteLog(LogEventType.Trace, string.Format(bu.xm(853), nTheoInter));

            // Geometry is saved before the operation callback runs and before PrepBevel alters the
            // part.
            _drafterModule.SaveGeometry();

            UpdateOperation(nTheoInter);

            Log.WriteLog(LogEventType.Trace, string.Format(bu.xm(854), nTheoInter));
            _drafterModule.PrepBevel();

            // A failure while reading part info is only logged, so Length and Width keep their
            // earlier values and the method still returns true.
            try
            {
                var drafterPartInfo = _drafterModule.GetPartInfo();
                this.Length = drafterPartInfo.Length;
                this.Width = drafterPartInfo.Width;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, bu.xm(855));
            }

            // Tools are read after the part is fully prepared, so the returned list reflects the
            // opened part.
            remoteTools = GetToolAlmacam(iContext);

            return true;
        }

        void CreateToolFormulaTooling(IContext iContext, int nTheoInter)
        {
            // The machine is resolved from the same TheoInter id, and its entity is handed to the
            // formula along with the entity loaded below.
            ICutMachine cnc = MachineManager.Create().GetCutMachine(iContext, nTheoInter);

            var oInter = iContext.EntityManager.GetEntity(nTheoInter, TheoInter.EntityName);

            ActcutManagerFormula.ExecuteAutoToolingFormula(iContext, _drafterModule, oInter, cnc.MachineEntity);
        }

        void AssignMarkings(IContext iContext, List<PartMarking> partMarkings)
        {
            if (partMarkings != null && partMarkings.Count > 0)
            {
                // Both flags live across the whole loop, so the techno style lookup happens at
                // most once per call.
                var bIs2DSpeedyCut = false;
                var bHasBevelChamfer = false;

                foreach (var partMarking in partMarkings)
                {
                    // Only FrontPars markings are drafted; markings on any other plane are
                    // skipped.
                    if (partMarking.Plane == PartPlane.FrontPars)
                    {
                        // The first FrontPars MAOA marking triggers the lookup, and the flag is
                        // set even if no style matched, so later MAOA markings reuse the same
                        // bIs2DSpeedyCut result.
                        if (!bHasBevelChamfer && partMarking.Process == PartMarkingProcess.MAOA)
                        {
                            var technoStyleList = new SolrozoCamDrafterRscEditor(iContext, this._cutMachineId).GetTechnoStyleList();
                            if (technoStyleList != null && technoStyleList.Count > 0)
                            {
                                if (technoStyleList.Find(item => item.Name.Equals(bu.xm(856), StringComparison.InvariantCultureIgnoreCase)) != null)
                                    bIs2DSpeedyCut = true;
                            }

                            bHasBevelChamfer = true;
                        }

                        // Empty text takes the plain path below without any newline handling.
                        if (partMarking.Text.Length > 0)
                        {
                            if (partMarking.Text.Contains(MarkTextFormatting.NEWLINE))
                            {
                                // The text is rewritten in place with real line breaks and then
                                // split into markings no longer than the maximum character count;
                                // each piece keeps the style of the original marking.
                                partMarking.Text = partMarking.Text.Replace(MarkTextFormatting.NEWLINE, Environment.NewLine);

                                foreach (var partMarkingSplit in partMarking.GetSplitedMultiLineMarking((int)PartMarkingCharactersCount.Maximum).ToList())
                                    AddPartMarking(partMarkingSplit, MarkingStyleOf(partMarking), partMarking.Process, bIs2DSpeedyCut);
                            }
                            else
                                AddPartMarking(partMarking, MarkingStyleOf(partMarking), partMarking.Process, bIs2DSpeedyCut);
                        }
                        else
                            AddPartMarking(partMarking, MarkingStyleOf(partMarking), partMarking.Process, bIs2DSpeedyCut);
                    }
                }
            }
        }

        void AddPartMarking(PartMarking partMarking, MarkingStyleProcess markingStyleProcess, PartMarkingProcess partMarkingProcess, bool bIs2DSpeedyCut)
        {
            // Macro-style markings go through AddMacroText and skip the process mapping entirely.
            if (markingStyleProcess == MarkingStyleProcess.Macro)
            {
                _drafterModule.AddMacroText(partMarking.Text, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
                return;
            }

            int nProcess = 0;

            // With the speedy-cut style present, MAOA maps by quality: Default stays MAOA, Low
            // becomes MM and High becomes Milling; any other quality leaves nProcess at 0.
            if (partMarkingProcess == PartMarkingProcess.MAOA && bIs2DSpeedyCut)
            {
                switch (partMarking.ProcessQuality)
                {
                    case Mark3DProcessQuality.Default:
                        nProcess = (int)partMarkingProcess;
                        break;
                    case Mark3DProcessQuality.Low:
                        nProcess = (int)PartMarkingProcess.MM;
                        break;
                    case Mark3DProcessQuality.High:
                        nProcess = (int)PartMarkingProcess.Milling;
                        break;
                }
            }
            else if (partMarkingProcess == PartMarkingProcess.MM)
                nProcess = (int)PartMarkingProcess.Grind;
            else
                nProcess = (int)partMarkingProcess;

            _drafterModule.AddFontText(partMarking.Text, nProcess, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
        }

        bool AssignGroovesChamfers(IContext iContext, List<PartContour> partContours, List<PartChamfer> partChamfers, List<StartingPoint> startingPoints)
        {
            // A null or empty contour list returns false, and nothing is drafted.
            if (partContours == null || partContours.Count == 0)
                return false;

            List<PartChamfer> partContourChamfers = null;

            foreach (var partContour in partContours)
            {
                // When chamfers exist, this list is rebuilt for each contour from the chamfers
                // whose ContourId matches; otherwise it stays null.
                if (partChamfers != null && partChamfers.Count > 0)
                    partContourChamfers = partChamfers.FindAll(pc => pc.ContourId == partContour.Id);

                SubTooling subProcess = SubTooling.Cut;

                // Scribing contours are drafted with the Bare sub-tooling, and all other processes
                // are drafted as Cut.
                if (partContour.Process == PartContourProcess.SCRIBING)
                    subProcess = SubTooling.Bare;

                StartingPointSolrozo startingPointSolrozo = null;

                MachiningSide? machiningSide = null;

                if (startingPoints != null && startingPoints.Count > 0)
                {
                    startingPointSolrozo = CalculateStartingPoint(partContour, startingPoints, partContour.Type);

                    if (startingPointSolrozo != null)
                    {
                        // The machining side is only set when a starting point was found: outlines
                        // use the mark side, and inner contours use the side against it.
                        if (partContour.Type != PartContourType.Outline)
                            machiningSide = MachiningSide.AGAINST_MARK_SIDE;
                        else
                            machiningSide = MachiningSide.MARK_SIDE;
                    }
                }

                if (partContour.Type == PartContourType.Outline)
                {
                    // Outlines are drafted without chamfers and with a fixed tool code string,
                    // whatever ToolCode holds.
                    DraftCurves(iContext, partContour.Contour.Curves, Tooling.Cut, subProcess, 0.0d, null, bu.xm(857), 0.0d, startingPointSolrozo, Direction.Auto, machiningSide);
                }
                else
                {
                    // Other contours get their matching chamfers and their own ToolCode, which
                    // falls back to a fixed string when ToolCode is null.
                    DraftCurves(iContext, partContour.Contour.Curves, Tooling.Cut, subProcess, 0.0d, partContourChamfers, partContour.ToolCode ?? bu.xm(858), 0.0d, startingPointSolrozo, Direction.Auto, machiningSide);
                }
            }
            return true;
        }
        #endregion
    }
}
