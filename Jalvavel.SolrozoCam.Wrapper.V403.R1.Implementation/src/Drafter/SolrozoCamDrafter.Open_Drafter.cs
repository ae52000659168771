/*
 * Opens a machinable part in the drafter and runs a caller-supplied selection step, then reads
 * part size and returns the tools for the selection. It also applies the auto-tooling formula,
 * draws part markings as text and draws contour profiles. Markings go through a public-region pass
 * that filters them, checks the scribe style once and splits multi-line text, then a private
 * overload that picks macro or font text and the process number. Contours become profiles through
 * createProfile, each with its own chamfers, sub-tooling, tool code, starting point and machining
 * side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.ActcutModelManager;
using Actcut.ResourceManager;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using System.Drawing;
using Wpm.Implement.Manager;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        #region PUBLIC
        //FOR REALIZATION : MainDrafter 
        /// <summary>
        /// Allow to open a Drafter from a remote call
        /// </summary>
        /// <param name="nId">The Drafter Identifier</param>
        /// <param name="remoteTools"> The remote tool for selected 2S</param>
        /// <returns></returns>
        private bool Open_Drafter(IContext context, int nId, Action<int> selectionFunction, out List<RemoteTool> remoteTools)
        {

            // remoteTools is set to null first so that every early false return still assigns the
            // out parameter.
            remoteTools = null;
            // Fails without touching the drafter further when no drafter exists or the part cannot
            // be opened, so callers must check the result before using remoteTools.
            if (null == _drafter || false == TryOpenMachinablePart(nId, false))
                return false;
            Log.WriteLog(LogEventType.Debug, $"OPEN DRAFTER FROM SELECTION: {nId}", "", "");

            // Stays null if GetPartInfo throws, and it is not read after the try block.
            DrafterPartInfo p_partInfo = null;

            //Save geometry
            _drafter.SaveGeometry();

            //Invoke Selection dialog
            selectionFunction(nId);

            Log.WriteLog(LogEventType.Debug, $"DRAFTER SELECTION DONE: {nId}", "", "");

            // Bevel preparation runs only after the selection callback has returned, so it works
            // on what was selected.
            _drafter.PrepBevel();

            // A failure reading part info is logged and swallowed, so Length and Width keep their
            // previous values and the method still returns true.
            try
            {
                p_partInfo = _drafter.GetPartInfo();
                Length = p_partInfo.Length;
                Width = p_partInfo.Width;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "DRAFTER PART INFO", "", false);
            }

            // Tools are read only after selection and bevel preparation, so they reflect the
            // selected state.
            remoteTools = GetTools(context);

            return true;
        }

        //FOR REALIZATION : MainDrafter 
        private void Open_Drafter(IContext context, int nId)
        {

            //Initialisation
            IEntity p_Entity = null;
            // The cut machine and the machinable-part entity are both looked up by the same nId;
            // the formula then receives the drafter, the entity and the machine's entity.
            ICutMachine p_CutMachine = MachineManager.Create().GetCutMachine(context, nId);

            p_Entity = context.EntityManager.GetEntity(nId, MachinablePartEntityType);

            ActcutManagerFormula.ExecuteAutoToolingFormula(context, _drafter, p_Entity, p_CutMachine.MachineEntity);
        }

        //FOR REALIZATION : MainDrafter (n.a.)
        private void DrawMarkings(IContext context, List<PartMarking> partMarkings)
        {
            // The scribe-style lookup is done at most once per call, and only when a MAOA marking
            // is reached, so the resource editor is not created for lists that have none.
            bool useScribeStyle = false;
            bool scribeStyleChecked = false;

            if (null != partMarkings && partMarkings.Count > 0)
            {
                foreach (PartMarking p_Marking in partMarkings)
                {
                    // Only markings on the top plane are drawn; every other plane is skipped.
                    if (p_Marking.Plane != PartPlane.Top)
                        continue;

                    // Markings earlier in the list than the first MAOA one are drawn with
                    // useScribeStyle still false.
                    if (!scribeStyleChecked && p_Marking.Process == PartMarkingProcess.MAOA)
                    {
                        TechnoStyleList technoStyles = new SolrozoCamDrafterRscEditor(context, _cutMachineId).GetTechnoStyleList();
                        // The style list must be non-empty and hold an entry named Scribe,
                        // compared ignoring case, for scribe handling to turn on.
                        if (null != technoStyles && technoStyles.Count > 0
                            && technoStyles.Find(item => item.Name.Equals("Scribe", StringComparison.InvariantCultureIgnoreCase)) != null)
                            useScribeStyle = true;

                        scribeStyleChecked = true;
                    }

                    // Text with \P separators is rewritten with newlines and split into separate
                    // markings, each drawn with the parent's style and process; continue stops the
                    // unsplit text from also being drawn.
                    if (p_Marking.Text.Length > 0 && p_Marking.Text.Contains(@"\P"))
                    {
                        p_Marking.Text = p_Marking.Text.Replace(@"\P", Environment.NewLine);
                        foreach (PartMarking lineMarking in p_Marking.GetSplitedMultiLineMarking(5).ToList())
                            DrawMarkings(lineMarking, MarkingStyleOf(p_Marking), p_Marking.Process, useScribeStyle);
                        continue;
                    }

                    DrawMarkings(p_Marking, MarkingStyleOf(p_Marking), p_Marking.Process, useScribeStyle);
                }
            }
        }

        #endregion PUBLIC

        #region PRIVATE

        //FOR REALIZATION : MainDrafter 
        /// <summary>
        /// Draw Marking
        /// </summary>
        /// <param name="partMarking">Marking</param>
        private void DrawMarkings(PartMarking partMarking, Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess style, PartMarkingProcess process, bool useScribeStyle)
        {

            // Macro style ignores process and scribe style entirely and passes only text, height,
            // position and angle.
            if (style == Jalvavel.Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Macro)
            {
                _drafter.AddMacroText(partMarking.Text,
                                partMarking.Height,
                                partMarking.Point.X,
                                partMarking.Point.Y,
                                partMarking.Angle);
                return;
            }

            int markingProcessTypeInDrafter = 0;

            // With scribe style on, a MAOA marking takes its process number from its quality:
            // Default keeps the process's own value, Low gives 5, High gives 6, and any other
            // quality leaves 0.
            if (process == PartMarkingProcess.MAOA && useScribeStyle)
            {
                switch (partMarking.ProcessQuality)
                {
                    case Mark3DProcessQuality.Default:
                        markingProcessTypeInDrafter = (int)process;
                        break;
                    case Mark3DProcessQuality.Low:
                        markingProcessTypeInDrafter = 5;
                        break;
                    case Mark3DProcessQuality.High:
                        markingProcessTypeInDrafter = 6;
                        break;
                }
            }
            else if (process == PartMarkingProcess.MM)
                markingProcessTypeInDrafter = 7;
            else
                markingProcessTypeInDrafter = (int)process;

            _drafter.AddFontText(partMarking.Text,
                           markingProcessTypeInDrafter,
                           partMarking.Height,
                           partMarking.Point.X,
                           partMarking.Point.Y,
                           partMarking.Angle);
        }

        //FOR REALIZATION : MainDrafter 
        /// <summary>
        /// Draw all 2D curves each type 
        /// </summary>
        /// <param name="context">Context</param>
        private bool DrawCurves(IContext context, List<PartContour> contours, List<PartChamfer> chamfers, List<StartingPoint> startingPointsList)
        {
            // An empty or null contour list draws nothing and returns false; otherwise the result
            // is true.
            if (null == contours || contours.Count == 0)
                return false;
            List<PartChamfer> partChamfers = null;

            foreach (var partContour in contours)
            {
                // Chamfers are matched to the contour by ContourId; when the chamfer list is null
                // or empty, partChamfers stays null for every contour.
                if (null != chamfers && chamfers.Count > 0)
                    partChamfers = chamfers.FindAll(item => item.ContourId == partContour.Id);

                SolrozoCamDrafterConstants.SubTooling subTool = SolrozoCamDrafterConstants.SubTooling.Cut;
                // Scribing contours keep Cut tooling but switch the sub-tooling to Pocketing.
                if (partContour.Process == PartContourProcess.SCRIBING)
                {
                    subTool = SolrozoCamDrafterConstants.SubTooling.Pocketing;
                }

                StartingPointSolrozo startingPoint = null;
                SolrozoCamDrafterConstants.MachiningSide? side = null;

                if (null != startingPointsList && startingPointsList.Count > 0)
                {
                    startingPoint = FindStartingPoint(partContour, startingPointsList, partContour.Type);

                    // A side is set only when a starting point is found: outlines get MARK_SIDE
                    // and all other types AGAINST_MARK_SIDE; with no starting point, side stays
                    // null.
                    if (startingPoint != null)
                    {
                        if (partContour.Type == PartContourType.Outline)
                            side = SolrozoCamDrafterConstants.MachiningSide.MARK_SIDE;
                        else
                            side = SolrozoCamDrafterConstants.MachiningSide.AGAINST_MARK_SIDE;
                    }
                }
        			
        		// Inline oxycut contours are drawn with no chamfers and the <AUTO> tool code, and
        		// continue skips the general call below.
        		if (partContour.Type == PartContourType.Inline && partContour.Process == PartContourProcess.Oxycutting)
        		{
        			
        	        createProfile(context, partContour.Contour.Curves,
			                        SolrozoCamDrafterConstants.Tooling.Cut,
			                        subTool, 0, null, "<AUTO>", 0, startingPoint, CutSide.Auto, side);
			        
                    continue;
        		}
        			

				// Other contours pass their matched chamfers and their ToolCode, with <DEFAULT>
				// used when ToolCode is null.
				createProfile(context, partContour.Contour.Curves,
								SolrozoCamDrafterConstants.Tooling.Cut,
								subTool, 0, partChamfers, partContour.ToolCode ?? "<DEFAULT>", 0, startingPoint, CutSide.Auto, side);

            }

            return true;
        }
        #endregion PRIVATE

    }
}
