/*
 * Loads a machinable part into the shared _Drafter and then feeds it contours, markings and
 * tooling. LoadPartExtended opens the part by entity ID, saves its geometry through the drafter
 * and a caller-supplied callback, prepares bevels, copies the part's Length and Width, and returns
 * the part's tool list. UpdatePartContour turns each contour into a cut element with its chamfers,
 * starting point, machining side and tool code. UpdatePartMarking keeps markings whose Plane is
 * FrontPars, splits multi-line texts and passes each piece to UpdateMarkingUnit, which adds macro
 * text or font text with a process code. UpdatePartTooling runs the auto-tooling formula for the
 * part on its cut machine.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Solrozo.BaseUI;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Returns false without touching the drafter when the machinable part cannot be opened;
        /// remoteTools stays null in that case.
        /// </summary>
        private bool LoadPartExtended(IContext ctx, int partEntityID, Action<int> SavePartGeometry, out List<RemoteTool> remoteTools)
        {
            // An out parameter must be assigned on every path, including the early false return
            // below.
            remoteTools = null;

            if (!this.TryOpenMachinablePart(partEntityID, false))
            {
                return false;
            }

            Log.WriteLog(LogEventType.DEBUG, string.Format("Start LoadPartExtended EntityID: {0}", partEntityID), "", "");

            // The drafter saves its geometry before the callback receives the entity ID, and both
            // happen before PrepBevel and GetPartInfo run.
            this._Drafter.SaveGeometry();
            SavePartGeometry(partEntityID);

            Log.WriteLog(LogEventType.DEBUG, string.Format("End ImportPartFromAlmacam EntityID: {0}", partEntityID), "", "");

            this._Drafter.PrepBevel();
            // If GetPartInfo throws, the error is only logged: Length and Width keep their
            // previous values and the method still returns true.
            try
            {
                DrafterPartInfo drafterPartInfo = _Drafter.GetPartInfo();
                Length = drafterPartInfo.Length;
                Width = drafterPartInfo.Width;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Drafter wrapper GetPartInfo", "", false);
            }

            // The tool list is read from the context only after the part has been opened and
            // prepared, so it is only gathered for a part that loaded.
            remoteTools = GetPartListTools(ctx);

            return true;
        }

        /// <summary>
        /// Looks up the cut machine and the _MACHINABLE_PART entity for the same machinable ID,
        /// then runs the auto-tooling formula against the current drafter content.
        /// </summary>
        private void UpdatePartTooling(IContext ctx, int machinableID)
        {
            IEntity partEntity = default(IEntity);
            ICutMachine cutMachine = MachineManager.Create().GetCutMachine(ctx, machinableID);

            partEntity = ctx.EntityManager.GetEntity(machinableID, "_MACHINABLE_PART");
            ActcutManagerFormula.ExecuteAutoToolingFormula(ctx, this._Drafter, partEntity, cutMachine.MachineEntity);
        }


        /// <summary>
        /// A null or empty list adds nothing. Markings on any plane other than FrontPars are
        /// skipped.
        /// </summary>
        private void UpdatePartMarking(IContext ctx, List<PartMarking> partMarkings)
        {
            if (partMarkings != null && partMarkings.Count > 0)
            {
                // hgmo is worked out once, at the first front marking whose process is MAOA: it
                // becomes true when the cut machine's techno style list has a style named
                // "Cisaille", ignoring case. exitId stops the lookup from running again. Markings
                // handled before that first MAOA marking are passed hgmo as false.
                bool hgmo = false;
                bool exitId = false;

                foreach (PartMarking mkg in partMarkings)
                {
                    if (mkg.Plane == PartPlane.FrontPars)
                    {
                        if (!exitId && mkg.Process == PartMarkingProcess.MAOA)
                        {
                            SolrozoCamDrafterRscEditor cpRsc = new SolrozoCamDrafterRscEditor(ctx, this._CutMachineId);
                            TechnoStyleList frConsommableTypes = cpRsc.GetTechnoStyleList();
                            if (frConsommableTypes != null && frConsommableTypes.Count > 0)
                            {
                                if (frConsommableTypes.Find(item => item.Name.Equals("Cisaille", StringComparison.InvariantCultureIgnoreCase)) != null)
                                {
                                    hgmo = true;
                                }
                            }
                            exitId = true;
                        }

                        // The check is for the two characters backslash and r, not a carriage
                        // return. For example "A\rB" becomes "A", a newline and "B". The caller's
                        // marking text is changed in place before it is split. Each resulting
                        // piece keeps the style of the original marking.
                        if (mkg.Text.Length > 0 && mkg.Text.Contains("\\r"))
                        {
                            mkg.Text = mkg.Text.Replace("\\r", Environment.NewLine);
                            foreach (PartMarking m in mkg.GetSplitedMultiLineMarking(5).ToList())
                            {
                                UpdateMarkingUnit(m, MarkingStyleOf(mkg), mkg.Process, hgmo);
                            }
                        }
                        else
                        {
                            UpdateMarkingUnit(mkg, MarkingStyleOf(mkg), mkg.Process, hgmo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Macro-style markings go to AddMacroText with no process code. Every other style goes to
        /// AddFontText with a code chosen from the process and, for MAOA, the quality.
        /// </summary>
        private void UpdateMarkingUnit(PartMarking partMarking, MarkingStyleProcess partMarkingStyleProcess, PartMarkingProcess partMarkingProcess, bool hgmo)
        {
            if (partMarkingStyleProcess == MarkingStyleProcess.Macro)
            {
                this._Drafter.AddMacroText(partMarking.Text, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
                return;
            }


            //Pour ajouter le texte "MUH"
            int process = 0;
            // Both operands are evaluated because of the non-short-circuit &. With hgmo true, an
            // MAOA marking maps Default to the MAOA value, Low to the MM value and High to the
            // Milling value. Any other quality leaves process at 0.
            if (partMarkingProcess == PartMarkingProcess.MAOA & hgmo)
            {
                switch (partMarking.ProcessQuality)
                {
                    case Mark3DProcessQuality.Default:
                        process = (int)partMarkingProcess;
                        break;
                    case Mark3DProcessQuality.Low:
                        process = (int)PartMarkingProcess.MM;
                        break;
                    case Mark3DProcessQuality.High:
                        process = (int)PartMarkingProcess.Milling;
                        break;
                    default:
                        break;
                }
            }
            else if (partMarkingProcess == PartMarkingProcess.MM)
            {
                // An MM marking is always sent with code 7, whether or not hgmo is set.
                process = 7;
            }
            else
            {
                process = (int)partMarkingProcess;
            }
            


            //Extended marking type FONT
            this._Drafter.AddFontText(partMarking.Text, process, partMarking.Height, partMarking.Point.X, partMarking.Point.Y, partMarking.Angle);
        }

        /// <summary>
        /// Returns false only when there are no contours. Otherwise it creates one cut element per
        /// contour and returns true.
        /// </summary>
        private bool UpdatePartContour(IContext ctx, List<PartContour> partContours, List<PartChamfer> partChamfers, List<StartingPoint> ocsStartingPoints)
        {
            if (partContours != null && partContours.Count > 0)
            {
                List<PartChamfer> selectedPartChamfers = default(List<PartChamfer>);
                foreach (PartContour partContour in partContours)
                {
                    //Get chamfers of the contour
                    if (partChamfers != null && partChamfers.Count > 0)
                    {
                        // selectedPartChamfers stays null for every contour when no chamfers are
                        // given. Otherwise it is replaced for each contour with the chamfers that
                        // IsChamferOfContour matches to that contour.
                        selectedPartChamfers = partChamfers.FindAll(chamfer => IsChamferOfContour(chamfer, partContour));
                    }

                    //Set Subtooling TOURBURIN = 3 when COUPE TOURBILLON
                    SubTooling subtooling = SubTooling.Cut;
                    // Tumbler-tool milling contours are cut with the Pocketing subtooling. All
                    // other contours use Cut.
                    if (partContour.Process == PartContourProcess.MillingByTumblerTool)
                    {
                        subtooling = SubTooling.Pocketing;
                    }

                    StartingPointSolrozo OCSStartingPoint = null;
                    MachiningSide? machiningSide = default(MachiningSide?);

                    //retrieve SI starting Point matching PartContour.MathcingIDs
                    if (ocsStartingPoints != null && ocsStartingPoints.Count > 0)
                    {
                        OCSStartingPoint = SearchStartingPoint(partContour, ocsStartingPoints, partContour.Type);

                        // A machining side is set only when a starting point was found and the
                        // contour is not Inline. Outline contours get MARK_SIDE and all other
                        // types get External. Otherwise the side stays null.
                        if (OCSStartingPoint != null && partContour.Type != PartContourType.Inline)
                        {
                            machiningSide = PartContourType.Outline == partContour.Type ? machiningSide = MachiningSide.MARK_SIDE : MachiningSide.External;
                        }
                    }

                    //Get ToolCode
                    if (partContour.Type == PartContourType.Inline)
                    {
                        CreateElement(ctx, partContour.Contour.Curves, Tooling.Cut, subtooling, 0d, selectedPartChamfers, partContour.ToolCode != null ? partContour.ToolCode : "ID", 0d, OCSStartingPoint, TransformType.Auto, machiningSide);
                    }
                    else
                    {
                        CreateElement(ctx, partContour.Contour.Curves, Tooling.Cut, subtooling, 0d, selectedPartChamfers, partContour.ToolCode != null ? partContour.ToolCode : "CL", 0d, OCSStartingPoint, TransformType.Auto, machiningSide);
                    }
                }

                return true;
            }
            return false;
        }
    }
}
