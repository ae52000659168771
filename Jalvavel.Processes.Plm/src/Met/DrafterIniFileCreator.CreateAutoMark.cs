/*
 * Places automatic marking text on the first part of the current Cam3D model, and converts the
 * nest detail's CAM data from flat standard to plate form. CreateAutoMark has two paths: a row
 * without auto marks gets a new marking, found by trying candidate text lines on a cloned model
 * and adding the first that places; a row that already has one gets that existing mark
 * re-positioned, with only the point computed on a clone copied back. ConvertToFlatStd replaces
 * _cam with the converted model, then calls CalculateRealMarkingPoint, which swaps the old marking
 * for a freshly placed one. Every marking that is added goes through AddMarkingToPart into the
 * first part of _cam, so these methods depend on the shared _cam and _nestdet_Row fields.
 * ConvertToDrafterLength is a separate helper that formats lengths for the drafter.
 */
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using System;
using System.Collections.Generic;
using System.IO;

using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.WSPARAM;

using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.Processes.Plm.Met
{
    /// <summary> Implementation of <see cref="DrafterBasePartCreator"/> for creation of INI file.</summary>
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        /// <summary>
        ///     Create automark if <paramref name="toolings"/> have marking.
        /// </summary>
        /// <param name="toolings"> The toolings.</param>
        /// <param name="createAutomarkIfExists"> true to create automark if exists.</param>
        private void CreateAutoMark(Dictionary<ToolingType, List<Usinage>> toolings, bool createAutomarkIfExists = false)
        {
            // In the first path this holds the newly placed marking; in the second it is the
            // part's existing automark, whose Point is updated in place.
            PartMarking k;
            // Selects the path: rows without auto marks get a new marking, rows with auto marks
            // get the existing one re-positioned.
            if (!_nestdet_Row.HaveAutoMarks())
            {
                // Any of these conditions ends the method quietly, with nothing logged.
                if (TypeOfList_Does_Have_Marking(toolings) == false || IsAutoMarkingEnabled() == false || _cam == null || _nestdet_Row == null)
                    return;

                // Catalog parts are marked only when catalog marking is enabled; parts whose
                // standard project type is Default always qualify.
                if (IsAutoMarkingCatalogPartEnabled() == true || _nestdet_Row.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Default)
                {
                    AutoMarkTypeOptions autoMarkTypeOptions = GetAutoMarkTypeOptions(_nestdet_Row.PCE_ID.ToInt32());

                    if (autoMarkTypeOptions != null)
                    {
                        string rot = null;
                        bool haveGcode = false;

                        // If no stats list is available or the part has no entry, rot stays null
                        // and haveGcode false, and the part stat below is still built with those
                        // defaults.
                        if (autoMarkPartStatList != null)
                        {
                            AutoMarkPartStat autoMarkingValues = autoMarkPartStatList[_nestdet_Row.PCE_ID.ToInt32()];
                            if (autoMarkingValues != null)
                            {
                                rot = autoMarkingValues.SubAssemblyName;
                                haveGcode = autoMarkingValues.HaveGUID;
                            }
                        }
                        else
                        {
                            OnLog( LogEventType.Warning, $"PartAutoMarkingMetadata received in parameter not containing concerned part.");
                        }

                        // Master and finished piece states are passed as None here, not read from
                        // the row.
                        AutoMarkPartStat partStat = AutoMarkPartStat.GetFromNestDetRow(_nestdet_Row, MasterPartState.None, FinishedPieceState.None, rot, haveGcode);
                        // GetMarkText may return several candidate lines, which the loop tries in
                        // order.
                        string[] lines = autoMarkTypeOptions.GetMarkText(AutoMarkValues.GetFromPartStat(partStat));
                        k = null;

                        // The first line that yields a non-null marking wins through the break; if
                        // every line fails, k stays null and nothing is added. Example: for lines
                        // "", "A-12", "A", the blank entry is skipped, "A-12" is tried first, and
                        // "A" only if "A-12" gave null.
                        for (int i = 0; i < lines.Length; i++)
                        {
                            string markText = lines[i];
                            if (!String.IsNullOrWhiteSpace(markText))
                            {
                                // Placement is computed on a clone, so a failed attempt leaves _cam
                                // unchanged. Only a successful marking is added to the real part,
                                // through AddMarkingToPart.
                                Part part = ((Cam3D)_cam.Clone()).ProjectStructure.Parts.GetFirst();
                                if (part != null)
                                {
                                    PlateAutoMarkProcess plateAutoMarkProcess = new PlateAutoMarkProcess();
                                    try
                                    {
                                        double markingTextSize = _wsParamGetter.GetMarkingTextSize(WsId);
                                        // A workstation text size above zero takes precedence;
                                        // zero or a negative size falls back to the option's
                                        // marking height.
                                        double? textSizeMm = (markingTextSize > 0) ? markingTextSize : autoMarkTypeOptions.GetMarkingHeight();

                                        // The mark text goes through ConvertParamAsText with the
                                        // row before placement, and the attempt runs on the cloned
                                        // part only.
                                        k = plateAutoMarkProcess.Run(new PlateAutoMarkProcessRunArgs(part, this.ConvertParamAsText(_nestdet_Row, markText), autoMarkTypeOptions.EdgeGap, autoMarkTypeOptions.Location, true, textSizeMm, null, autoMarkTypeOptions.GetToolings(), autoMarkTypeOptions.Angle));
                                        if (k != null)
                                        {
                                            // The marking gets the option's process and the
                                            // HandMade type before it is added to the real part.
                                            k.Process = CamConverter.ToCam3D(autoMarkTypeOptions.MarkProcess);
                                            k.Type = PartMarkingType.HandMade;
                                            break;
                                        }
                                    }
                                    finally
                                    {
                                        // Dispose runs even when Run throws; the exception still
                                        // leaves CreateAutoMark.
                                        plateAutoMarkProcess?.Dispose();
                                    }
                                }
                            }
                        }
                        if (k != null)
                        {
                            AddMarkingToPart(k);
                        }
                    }
                    else
                    {
                        OnLog(LogEventType.Warning, @"Impossible to obtain Part's AutoMarkOptions.", "");
                    }
                }
                // This return keeps rows without auto marks out of the re-positioning path below.
                return;
            }

            if (_cam == null || _nestdet_Row == null)
                return;

            AutoMarkTypeOptions options = GetAutoMarkTypeOptions(_nestdet_Row.PCE_ID.ToInt32());
            if (options == null)
            {
                OnLog(LogEventType.Warning, @"Impossible to obtain Part's AutoMarkOptions.", "");
                return;
            }

            // part1 is the real part, whose existing automark is changed in place; clonedPart is
            // used only to compute a new position.
            Part part1 = _cam.ProjectStructure.Parts.GetFirst();
            Part clonedPart = ((Cam3D)_cam.Clone()).ProjectStructure.Parts.GetFirst();
            k = null;
            if (clonedPart != null)
            {
                double markingTextSize2 = _wsParamGetter.GetMarkingTextSize(WsId);
                // Unlike the first path there is no fallback to the option height: a non-positive
                // workstation size gives null.
                double? textSizeMm2 = ((markingTextSize2 > 0) ? new double?(markingTextSize2) : ((double?)null));
                // Re-placement happens only when an existing automark is found and either
                // createAutomarkIfExists is set or its height exceeds the workstation size by more
                // than 0.5. Example: with size 3.0, a mark of height 3.4 is left alone and one of
                // 3.6 is re-placed. The assignment to k inside the condition runs only once the
                // first test passes.
                if ((textSizeMm2.HasValue || createAutomarkIfExists) && (k = part1.GetAutoMark()) != null && ((textSizeMm2.HasValue && k.Height > textSizeMm2.GetValueOrDefault() + 0.5) || createAutomarkIfExists))
                {
                    AutoMarkAngle markAngle = options.Angle;
                    // When re-placing on request, an option angle of OneEighty becomes Zero if the
                    // existing mark's angle is 0.0, so its current orientation is kept.
                    if (createAutomarkIfExists && options.Angle == AutoMarkAngle.OneEighty && k.Angle == 0.0)
                    {
                        markAngle = AutoMarkAngle.Zero;
                    }

                    PartMarking partMarking;
                    using (PlateAutoMarkProcess plateAutoMarkProcess2 = new PlateAutoMarkProcess())
                    {
                        // No text is passed; the height falls back to the existing mark's height
                        // when there is no workstation size.
                        partMarking = plateAutoMarkProcess2.Run(new PlateAutoMarkProcessRunArgs(clonedPart, null, options.EdgeGap, options.Location, true, textSizeMm2 ?? k.Height, null, options.GetToolings(), markAngle));
                    }

                    if (k != null && partMarking != null)
                    {
                        // Only the point is copied; the existing mark's text, height and angle
                        // stay as they were.
                        k.Point = partMarking.Point;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces marking m on the first part of _cam with a newly placed automark, and throws
        /// when _cam or m is null. Placement defaults to PlateAutomark tooling, TopLeft and an edge
        /// gap of 0.5, unless a part record is found, in which case the company's auto-marking
        /// options for the part's states supply all three.
        /// </summary>
        private void CalculateRealMarkingPoint(PartMarking m)
        {
            if (_cam == null)
            {
                throw new ArgumentNullException("CoupeFichier does not exist hence we cannot calculate Marking Location.");
            }
            if (m == null)
            {
                throw new ArgumentNullException("TextMarking does not exist hence we cannot calculate Marking Location.");
            }

            MarkToolings workType = MarkToolings.PlateAutomark;
            MarkLocation location = MarkLocation.TopLeft;
            double edge = 0.5;
            // Only the first row of the part table is used.
            Part_Table part_Table = Part_Factory.GetById(_nestdet_Row.PCE_ID.ToInt32());
            if (part_Table != null && part_Table.Count > 0)
            {
                Part_Row partRow = part_Table[0];
                var options = AutoMarkOptions.Deserialize(CurrentCompany.AutoMarkingOptions);
                AutoMarkTypeOptions optionsForPart = options.GetOptionsForPart(partRow.GetPartRow().GetMasterPartState(), partRow.GetPartRow().GetFinishedPieceState(), partRow.GetPartRow().GetIsSubAssemblyComponent());
                location = optionsForPart.Location;
                edge = optionsForPart.EdgeGap;
                workType = optionsForPart.GetToolings();
            }

            PlateAutoMarkProcess plateAutoMarkProcess = new PlateAutoMarkProcess();
            try
            {
                OnLog(LogEventType.Debug, @"Creating a real autoMarking even though it doesn't exist for engeneering", "");
                Part part = _cam.ProjectStructure.Parts.GetFirst();
                // Placement runs on the real part, not a clone, with no text and no text size.
                PartMarking partMarking = plateAutoMarkProcess.Run(new PlateAutoMarkProcessRunArgs(part, null, edge, location, true, null, null, workType));
                base.OnLog(LogEventType.Debug, @"nm is : " + ((m != null) ? m.ToString() : null));

                // The old marking is removed before the new one is added; if Run returned null,
                // AddMarkingToPart throws, and ConvertToFlatStd catches that and records
                // MarkingOut.
                part.GetToolings().Remove(m);
                AddMarkingToPart(partMarking);
            }
            finally
            {
                plateAutoMarkProcess?.Dispose();
            }
        }

        /// <summary>
        /// Adds the marking to the first part of _cam; a null marking throws, and a multiline
        /// marking is first split into separate markings.
        /// </summary>
        private void AddMarkingToPart(PartMarking pm)
        {
            if (pm == null)
            {
                throw new ArgumentNullException("Part's Automarking cannot be null.");
            }

            PartMarking[] array = null;
            if (pm != null)
            {
                if (pm.IsMultiline)
                {
                    array = pm.GetSplitedMultiLineMarking(5);
                }
                else
                {
                    array = new PartMarking[1] { pm };
                }
            }

            if (array != null)
            {
                _cam.ProjectStructure.Parts.GetFirst().AddToolings(array);
            }
        }

        /// <summary>
        ///     Convert value (length) to '_' separator for drafter.
        /// </summary>
        /// <param name="numberAsText"> The number as text.</param>
        /// <returns> A string.</returns>
        private string ConvertToDrafterLength(string numberAsText)
        {
            if (string.IsNullOrWhiteSpace(numberAsText))
            {
                throw new ArgumentNullException("Length cannot be null.");
            }

            // Only rows in millimetres get underscores: "12.5" becomes "12_5". Other units, or a
            // null row, return the text unchanged; blank input throws.
            if (_nestdet_Row != null && _nestdet_Row.PCE_UNI.ToEnumType<Unite>() == Unite.Mm)
            {
                return numberAsText.Replace(".", "_");
            }

            return numberAsText;
        }

        /// <summary>
        /// Returns false only when an existing automark could not be re-placed after conversion. A
        /// failed conversion still returns true and leaves _cam unchanged.
        /// </summary>
        private bool ConvertToFlatStd()
        {
            CCam cCam = null;
            bool empty = true;
            // Uses the manager's Cam, and builds one from the row when its type is NONE.
            CCam cCam2 = ((Nestdet_Base_Row)_nestdet_Row).GetManager().Cam;
            if (cCam2.type == CamEntitee.NONE)
            {
                cCam2 = _nestdet_Row.BuildCam();
            }

            if (cCam2 == null)
            {
                throw new Exception("Unable to get Cam for this operation.");
            }

            // The text is parsed into a fresh CCam below, so the conversion works on a separate
            // object from cCam2.
            string text = cCam2.ToString().Clone() as string;
            if (string.IsNullOrWhiteSpace(text))
            {
                throw new Exception("Cam File is empty. Operation cannot continue");
            }

            base.OnLog(LogEventType.Debug, "ConvertToFlatSTD CP-17602 EVO CP-18337  Debut...");
            cCam = new CCam();
            cCam.Lire(text);

            // The conversion runs in Reverse mode. _cam is replaced only when it succeeds.
            bool success = new FlatStdConverter(FlatStdConverterParams.FromParams()).TryConvert(cCam, ConvertMode.FlatStdToPlate);
            if (success)
            {
                // The converted CCam replaces the previous _cam as a Cam3D model; graphics are
                // updated before the automark is read from it.
                _cam = CamConverter.ToCam3D(cCam);
                Part part = _cam.ProjectStructure.Parts.GetFirst();
                part.UpdateGraphics();
                OnLog(LogEventType.Trace, "CP-17602 EVO CP-18337 : Cam3D after ConvertToFlatSTD.", "");

                PartMarking autoMark = part.GetAutoMark();
                if (autoMark != null)
                {
                    try
                    {
                        CalculateRealMarkingPoint(autoMark);
                        OnLog(LogEventType.Debug, "Called CalculateRealMarkingPoint(autoMark)");
                    }
                    catch
                    {
                        // Any exception is swallowed here: MarkingOut is added to NED_ERR, keeping
                        // its other flags, and the method will return false.
                        _nestdet_Row.NED_ERR = _nestdet_Row.NED_ERR.ToEnumType<NestdetError>() | NestdetError.MarkingOut;
                        OnLog(LogEventType.Debug, "Updated _nestdet_Row.NED_ERR with value MarkingOut");
                        empty = false;
                    }
                }
            }
            else
            {
                OnLog(LogEventType.Warning, "ConvertToFlatSTD failed.", "");
            }

            // Libere is called on both CCam objects whether or not the conversion succeeded.
            if (cCam != null)
            {
                cCam.Libere();
            }
            cCam = null;
            if (cCam2 != null)
            {
                cCam2.Libere();
            }
            cCam2 = null;

            return empty;
        }
    }
}
