/*
 * Drives one machinable part through a drafter. process opens the part, saves its geometry, lets
 * the caller attach resources, prepares bevels, stores the part length and width, and collects
 * remote tools. prepareTools runs the auto-tooling formula for the part on its cut machine.
 * addMarkings filters the markings, splits multi-line text and passes each piece to addMarking,
 * which picks macro text or font text with a stamp type. addContours defines cut toolings per
 * contour with its chamfers, starting point and side. All methods share _drafter; only process
 * checks it for null.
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
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using static Jalvavel.Solrozo.Base.SolrozoConstants.IniFile;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;
using static ValvoNia.Base.Log;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Opens the part, saves its geometry, adds resources and prepares bevels, then reads the
        /// part size. Returns false without touching remoteTools beyond null when the part cannot
        /// be opened or its size cannot be read.
        /// </summary>
        private bool process(Wpm.Implement.Manager.IContext context,
                              int machinablePartId,
                              Action<int> obtainResources,
                              out List<RemoteTool> remoteTools)
        {
            // An out parameter must be assigned on every path, so it is set to null before any
            // early return.
            remoteTools = null;

            // Because of the short-circuit, TryOpenMachinablePart is not called when there is no
            // drafter.
            if (this._drafter == null || !this.TryOpenMachinablePart(machinablePartId, false))
            {
                return false;
            }

            WriteLog(LogEventType.Info, string.Format("Parça açıldı, MachinablePartId: {0}", machinablePartId), "", "");

            _drafter.SaveGeometry();

            // The caller-supplied callback receives the part id. It runs outside the try block, so
            // any exception it throws leaves process instead of returning false.
            obtainResources(machinablePartId);

            WriteLog(LogEventType.Info, string.Format("Enerji Kaynakları eklendi, MachinablePartId: {0}", machinablePartId), "", "");

            // Bevel preparation is also outside the try block, so its failures propagate to the
            // caller.
            _drafter.PrepBevel();

            // A failure to read the part info is logged and processing returns false.
            try
            {
                DrafterPartInfo drafterPart = this._drafter.GetPartInfo();

                // Length and Width on the instance change only when GetPartInfo succeeds; on
                // failure they keep their earlier values.
                this.Length = drafterPart.Length;
                this.Width = drafterPart.Width;
            }
            catch (Exception ex)
            {
                WriteLog(ex, "Parça bilgisi alınamadı", "", false);
                return false;
            }

            // Tools are gathered only after the part info was read. This call is outside the try
            // block, so its exceptions are not turned into a false result.
            remoteTools = this.getToolingListSolrozoCam(context);

            return true;
        }

        private void prepareTools(Wpm.Implement.Manager.IContext context,
                                  int machinablePartId)
        {
            IEntity machinableEntity = null;

            ICutMachine cutMachine = MachineManager.Create()
                        .GetCutMachine(context, machinablePartId);

            // The entity is fetched by id under the "_MACHINABLE_PART" type name and passed to the
            // formula with the machine's entity.
            machinableEntity = context.EntityManager.GetEntity(machinablePartId, "_MACHINABLE_PART");

            #region Auto Tooling
            ActcutManagerFormula.ExecuteAutoToolingFormula(context, _drafter, machinableEntity, cutMachine.MachineEntity);
            #endregion
        }
        /// <summary>
        /// Only FrontPars markings are drafted; others are skipped, and a null or empty list does
        /// nothing. The SPLIT_AKSAN style lookup runs once, at the first front MAOA marking.
        /// Example: for markings [MM, MAOA, MM] with that style present, the first MM gets false
        /// and the later two get true.
        /// </summary>
        private void addMarkings(Wpm.Implement.Manager.IContext context, List<PartMarking> markings)
        {
            bool anyTechnoStyleProcess = false;
            bool splitedMarking = false;
            if (markings != null && markings.Count > 0)
            {
                foreach (PartMarking marking in markings)
                {
                    if (marking.Plane == PartPlane.FrontPars)
                    {
                        if (!splitedMarking && marking.Process == PartMarkingProcess.MAOA)
                        {
                            // The techno style list is read for the current cut machine through a
                            // new resource editor.
                            var techStyles = new SolrozoCamDrafterRscEditor(context, this.CutMachineId).GetTechnoStyleList();
                            if (techStyles != null && techStyles.Count > 0)
                            {
                                // The style name is compared without regard to case.
                                if (techStyles.Find(item => { return item.Name.Equals("SPLIT_AKSAN", StringComparison.InvariantCultureIgnoreCase); }) != null)
                                {
                                    anyTechnoStyleProcess = true;
                                }
                            }
                            // The flag is set even when no matching style exists, so the list is
                            // not read again for later MAOA markings.
                            splitedMarking = true;
                        }

                        if (marking.Text.Length > 0)
                        {
                            if (marking.Text.Contains("##SPLIT##"))
                            {
                                // The token becomes a real line break before splitting. Each
                                // resulting piece keeps the parent's style and process.
                                marking.Text = marking.Text.Replace("##SPLIT##", Environment.NewLine);

                                List<PartMarking> splitedMarkings = marking.GetSplitedMultiLineMarking(5).ToList();

                                foreach (PartMarking splitMarking in splitedMarkings)
                                {
                                    this.addMarking(splitMarking,
                                                    MarkingStyleOf(marking),
                                                    marking.Process,
                                                    anyTechnoStyleProcess);
                                }

                                // The whole marking is skipped because its pieces have already
                                // been added.
                                continue;
                            }
                        }

                        this.addMarking(marking,
                                        MarkingStyleOf(marking),
                                        marking.Process,
                                        anyTechnoStyleProcess);
                    }
                }
            }
        }

        /// <summary>
        /// The last parameter receives the result of the SPLIT_AKSAN style lookup. Macro style
        /// draws text without a stamp type; any other style uses AddFontText with a computed stamp
        /// type.
        /// </summary>
        private void addMarking(PartMarking marking,
                                MarkingStyleProcess type,
                                PartMarkingProcess process,
                                bool isSplitedMarking)
        {
            if (type == MarkingStyleProcess.Macro)
            {
                this._drafter.AddMacroText(marking.Text,
                                                  marking.Height,
                                                  marking.Point.X,
                                                  marking.Point.Y,
                                                  marking.Angle);
            }
            else
            {
                int stampType = 0;

                // For MAOA when the split style exists, the quality picks the stamp: Default keeps
                // MAOA, Low uses MM and High uses Milling. A quality not listed leaves stampType
                // at 0.
                if (process == PartMarkingProcess.MAOA && isSplitedMarking == true)
                {
                    switch (marking.ProcessQuality)
                    {
                        case Mark3DProcessQuality.Default:
                            stampType = (int)process;
                            break;
                        case Mark3DProcessQuality.Low:
                            stampType = (int)PartMarkingProcess.MM;
                            break;
                        case Mark3DProcessQuality.High:
                            stampType = (int)PartMarkingProcess.Milling;
                            break;
                    }
                }
                else
                {
                    // In every other case MM is stamped as Grind and any other process passes
                    // through unchanged. Example: an MM marking with no split style is stamped
                    // with the Grind value.
                    if (process == PartMarkingProcess.MM)
                    {
                        stampType = (int)PartMarkingProcess.Grind;
                    }
                    else
                    {
                        stampType = (int)process;
                    }
                }
                this._drafter.AddFontText(marking.Text,
                                                          stampType,
                                                          marking.Height,
                                                          marking.Point.X,
                                                          marking.Point.Y,
                                                          marking.Angle);
            }
        }
        /// <summary>
        /// Returns false only for a null or empty contour list. Otherwise it returns true once
        /// every contour has been defined.
        /// </summary>
        private bool addContours(Wpm.Implement.Manager.IContext context,
                                 List<PartContour> contours,
                                 List<PartChamfer> chamfers,
                                 List<StartingPoint> startingPoints)
        {
            if (contours == null || contours.Count == 0)
            {
                return false;
            }

            // When the chamfer list is null or empty, this stays null for every contour. Otherwise
            // it is reassigned on each pass.
            List<PartChamfer> contourChamfers = null;

            foreach (PartContour partContour in contours)
            {
                if (chamfers != null && chamfers.Count > 0)
                {
                    // FindAll gives an empty list, not null, when no chamfer belongs to this
                    // contour.
                    contourChamfers = chamfers.FindAll(item => { return item.ContourId == partContour.Id; });
                }

                SolrozoCamDrafterConstants.SubTooling subtooling = SubTooling.Cut;
                // Scribing-cutting contours are defined with the SemiCutting subtooling; all
                // others use Cut.
                if (partContour.Process == PartContourProcess.SCRIBING_CUTTING)
                {
                    subtooling = SubTooling.SemiCutting;
                }

                StartingPointSolrozo startingPoint = null;
                MachiningSide? side = null;
                if (startingPoints != null && startingPoints.Count > 0)
                {
                    // The side is set only when a starting point matches: Inner contours use
                    // AGAINST_MARK_SIDE and every other type uses MARK_SIDE. With no match, both
                    // stay null.
                    startingPoint = this.MatchStartingPoint(partContour,
                                                          startingPoints,
                                                          partContour.Type);

                    if (startingPoint != null)
                    {
                        if (partContour.Type != PartContourType.Inner)
                        {
                            side = MachiningSide.MARK_SIDE;
                        }
                        else
                        {
                            side = MachiningSide.AGAINST_MARK_SIDE;
                        }
                    }
                }

                // Cut-type contours first get a definition without chamfers under the fixed "KES"
                // code. For Plasma the loop then moves on, so such a contour is defined once;
                // other Cut contours are defined twice.
                if (partContour.Type == PartContourType.Cut)
                {
                    this.DefineDrafter(context,
                              partContour.Contour.Curves,
                              SolrozoCamDrafterConstants.Tooling.Cut,
                              subtooling,
                              0,
                              null,
                              "KES",
                              0,
                              startingPoint,
                              HandleLR.Auto,
                              side);

                    if (partContour.Process == PartContourProcess.Plasma)
                    {
                        continue;
                    }
                }

                // This definition carries the contour's chamfers and uses its ToolCode, falling
                // back to "KES" when the code is null.
                this.DefineDrafter(context,
                                      partContour.Contour.Curves,
                                      SolrozoCamDrafterConstants.Tooling.Cut,
                                      subtooling,
                                      0,
                                      contourChamfers,
                                      partContour.ToolCode ?? "KES",
                                      0,
                                      startingPoint,
                                      HandleLR.Auto,
                                      side);

            }
            return true;
        }
    }
}
