/*
 * Computes a total machining time per bar for nested cuts and returns it keyed by BAR_ID. OnRun
 * works in three passes. First it groups NestingWs cuts by each WS id whose END_WITH_S parameter
 * is true. Next it gets times from one MinosseTimeCalculator per group and files them under each
 * cut's parent. Last it sums each parent's times. Result is always a new dictionary, so input with
 * nothing to time yields an empty one rather than null.
 */
using Core = ValvoNia;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Pni;
using Jalvavel.Processes.Plm.Minosse;
using ValvoNia.Base.Extensions;

// ReSharper disable once CheckNamespace
namespace Jalvavel.Processes.Plm.Nesting
{
    public class TimeCalcNestingProcess : ApplicationProcess<IEnumerable<OptimizeCutting>, Dictionary<int, double>>
    {
        public override string Name { get; } = "lch|113051|TimeCalcNestingProcess|102911";
        public override string Text { get; } = "lch|112966|Calcul of machining time?|102910";

        public TimeCalcNestingProcess()
        {
            
        }

        protected override void OnRun(RunParam<IEnumerable<OptimizeCutting>, Dictionary<int, double>> param)
        {
            param.Result = new Dictionary<int, double>();

            // Maps each WS id to the cuts to time with that WS's configuration; one cut can appear
            // under both its primary and its secondary id.
            var dico = new Dictionary<int,List<OptimizeCutting>>();

            using (var enumerator = param.Args.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var optCut = enumerator.Current;
                    // Cuts of other nesting types are ignored. NestingWs cuts are cast to
                    // OptimizeCuttingViewRow without a check, so they must be of that type.
                    if (optCut.GetNestingType() == NestingType.NestingWs)
                    {
                        var ids = new List<int>();
                        ids.Add(((OptimizeCuttingViewRow)optCut).WS_ID.ToInt32());

                        // Only a positive secondary id is added, so a cut with no secondary WS is
                        // grouped under WS_ID alone.
                        int idSec = ((OptimizeCuttingViewRow)optCut).WS_ID_SEC.ToInt32(-1);
                        if (idSec > 0)
                            ids.Add(idSec);

                        foreach (var id in ids)
                        {
                            // Ids whose END_WITH_S parameter is false are skipped, so a cut can
                            // end up in no group at all.
                            if (!((OptimizeCuttingViewRow)optCut).OptimizeCuttingViewTable.WsParamTable.GetParameterValue(id, "END_WITH_S", WsParamType.Bool).ToBoolean())
                                continue;
                            List<OptimizeCutting> bradavan = null;
                            if (dico.ContainsKey(id))
                            {
                                bradavan = dico[id];
                            }
                            else
                            {
                                bradavan = new List<OptimizeCutting>();
                                dico.Add(id, bradavan);
                            }

                            // Under the secondary id, the trim-cut sub-bar from
                            // GetOptimizeCuttingTrimCutSubBar is timed instead of the cut itself.
                            if (id == ((OptimizeCuttingViewRow)optCut).WS_ID_SEC.ToInt32(-1))
                            {
                                bradavan.Add(optCut.GetOptimizeCuttingTrimCutSubBar());
                            }
                            else
                            {
                                bradavan.Add(optCut);
                            }
                        }
                    }
                }
            }


            if (dico.Count > 0)
            {
                // Keyed by the parent cut. The inner dictionary holds each cut credited to that
                // parent, with the possibly null time returned for its bar.
                var dicoCalc = new Dictionary<OptimizeCutting, Dictionary<OptimizeCutting, double?>>();

                var enumerator2 = dico.GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    var kv = enumerator2.Current;
                    if (kv.Value.Count > 0)
                    {
                        // The calculator is configured from the group's MC_CONFIG_NAME parameter,
                        // read through the first cut's parameter table, and is disposed after this
                        // group.
                        using (var minosseTimeCalculator = new MinosseTimeCalculator((((OptimizeCuttingViewRow)kv.Value[0]).OptimizeCuttingViewTable.WsParamTable.GetParameterValue(kv.Key, "MC_CONFIG_NAME", WsParamType.Text)).ToString()
                                   , Core.Base.Variables.LocalSettings.GlobalOptions.SimulationRobot3DFolder, Core.Base.Enums.MachineType.EC, this))
                        {
                            // Every cut's BAR_ID must be a key of the returned dictionary, since
                            // the indexer below throws KeyNotFoundException otherwise.
                            Dictionary<int, double?> dicoTime = minosseTimeCalculator.GetLogTimeFile(kv.Value.ToArray());
                            foreach (var optimizeCutting in kv.Value)
                            {
                                // A cut without a parent is filed under itself. A cut with a
                                // parent is filed under that parent, so its time adds to the
                                // parent's bar total.
                                if (optimizeCutting.ParentOptimizeCutting == null)
                                {
                                    if (dicoCalc.ContainsKey(optimizeCutting))
                                    {
                                        // A cut that is already filed keeps its first recorded
                                        // time.
                                        if (!dicoCalc[optimizeCutting].ContainsKey(optimizeCutting))
                                            dicoCalc[optimizeCutting].Add(optimizeCutting, dicoTime[optimizeCutting.NestBarRow.BAR_ID.ToInt32()]);
                                    }
                                    else
                                    {
                                        var value = new Dictionary<OptimizeCutting,double?>();
                                        value.Add(optimizeCutting, dicoTime[optimizeCutting.NestBarRow.BAR_ID.ToInt32()]);
                                        dicoCalc.Add(optimizeCutting, value);
                                    }

                                }
                                else
                                {
                                    if (dicoCalc.ContainsKey(optimizeCutting.ParentOptimizeCutting))
                                    {
                                        if (!dicoCalc[optimizeCutting.ParentOptimizeCutting].ContainsKey(optimizeCutting))
                                            dicoCalc[optimizeCutting.ParentOptimizeCutting].Add(optimizeCutting, dicoTime[optimizeCutting.NestBarRow.BAR_ID.ToInt32()]);
                                    }
                                    else
                                    {
                                        var value = new Dictionary<OptimizeCutting, double?>();
                                        value.Add( optimizeCutting, dicoTime[optimizeCutting.NestBarRow.BAR_ID.ToInt32()]);
                                        dicoCalc.Add(optimizeCutting.ParentOptimizeCutting, value);
                                    }
                                }
                            }
                        }
                    }
                }

                var enumerator3 = dicoCalc.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    var kv = enumerator3.Current;
                    var parent = kv.Key;

                    // Starts null and becomes 0 at the first known time. For example, times 12.5
                    // and 7.5 give 20, but 12.5 and null give null, and that parent gets no entry.
                    double? totalTime = null;

                    foreach (var kv2 in kv.Value)
                    {
                        if (!kv2.Value.HasValue)
                        {
                            totalTime = null;
                            break;
                        }

                        if (!totalTime.HasValue)
                            totalTime = 0;

                        totalTime += kv2.Value.Value;
                    }

                    // Keyed by the parent's BAR_ID; two parents sharing a BAR_ID would make Add
                    // throw ArgumentException.
                    if (totalTime.HasValue)
                        param.Result.Add(parent.NestBarRow.BAR_ID.ToInt32(), totalTime.Value);
                }
            }
        }
    }
}
