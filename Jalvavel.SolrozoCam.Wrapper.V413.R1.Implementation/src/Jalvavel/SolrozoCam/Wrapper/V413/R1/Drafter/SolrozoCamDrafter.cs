/*
 * Prepares a machinable part in the drafter module and adds markings and contour cuts to it.
 * PrepareMachinablePart opens the part by id, saves its geometry, runs a preparation step chosen
 * by the caller and then bevel preparation, records Width and Length, and builds the remote tools.
 * ApplyAutoTooling runs the auto-tooling formula for the part entity against its cut machine.
 * AddPartMarkings sends front-side markings through AddMarkingText, which adds either a macro text
 * or a font text with an opcode. AddContourMachining sends each contour's curves to CutCurves with
 * that contour's chamfers, starting point and machining side.
 */
#region Using Directives

using Wpm.Schema.Kernel;

using Jalvavel.SolrozoCam.Wrapper.Drafter;
using ValvoNia.Cad.Cam3D.Toolings;
using Wpm.Implement.Manager;
using ValvoNia.Base;
using System;
using System.Collections.Generic;

using Actcut.ResourceManager;
using System.Drawing;
using ValvoNia.Base.Constants;
using System.Windows.Forms;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
#endregion

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
    public partial class SolrozoCamDrafter : Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamDrafter, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamBaseCommon
    {
        #region ▶Private Functions

        /// <summary>
        /// Opens the part, runs the caller-supplied preparation and bevel preparation, records
        /// Width and Length, and builds the remote tools. Returns false with remoteTools left null
        /// when there is no drafter module, the part cannot be opened or its part info cannot be
        /// read.
        /// </summary>
        private bool PrepareMachinablePart(IContext context, int mpcId, Action<int> doPrepCutOrPrepNestOrPrepBuildUp, out List<RemoteTool> remoteTools)
        {
            // The out parameter is cleared first, so it is null on every false return.
            remoteTools = null;
            if (drafterModule != null)
            {
                if (TryOpenMachinablePart(mpcId, false))
                {

                    // The caller's preparation and PrepBevel both run after the geometry is saved.
                    drafterModule.SaveGeometry();

                    // The caller's step gets the same id that was used to open the part.
                    doPrepCutOrPrepNestOrPrepBuildUp(mpcId);

                    drafterModule.PrepBevel();

                    // If reading the part info fails, the error is logged and the method returns
                    // false.
                    try
                    {
                        Actcut.ActcutModelManager.DrafterPartInfo dpi = drafterModule.GetPartInfo();

                        // Width and Length change only when GetPartInfo succeeds. When it throws,
                        // they keep their earlier values.
                        Width = dpi.Width;
                        Length = dpi.Length;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, "DoOldCutLayout error: ", string.Empty, false);
                        return false;
                    }

                    // Remote tools are built only after the part info has been read.
                    remoteTools = BuildRemoteTools(context);

                    return true;
                }
            }
            // Reached when drafterModule is null or the part cannot be opened. In both cases the
            // caller's step never runs.
            return false;
        }

        private void ApplyAutoTooling(IContext context, int mpcId)
        {
            IEntity partEntity = null;

            // The cut machine and the part entity are both looked up by the same id.
            ICutMachine cutMachine=Actcut.ResourceManager.MachineManager.Create().GetCutMachine(context, mpcId);

            partEntity = context.EntityManager.GetEntity(mpcId, "ENTITY_TYPE_PLACEHOLDER");

            // The formula gets the shared drafterModule together with the part entity and the
            // machine's entity.
            Actcut.ActcutModelManager.ActcutManagerFormula.ExecuteAutoToolingFormula(context, drafterModule, partEntity, cutMachine.MachineEntity);
        }

        private void AddPartMarkings(IContext context, List<PartMarking> partMarkings)
        {
            // A null or empty list adds nothing.
            if (partMarkings != null)
            {
                if (partMarkings.Count > 0)
                {
                    bool hasExportedTxtMarking = false; 
                    bool is3D = false;
                    

                    foreach (PartMarking pm in partMarkings)
                    {                      
                        // Only markings on the FrontPars plane are added. Markings on any other
                        // plane are skipped.
                        if (pm.Plane == PartPlane.FrontPars)
                        {
                            // The techno style lookup runs once, at the first front MAOA marking.
                            // Markings before that one are added with is3D false. For example,
                            // with [MM, MAOA] the MM marking is added with is3D false, and only
                            // then is the lookup done.
                            if (!hasExportedTxtMarking && pm.Process == PartMarkingProcess.MAOA)
                            {
                                TechnoStyleList technoStyleList = new SolrozoCamDrafterRscEditor(context, cutMachineId).GetTechnoStyleList();
                                if (technoStyleList != null)
                                {
                                    if (technoStyleList.Count > 0)
                                    {
                                        // is3D becomes true when a style named "Standard BA"
                                        // exists, compared without regard to case.
                                        if (technoStyleList.Find(item => item.Name.Equals("Standard BA", StringComparison.InvariantCultureIgnoreCase)) != null)
                                        {
                                            is3D = true;
                                        }
                                    }
                                }

                                // The flag is set even when no matching style is found, so the
                                // lookup is not repeated.
                                hasExportedTxtMarking = true;
                            }                            

                            if (pm.Text.Length > 0)
                            {
                                // Multi-line text has "\n" replaced by Environment.NewLine and is
                                // split by GetSplitedMultiLineMarking(5). Each piece is added, and
                                // continue keeps the unsplit marking from being added as well.
                                if (pm.Text.Contains("\n"))
                                {
                                    pm.Text = pm.Text.Replace("\n", Environment.NewLine);

                                    foreach (var markingSplit in pm.GetSplitedMultiLineMarking(5).ToList())
                                    {
                                        AddMarkingText(markingSplit, MarkingStyleOf(pm), pm.Process, is3D);
                                    }

                                    continue;
                                }
                            }

                            // Single-line and empty texts are added unchanged.
                            AddMarkingText(pm, MarkingStyleOf(pm), pm.Process, is3D);
                        }
                    }
                }
            }
        }

        private void AddMarkingText(PartMarking markings, Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess markingStyleProcess, PartMarkingProcess partMarkingProcess, bool is3D)
        {
            // The macro style ignores the process and is3D, and passes only text, height, position
            // and angle.
            if (markingStyleProcess == Solrozo.Base.SolrozoConstants.IniFile.MarkingStyleProcess.Macro)
            {
                drafterModule.AddMacroText(markings.Text, markings.Height, markings.Point.X, markings.Point.Y, markings.Angle);
            }
            else
            {
                // If none of the cases below sets the opcode, it stays 0.
                int markingOpcode = 0;

                // For 3D MAOA the quality picks the opcode. Default uses the process's enum value,
                // Low gives 5 and High gives 6. Any other quality leaves 0.
                if (partMarkingProcess == PartMarkingProcess.MAOA && is3D)
                {
                    switch (markings.ProcessQuality)
                    {
                        case Mark3DProcessQuality.Default:
                            markingOpcode = (int)partMarkingProcess;
                            break;
                        case Mark3DProcessQuality.Low:
                            markingOpcode = 5;
                            break;
                        case Mark3DProcessQuality.High:
                            markingOpcode = 6;
                            break;
                    }
                }
                else
                {
                    // MM maps to 7. Every other process uses its own enum integer value.
                    if (partMarkingProcess == PartMarkingProcess.MM)
                    {
                        markingOpcode = 7;
                    }
                    else
                    {
                        markingOpcode = (int)partMarkingProcess;
                    }
                }

                drafterModule.AddFontText(markings.Text, markingOpcode, markings.Height, markings.Point.X, markings.Point.Y, markings.Angle);
            }
        }

        private bool AddContourMachining(IContext context, List<PartContour> cutContours, List<PartChamfer> partChamfers, List<StartingPoint> startingPoints)
        {
            // Returns false only for a null or empty list. Otherwise it returns true once every
            // contour has been passed to CutCurves.
            if (cutContours != null)
            {
                if (cutContours.Count > 0)
                {
                    // Stays null for every contour when partChamfers is null or empty. Otherwise
                    // it is replaced for each contour, and FindAll gives an empty list when no
                    // chamfer matches.
                    List<PartChamfer> ownedPartChamfers = null;
                    foreach (PartContour partContour in cutContours)
                    {
                        if (partChamfers != null)
                        {
                            if (partChamfers.Count > 0)
                            {
                                ownedPartChamfers = partChamfers.FindAll(partChamfer => partChamfer.ContourId == partContour.Id);
                            }
                        }

                        SolrozoCamDrafterConstants.SubTooling cutSubTooling = SolrozoCamDrafterConstants.SubTooling.Cut;

                        // Scribing-cutting contours use SemiCutting. All other processes keep Cut.
                        if (partContour.Process == PartContourProcess.SCRIBING_CUTTING)
                        {
                            cutSubTooling = SolrozoCamDrafterConstants.SubTooling.SemiCutting;
                        }

                        StartingPointSolrozo startingPoint = null;
                        SolrozoCamDrafterConstants.MachiningSide? sideToSelect = null;

                        if (startingPoints != null)
                        {
                            if (startingPoints.Count > 0)
                            {
                                // A starting point is looked up only when starting points are
                                // supplied. The side is set only when one is found.
                                startingPoint = ResolveContourStart(partContour, startingPoints, partContour.Type);

                                if (startingPoint != null)
                                {
                                    // Non-inline contours are machined on the mark side and inline
                                    // ones against it. With no starting point, the side stays
                                    // null.
                                    if (partContour.Type != PartContourType.Inline)
                                    {
                                        sideToSelect = SolrozoCamDrafterConstants.MachiningSide.MARK_SIDE;
                                    }
                                    else
                                    {
                                        sideToSelect = SolrozoCamDrafterConstants.MachiningSide.AGAINST_MARK_SIDE;
                                    }
                                }
                            }
                        }

                        if (partContour.Type == PartContourType.Inline)
                        {
                            // Inline scribing contours use Nesting sub-tooling with the tool code
                            // "Nest Scribing" and no chamfers. They then skip the general call
                            // below.
                            if (partContour.Process == PartContourProcess.SCRIBING)
                            {
                                CutCurves(context, partContour.Contour.Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.Nesting, 0, null, "Nest Scribing", 0, startingPoint, AlignmentMode.Auto, sideToSelect);
                                continue;
                            }
                        }

                        // All other contours use the chosen sub-tooling and their own chamfers.
                        // When ToolCode is null, the tool code falls back to "31001".
                        CutCurves(context, partContour.Contour.Curves, SolrozoCamDrafterConstants.Tooling.Cut, cutSubTooling, 0, ownedPartChamfers, (partContour.ToolCode == null ? "31001" : partContour.ToolCode), 0, startingPoint, AlignmentMode.Auto, sideToSelect);
                    }
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
