using Actcut.ActcutModel.Resource;
using Actcut.ActcutModelManager;
using Actcut.ResourceManager;
using Jalvavel.Solrozo.SolrozoConstants;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Entities;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Entities;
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
            // remoteTools stays null whenever the method returns false.
            remoteTools = null;

            // Returns false when no drafter exists or the part cannot be opened, before anything
            // is logged or saved.
            if (m_cutmachinedrafter == null || !TryOpenMachinablePart(nTheoInter, false))
                return false;

            Log.WriteLog(LogEventType.Trace, string.Format(NOUICultureInfo.CurrentUICultureWriteLines(853), nTheoInter));

            // The geometry is saved before the operation update and bevel preparation change the
            // part.
            m_cutmachinedrafter.SaveGeometry();

            UpdateOperation(nTheoInter);

            Log.WriteLog(LogEventType.Trace, string.Format(NOUICultureInfo.CurrentUICultureWriteLines(854), nTheoInter));
            m_cutmachinedrafter.PrepBevel();

            // A failure to read the part size is only logged. Length and Width then keep whatever
            // values they held before, and the method still returns true.
            try
            {
                var drafterPartInfo = m_cutmachinedrafter.GetPartInfo();
                this.Length = drafterPartInfo.Length;
                this.Width = drafterPartInfo.Width;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, NOUICultureInfo.CurrentUICultureWriteLines(855));
            }

            remoteTools = GetRemoteToolsInfo(iContext);

            return true;
        }

        void CreateToolFormulaTooling(IContext iContext, int nTheoInter)
        {
            ICutMachine cnc = MachineManager.Create().GetCutMachine(iContext, nTheoInter);

            var oInter = iContext.EntityManager.GetEntity(nTheoInter, TheoInter.EntityName);

            ActcutManagerFormula.ExecuteAutoToolingFormula(iContext, m_cutmachinedrafter, oInter, cnc.MachineEntity);
        }

        void AssignMarkings(IContext iContext, List<PartMarking> partMarkings)
        {
            if (partMarkings != null && partMarkings.Count > 0)
            {
                var bIs2DSpeedyCut = false;
                var bHasBevelChamfer = false;

                foreach (var partMarking in partMarkings)
                {
                    // Only markings on the bevel plane are placed; all others are skipped.
                    if (partMarking.Plane == PartPlane.Bevel)
                    {
                        // The style lookup runs only once per call, at the first bevel gouge
                        // marking. Markings handled before it are added with bIs2DSpeedyCut still
                        // false.
                        if (!bHasBevelChamfer && partMarking.Process == PartMarkingProcess.Gouge)
                        {
                            var technoStyleList = new SolrozoCamDrafterRscEditor(iContext, this.m_plateoperation).GetTechnoStyleList();
                            if (technoStyleList != null && technoStyleList.Count > 0)
                            {
                                if (technoStyleList.Find(item => item.Name.Equals(NOUICultureInfo.CurrentUICultureWriteLines(856), StringComparison.InvariantCultureIgnoreCase)) != null)
                                    bIs2DSpeedyCut = true;
                            }

                            bHasBevelChamfer = true;
                        }

                        // An empty text is still added as a single marking.
                        if (partMarking.Text.Length > 0)
                        {
                            if (partMarking.Text.Contains(MarkTextFormatting.NEWLINE))
                            {
                                // The marker is turned into real line breaks before splitting, so
                                // each line becomes its own marking of at most the maximum
                                // character count.
                                partMarking.Text = partMarking.Text.Replace(MarkTextFormatting.NEWLINE, Environment.NewLine);

                                foreach (var partMarkingSplit in partMarking.GetSplitedMultiLineMarking((int)PartMarkingCharactersCount.Maximum).ToList())
                                    AddPartMarking(partMarkingSplit, partMarking.Type, partMarking.Process, bIs2DSpeedyCut);
                            }
                            else
                                AddPartMarking(partMarking, partMarking.Type, partMarking.Process, bIs2DSpeedyCut);
                        }
                        else
                            AddPartMarking(partMarking, partMarking.Type, partMarking.Process, bIs2DSpeedyCut);
                    }
                }
            }
        }

        void AddPartMarking(PartMarking partMarking, MarkingStyleProcess markingStyleProcess, PartMarkingProcess partMarkingProcess, bool bIs2DSpeedyCut)
        {
            // Etch markings go through macro text, so the marking process and quality are ignored.
            if (markingStyleProcess == MarkingStyleProcess.Etch)
            {
                m_cutmachinedrafter.AddMacroText(partMarking.Text, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
                return;
            }

            // Stays 0 when a speedy-cut gouge has a quality other than Normal, Engraving or
            // Sandblast.
            int nProcess = 0;

            if (partMarkingProcess == PartMarkingProcess.Gouge && bIs2DSpeedyCut)
            {
                switch (partMarking.ProcessQuality)
                {
                    case Mark3DProcessQuality.Normal:
                        nProcess = (int)partMarkingProcess;
                        break;
                    case Mark3DProcessQuality.Engraving:
                        nProcess = (int)SubTooling.Engraving;
                        break;
                    case Mark3DProcessQuality.Sandblast:
                        nProcess = (int)SubTooling.Sandblast;
                        break;
                }
            }
            else if (partMarkingProcess == PartMarkingProcess.Scribe)
                nProcess = (int)SubTooling.Gouge;
            else
                nProcess = (int)partMarkingProcess;

            m_cutmachinedrafter.AddFontText(partMarking.Text, nProcess, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
        }

        bool AssignGroovesChamfers(IContext iContext, List<PartContour> partContours, List<PartChamfer> partChamfers, List<StartingPoint> startingPoints)
        {
            // Returns false when there are no contours, so no tooling is added.
            if (partContours == null || partContours.Count == 0)
                return false;

            List<PartChamfer> partContourChamfers = null;

            // External contours never receive chamfers. If partChamfers is null or empty,
            // partContourChamfers stays null for every contour.
            foreach (var partContour in partContours)
            {
                if (partChamfers != null && partChamfers.Count > 0)
                    partContourChamfers = partChamfers.FindAll(pc => pc.IdContour == partContour.Id);

                // Compensated grooving is the default; only a groove without compensation uses no
                // sub-tooling.
                SubTooling subProcess = SubTooling.Groove;

                if (partContour.Process == PartContourProcess.GrooveWithoutCompensation)
                    subProcess = SubTooling.None;

                StartingPointSolrozo startingPointSolrozo = null;

                MachiningSide? machiningSide = null;

                // A machining side is set only when a matching starting point is found: top side
                // for the external contour, both sides for the others.
                if (startingPoints != null && startingPoints.Count > 0)
                {
                    startingPointSolrozo = GetStartingPointSolrozo(partContour, startingPoints, partContour.Type);

                    if (startingPointSolrozo != null)
                    {
                        if (partContour.Type != PartContourType.External)
                            machiningSide = MachiningSide.BothSides;
                        else
                            machiningSide = MachiningSide.TopSide;
                    }
                }

                if (partContour.Type == PartContourType.External)
                {
                    // The external contour uses a fixed tool code and ignores
                    // partContour.ToolCode.
                    AddToolingExecution(iContext, partContour.Contour.Curves, Tooling.Contour, subProcess, 0.0d, null, NOUICultureInfo.CurrentUICultureWriteLines(857), 0.0d, startingPointSolrozo, RolesPriorityEnum.Auto, machiningSide);
                }
                else
                {
                    // A null ToolCode falls back to the default internal tool code.
                    AddToolingExecution(iContext, partContour.Contour.Curves, Tooling.Contour, subProcess, 0.0d, partContourChamfers, partContour.ToolCode ?? NOUICultureInfo.CurrentUICultureWriteLines(858), 0.0d, startingPointSolrozo, RolesPriorityEnum.Auto, machiningSide);
                }
            }
            return true;
        }
        #endregion
    }
}
