/*
 * Adds an automatic mark to a part row that has none yet. OnRun picks mark options for the part,
 * builds the candidate mark texts, and then takes one of two paths. For IPE, HEA and HEB profiles
 * with the 3D engine enabled, it asks CreatePartMarking to place a text on a clone of the part's
 * 3D model, retrying once at the other angle if nothing is placed. Other profiles get the first
 * text added directly. Every write to the part row runs inside OnInvokeMethod and sets
 * param.Result, while each failure branch logs a translated error and leaves Result untouched.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Plm.PartAction.Actions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using ValvoNia.Cad;
using System.Linq;
using Core = ValvoNia;
using LocalSettings = ValvoNia.Cad.LocalSettings;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// Named application process that takes AutoMarkProcessArgs and yields the bool returned by
    /// AddAutoMark.
    /// </summary>
    public class AutoMarkProcess : ApplicationProcess<AutoMarkProcessArgs, bool>
    {
        public override string Name
        {
            get { return "AutoMark"; }
        }

        public AutoMarkProcess()
        {
        }

        protected override void OnRun(RunParam<AutoMarkProcessArgs, bool> param)
        {
            // A row that already carries automatic marks is not marked again; a second run on it
            // only logs an error.
            if (!param.Args.PartRow.HaveAutoMarks())
            {
                var autoMarkTypeOptions = param.Args.Options.GetOptionsForPart(param.Args.PartStat.MasterPart, param.Args.PartStat.FinishedPiece, param.Args.PartStat.IsSubAssemblyComponent);
                MarkProcess markProcess = autoMarkTypeOptions.MarkProcess;
                MarkLocation markLocation = autoMarkTypeOptions.Location;

                // The mark texts come from values read off the part statistics; an empty array
                // ends the run with an error log.
                string[] markTextList = autoMarkTypeOptions.GetMarkText(PartAction.Actions.AutoMarkValues.GetFromPartStat(param.Args.PartStat));
                if (markTextList.Length != 0)
                {
                    // The profile category is parsed from the PRF_CAT text with None passed as the
                    // fallback. Only these three beam categories go through geometric placement on
                    // the 3D model.
                    if (param.Args.PartRow.PRF_CAT.ToEnumType<Profile_Category>(Profile_Category.None) == Profile_Category.IPE ||
                       param.Args.PartRow.PRF_CAT.ToEnumType<Profile_Category>(Profile_Category.None) == Profile_Category.HEA ||
                       param.Args.PartRow.PRF_CAT.ToEnumType<Profile_Category>(Profile_Category.None) == Profile_Category.HEB)
                    {
                        if (LocalSettings.GraphicOptions.Activate3DEngine)
                        {
                            // partMarking starts null, and CreatePartMarking hands back null when
                            // no text could be placed, which is what triggers the retry below.
                            PartMarking partMarking = null;
                            AutoMarkAngle autoMarkAngle = autoMarkTypeOptions.Angle;
                            partMarking = CreatePartMarking(param, autoMarkTypeOptions, markLocation, markTextList, partMarking, autoMarkAngle);

                            if (partMarking == null)
                            {
                                // The retry swaps the angle: Zero becomes Ninety, and any other
                                // value becomes Zero. For example, options asking for Ninety that
                                // fail to place are retried at Zero. Because the delegate captures
                                // autoMarkAngle, the angle written later is the one from the
                                // attempt that succeeded.
                                if (autoMarkAngle == AutoMarkAngle.Zero)
                                {
                                    autoMarkAngle = AutoMarkAngle.Ninety;
                                }
                                else
                                {
                                    autoMarkAngle = AutoMarkAngle.Zero;
                                }

                                partMarking = CreatePartMarking(param, autoMarkTypeOptions, markLocation, markTextList, partMarking, autoMarkAngle);
                            }

                            // A null here means both angles failed, so the error branch is taken.
                            if (partMarking != null)
                            {
                                OnInvokeMethod(delegate
                                {
                                    PartMarking[] splitedPartMarkings = null;
                                    // A multi-line marking is split into separate markings, so
                                    // each line is added with its own text and point.
                                    if (partMarking.IsMultiline)
                                    {
                                        splitedPartMarkings = partMarking.GetSplitedMultiLineMarking(5);
                                    }
                                    else
                                    {
                                        splitedPartMarkings = new PartMarking[1];
                                        splitedPartMarkings[0] = partMarking;
                                    }
                                    double angle = 0;
                                    // Only the two enum values are mapped to degrees; any other
                                    // angle throws before anything is written to the row.
                                    switch (autoMarkAngle)
                                    {
                                        case AutoMarkAngle.Zero:
                                            angle = 0;
                                            break;
                                        case AutoMarkAngle.Ninety:
                                            angle = 90;
                                            break;
                                        default:
                                            throw new InvalidOperationException();
                                    }

                                    // Each marking piece becomes a pair of its text and its point
                                    // cast to Point2D, and all pairs are added in one AddAutoMark
                                    // call.
                                    param.Result = param.Args.PartRow.AddAutoMark(
                                        splitedPartMarkings.Select(item => new Tuple<string, Core.Cad.Geometry.Geometry2D.Point2D>(item.Text, (Core.Cad.Geometry.Geometry2D.Point2D)item.Point)),
                                        markProcess, false, autoMarkTypeOptions.GetMarkingHeight(), angle);
                                });
                            }
                            else
                            {
                                OnLog(LogEventType.Error, string.Format(Traduction.TradWord("AutoMarkFailedForElement"), param.Args.CheckedElementName, Traduction.TradWord("AutoMarkFinalyFailledIfoback")), "");
                            }
                        }
                        else
                        {
                            OnLog(LogEventType.Error, string.Format(Traduction.TradWord("AutoMarkFailedForElement"), param.Args.CheckedElementName, Traduction.TradWord("AutoMark3dEngineNeeeded")), "");
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(markTextList[0]))
                    {
                        OnInvokeMethod(delegate
                        {
                            param.Result = param.Args.PartRow.AddAutoMark(markTextList[0], markProcess, null, false, autoMarkTypeOptions.GetMarkingHeight());
                        });
                    }
                    else
                    {
                        OnLog(LogEventType.Error, string.Format(Traduction.TradWord("AutoMarkFailedForElement"), param.Args.CheckedElementName, Traduction.TradWord("AutoMarkEmptyFullyMarkText")), "");
                    }
                }
                else
                {
                    OnLog(LogEventType.Error, string.Format(Traduction.TradWord("AutoMarkFailedForElement"), param.Args.CheckedElementName, Traduction.TradWord("AutoMarkEmptyFullyMarkText")), "");
                }
            }
            else
            {
                OnLog(LogEventType.Error, string.Format(Traduction.TradWord("AutoMarkFailedForElement"), param.Args.CheckedElementName, Traduction.TradWord("AutoMarkNoMarkTextFound")), "");
            }
        }

        /// <summary>
        /// Tries each non-blank text in order and stops at the first one PlateAutoMarkProcess
        /// places. The incoming partMarking is only overwritten, so if every text is blank the
        /// passed value comes back unchanged. For example, with texts "", "A" and "B", the blank
        /// entry is skipped and "A" is tried; if "A" places, "B" is never tried. A failed attempt
        /// leaves null behind.
        /// </summary>
        private static PartMarking CreatePartMarking(RunParam<AutoMarkProcessArgs, bool> param, AutoMarkTypeOptions autoMarkTypeOptions, MarkLocation markLocation, string[] markTextList, PartMarking partMarking, AutoMarkAngle autoMarkAngle)
        {
            foreach (var item in markTextList)
            {
                if (string.IsNullOrWhiteSpace(item))
                {
                    continue;
                }

                try
                {
                    // The 3D model is fetched again on every iteration because the finally block
                    // may have disposed the row's manager after the previous attempt.
                    var cam3D = param.Args.PartRow.GetManager(false).GetCam3D(Cam3DUpdateLevel.Topology);
                    try
                    {
                        if (cam3D != null)
                        {
                            // Placement runs on a clone of the model using its first project part;
                            // a null model or a null part simply moves on to the next text.
                            var part = ((Cam3D)cam3D.Clone()).ProjectStructure.Parts.GetFirst();
                            if (part != null)
                            {
                                using (var plateAutoMarkProcess = new PlateAutoMarkProcess())
                                {
                                    partMarking = plateAutoMarkProcess.Run(
                                        new PlateAutoMarkProcessRunArgs(
                                            part,
                                            item,
                                            autoMarkTypeOptions.EdgeGap,
                                            markLocation,
                                            false,
                                            autoMarkTypeOptions.GetMarkingHeight(),
                                            null,
                                            autoMarkTypeOptions.GetToolings(),
                                            autoMarkAngle));
                                    if (partMarking != null)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // With DisposeCam3DMannager true, the manager is released after every
                        // attempt, whether the attempt placed a mark, failed, or threw.
                        if (param.Args.DisposeCam3DMannager)
                        {
                            param.Args.PartRow.DisposeManager();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged and the loop continues with the next text, so one
                    // failing text does not stop later ones from being tried.
                    ValvoNia.Base.Log.WriteLog(ex, "Catch : Error creating part marking", "", false);
                }
            }

            return partMarking;
        }
    }
}
