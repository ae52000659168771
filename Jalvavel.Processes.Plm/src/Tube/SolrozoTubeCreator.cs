/*
 * Runs one tube-processing command chosen by the run arguments against a tube application proxy
 * and stores what succeeded in the run result. OnRun attaches ProcessMessage and
 * ProcessErrorDetail to the proxy's events for the length of the run and then dispatches on
 * CommandList. Single commands (amperage check, workshop sheet export, 3D reference update) each
 * make one proxy call. Any other value goes to a per-material loop that imports nestings or, by
 * flag bits, creates machinable tubes and nests them. The helpers reset NbTotal and NbProcessed
 * before each long proxy call, and ProcessMessage advances NbProcessed as the application reports
 * messages.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using Jalvavel.Processes;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvavel.Processes.Plm.Tube
{
    public class SolrozoTubeCreator : ApplicationProcess<SolrozoTubeCreatorRunArgs, SolrozoTubeCreatorResult>
    {
        #region Overrides

        public override string Name
        {
            get
            {
                return "Process.SolrozoTubeCreator.Name";
            }
        }

        public override string Text
        {
            get
            {
                return "Process.SolrozoTubeCreator.Text";
            }
        }
        #endregion Overrides

        #region Events

        /// <summary>
        /// Raised only for export-bundle error messages, with the integer from the message's first
        /// '|' field and the text of its second field; the handler is copied to a local before the
        /// call so it cannot become null between the check and the call.
        /// </summary>
        public event Action<int, string> ErrorDetail;
        #endregion Events

        #region Constructors

        public SolrozoTubeCreator()
        {
            this.TradStatus = false;
        }
        #endregion Constructors

        #region Overrides

        protected override void OnRun(RunParam<SolrozoTubeCreatorRunArgs, SolrozoTubeCreatorResult> param)
        {
            // Only an empty list throws: a null list makes the ?. expression null, which does not
            // equal 0, so a null list passes this check.
            if (param.Args.MaterialDataList?.Count == 0)
            {
                throw new ArgumentNullException();
            }
            TubeApplicationProxy tubeApplicationProxy = new TubeApplicationProxy(ActcutManager.GetTubeApplicationInstance(null));
            if (tubeApplicationProxy == null)
            {
                return;
            }
            try
            {
                TubeApplicationProxy instance = tubeApplicationProxy;
                List<MaterialData> materialDataList;
                // The handlers are attached inside the try so the finally always detaches them;
                // removing with a new delegate of the same method and target removes the one added
                // here, so later runs do not stack handlers.
                instance.Error += new Error(this.ProcessErrorDetail);
                instance.SolrozoMessage += new SolrozoMessage(this.ProcessMessage);
                SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand commandList = param.Args.CommandList;
                // The switch matches exact values only, so a combination of flags such as
                // ExportTubes with DoNesting falls to the default branch, where the bits are
                // tested one by one.
                switch (commandList)
                {
                    case SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.AmperageCheck:
                        {
                            Dictionary<MaterialData, List<Tuple<int, string>>> materialDataAmperageCheck;
                            // A result is only created when the amperage dictionary has at least
                            // one entry; it then carries the dictionary plus a new list holding
                            // every input material.
                            if (this.ReadAmperageTubes(instance, param.Args.MaterialDataList, out materialDataAmperageCheck))
                            {
                                param.Result = new SolrozoTubeCreatorResult() { MaterialDataAmperageCheck = materialDataAmperageCheck };
                                param.Result.MaterialDataList = new List<MaterialData>();
                                param.Result.MaterialDataList.AddRange(param.Args.MaterialDataList);
                            }
                            break;
                        }
                    case SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.ExportWorkshopSheet:
                        {
                            List<string> bars;
                            // A null BarGuidList skips the export, and a result is only created
                            // when the export returns at least one bar.
                            if (param.Args.BarGuidList != null && this.ExportWorkshopSheet(instance, param.Args.BarGuidList, out bars))
                            {
                                param.Result = new SolrozoTubeCreatorResult() { BarGuidList = bars };
                            }
                            break;
                        }
                    case SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.Update3DReference:
                        {
                            Dictionary<int, int> partReferencesToUpdate = param.Args.PartReferencesToUpdate;
                            if (partReferencesToUpdate != null)
                            {
                                // This command sets no result; param.Result stays as the caller
                                // passed it.
                                instance.Obj.UpdatePartReference(partReferencesToUpdate);
                            }
                            break;
                        }
                    default:
                        {
                            materialDataList = param.Args.MaterialDataList;
                            if (materialDataList != null)
                            {
                                foreach (MaterialData materialDatum in materialDataList)
                                {
                                    // Exactly ImportTubes reads existing nestings for every
                                    // material; any other value builds and optionally nests tubes,
                                    // skipping materials without a WsName or without nest parts.
                                    if (param.Args.CommandList != SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.ImportTubes)
                                    {
                                        if (string.IsNullOrEmpty(materialDatum.WsName))
                                        {
                                            continue;
                                        }
                                        List<NestPart> nestParts = materialDatum.NestParts;
                                        bool flag = (nestParts == null ? false : nestParts.Count > 0);
                                        if (!flag)
                                        {
                                            continue;
                                        }
                                        // With the ExportTubes bit set, tube creation must
                                        // succeed; otherwise it runs only when Export3DCut is set,
                                        // and with neither bit set the material goes on to nesting
                                        // or straight into the result without creating tubes.
                                        if ((param.Args.CommandList & SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.ExportTubes) != SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.ExportTubes)
                                        {
                                            if ((param.Args.CommandList & SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.Export3DCut) == SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.Export3DCut && !this.TryCreateMachinableTubes(instance, materialDatum))
                                            {
                                                continue;
                                            }
                                        }
                                        else if (!this.TryCreateMachinableTubes(instance, materialDatum))
                                        {
                                            continue;
                                        }
                                        // Nesting failure, for example no stock plates or an empty
                                        // nesting list, drops the material from the result.
                                        if ((param.Args.CommandList & SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.DoNesting) == SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.DoNesting && !this.DoNesting(instance, materialDatum))
                                        {
                                            continue;
                                        }
                                        // The result and its list are created lazily, so if no
                                        // material succeeds param.Result keeps whatever value it
                                        // had on entry.
                                        if (param.Result == null)
                                        {
                                            param.Result = new SolrozoTubeCreatorResult();
                                        }
                                        if (param.Result.MaterialDataList == null)
                                        {
                                            param.Result.MaterialDataList = new List<MaterialData>();
                                        }
                                        param.Result.MaterialDataList.Add(materialDatum);
                                    }
                                    else if (this.ImportMachinableTubes(instance, materialDatum))
                                    {
                                        if (param.Result == null)
                                        {
                                            param.Result = new SolrozoTubeCreatorResult();
                                        }
                                        if (param.Result.MaterialDataList == null)
                                        {
                                            param.Result.MaterialDataList = new List<MaterialData>();
                                        }
                                        param.Result.MaterialDataList.Add(materialDatum);
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            finally
            {
                tubeApplicationProxy.SolrozoMessage -= new SolrozoMessage(this.ProcessMessage);
                tubeApplicationProxy.Error -= new Error(this.ProcessErrorDetail);
            }
            // Reached only when the switch finishes without an exception, since an exception
            // leaves through the finally and skips this call.
            base.OnProgressChanged(100, "", null);
        }
        #endregion Overrides

        #region Methods

        /// <summary>
        /// Imports the material's STEP files, copies the Guid of each returned part onto the input
        /// part with the same PartId, then creates the machinable tube list for the input material;
        /// returns false when the import returns null, when the returned part list is empty, or
        /// when creation fails.
        /// </summary>
        private bool TryCreateMachinableTubes(TubeApplicationProxy tubeApplication, MaterialData materialData)
        {
            MaterialData machinableTubeList;
            // The progress budget is the part count plus 2 for the import step; with 3 parts
            // NbTotal is 5, and it becomes 7 for the creation step.
            base.NbTotal = materialData.NestParts.Count + 2;
            base.NbProcessed = 0;
            base.OnProgressChanged(0, "", null);
            machinableTubeList = tubeApplication.Obj.ImportStepFileList(materialData);
            if (machinableTubeList == null)
            {
                return false;
            }
            List<NestPart> nestParts = machinableTubeList.NestParts;
            // A null part list on the returned material is not treated as a failure here; only a
            // non-null empty list stops the method.
            bool flag = (nestParts == null ? false : nestParts.Count == 0);
            if (flag)
            {
                return false;
            }
            if (machinableTubeList != null)
            {
                List<NestPart> nestParts1 = machinableTubeList.NestParts;
                int? nullable = (nestParts1 != null ? new int?(nestParts1.Count) : null);
                int num = 0;
                if ((nullable.GetValueOrDefault() > num ? nullable.HasValue : false))
                {
                    foreach (NestPart machinableNestPart in machinableTubeList.NestParts)
                    {
                        NestPart nestPart = machinableNestPart;
                        // FirstOrDefault takes the first input part with a matching PartId, so
                        // with duplicate PartIds only the first gets the Guid, and input parts
                        // with no match keep their own Guid.
                        NestPart nestPart1 = materialData.NestParts.FirstOrDefault<NestPart>((NestPart np) => np.PartId == nestPart.PartId);
                        if (nestPart1 != null)
                        {
                            nestPart1.Guid = nestPart.Guid;
                        }
                    }
                }
            }
            // NbProcessed is reset so ProcessMessage counts the creation step against the new
            // total from zero.
            base.NbTotal = materialData.NestParts.Count + 4;
            base.NbProcessed = 0;
            if (!tubeApplication.Obj.CreateMachinableTubeList(materialData))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs at least one stock plate; the nesting list returned by the application is stored
        /// on the material even when empty, and the method returns true only when it holds at least
        /// one nesting.
        /// </summary>
        private bool DoNesting(TubeApplicationProxy tubeApplication, MaterialData materialData)
        {
            if (materialData.StockPlates == null || materialData.StockPlates.Count == 0)
            {
                return false;
            }
            // Budget is twice the part count plus the plate count plus 5; with 3 parts and 2
            // plates that is 3*2 + 2 + 5 = 13.
            base.NbTotal = materialData.NestParts.Count * 2 + materialData.StockPlates.Count + 5;
            base.NbProcessed = 0;
            materialData.PlateNestings = tubeApplication.Obj.CreateNestingTubeBatchOrder(materialData);
            SolrozoTubeCreator.TraceNestingDataBasedOnLogFlag(materialData);
            List<PlateNesting> plateNestings = materialData.PlateNestings;
            return (plateNestings == null ? false : plateNestings.Count > 0);
        }

        /// <summary>
        /// Called for each message from the application; every message is logged, written to the
        /// console and sent as a progress change with its text.
        /// </summary>
        private void ProcessMessage(string message)
        {
            // The cap keeps NbProcessed from passing NbTotal when the application sends more
            // messages than the budget set before the call; with NbTotal 5, a sixth message leaves
            // NbProcessed at 5.
            if (base.NbProcessed < base.NbTotal)
            {
                int nbProcessed = base.NbProcessed;
                base.NbProcessed = nbProcessed + 1;
            }
            ValvoNia.Base.Log.WriteLog(LogEventType.Information, message, "MESSAGE", "");
            Console.WriteLine(message);
            base.OnProgressChanged(-1, message, null);
        }

        /// <summary>
        /// Every error message is logged, printed and passed to OnLog; only messages that contain
        /// the export-bundle marker are also parsed and forwarded through ErrorDetail.
        /// </summary>
        private void ProcessErrorDetail(string message)
        {
            int num = 0;
            string str = "";
            ValvoNia.Base.Log.WriteLog(LogEventType.Error, message, "ERROR", "");
            Console.WriteLine(message);
            base.OnLog(LogEventType.Error, message, "");
            if (string.IsNullOrEmpty(message) || !message.Contains("Solrozo.Exception.AnEventOccuredWhileExportingTubeNestingDeviceBundle"))
            {
                return;
            }
            // For "7|Solrozo.Exception.AnEventOccuredWhileExportingTubeNestingDeviceBundle" the
            // split gives two fields, so ErrorDetail gets 7 and the marker text; fields after the
            // second are ignored, a message without '|' raises nothing, and int.Parse throws if
            // the first field is not an integer.
            string[] strArrays = message.Split(new char[] { '|' });
            if (strArrays.Length > 1)
            {
                num = int.Parse(strArrays[0]);
                str = strArrays[1];
                Action<int, string> action = this.ErrorDetail;
                if (action != null)
                {
                    action(num, str);
                }
            }
        }

        /// <summary>
        /// Reads nestings the application already holds for the material instead of computing new
        /// ones; the list is stored and traced, and success means at least one nesting came back.
        /// </summary>
        private bool ImportMachinableTubes(TubeApplicationProxy tubeApplication, MaterialData materialData)
        {
            materialData.PlateNestings = tubeApplication.Obj.ReadNestingTube(materialData);
            SolrozoTubeCreator.TraceNestingDataBasedOnLogFlag(materialData);
            List<PlateNesting> plateNestings = materialData.PlateNestings;
            return (plateNestings == null ? false : plateNestings.Count > 0);
        }

        /// <summary>
        /// The out dictionary is always assigned, even when null or empty, but the method returns
        /// true only when it has at least one entry.
        /// </summary>
        private bool ReadAmperageTubes(TubeApplicationProxy tubeApplication, List<MaterialData> materialDataList, out Dictionary<MaterialData, List<Tuple<int, string>>> materialDataAmperageCheck)
        {
            Dictionary<MaterialData, List<Tuple<int, string>>> materialData = tubeApplication.Obj.GetMaterialDataAmperage(materialDataList);
            materialDataAmperageCheck = materialData;
            Dictionary<MaterialData, List<Tuple<int, string>>> materialData1 = materialData;
            return (materialData1 == null ? false : materialData1.Count<KeyValuePair<MaterialData, List<Tuple<int, string>>>>() > 0);
        }

        /// <summary>
        /// Writes the material name and each nesting, with its stock plate, results and positions,
        /// as Verbose log entries in the NESTING_TUBE_RESULT category.
        /// </summary>
        private static void TraceNestingDataBasedOnLogFlag(MaterialData materialDatum)
        {
            try
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, "", "NESTING_TUBE_RESULT", "");
                ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Concat("MaterialData.Name: ", materialDatum.GetName()), "NESTING_TUBE_RESULT", "");
                List<PlateNesting> plateNestings = materialDatum.PlateNestings;
                bool flag = (plateNestings == null ? false : plateNestings.Count > 0);
                if (flag)
                {
                    foreach (PlateNesting plateNesting in materialDatum.PlateNestings)
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("PlateNesting: Name:{0} Key:{1} Stage:{2} FormatKey:{3} FormatIndentifier:{4} UsedQty{5} Index:{6} Amp:{7}", plateNesting.Name, plateNesting.Key, plateNesting.Stage, plateNesting.FormatKey, plateNesting.FormatIdentifier, plateNesting.UsedQuantity, plateNesting.Index, plateNesting.Amperage), "NESTING_TUBE_RESULT", "");
                        // A nesting without a result list logs only its own line; its stock plate
                        // and positions are not traced.
                        if (plateNesting.NestResults != null)
                        {
                            if (plateNesting.StockPlate != null)
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("StockPlate: Id:{0} Type:{1} Qty:{2} UsedQty:{3} Prio:{4} Length:{5} Width:{6} GapTop:{7} GapBot:{8} GapRight:{9} GapLeft:{10}", new object[] { plateNesting.StockPlate.Id, plateNesting.StockPlate.StockType, plateNesting.StockPlate.Quantity, plateNesting.StockPlate.UsedQuantity, plateNesting.StockPlate.Priority, plateNesting.StockPlate.Length, plateNesting.StockPlate.Width, plateNesting.StockPlate.GapTop, plateNesting.StockPlate.GapBottom, plateNesting.StockPlate.GapRight, plateNesting.StockPlate.GapLeft }), "NESTING_TUBE_RESULT", "");
                            }
                            List<PnNestResult> pnNestResults = plateNesting.NestResults;
                            int? nullable = (pnNestResults != null ? new int?(pnNestResults.Count) : null);
                            ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("Result list: Count:{0} ", nullable), "NESTING_TUBE_RESULT", "");
                            foreach (PnNestResult nestResult in plateNesting.NestResults)
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("Result: Key:{0} NestKey:{1} Qty:{2} PartKey:{3}", nestResult.Key, nestResult.NestingKey, nestResult.Qty, nestResult.PartKey), "NESTING_TUBE_RESULT", "");
                            }
                            List<PnPosition> positions = plateNesting.Positions;
                            int? nullable1 = (positions != null ? new int?(positions.Count) : null);
                            ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("Position list: Count:{0} ", nullable1), "NESTING_TUBE_RESULT", "");
                            // A null position list is treated as empty, so the trace goes on for
                            // the remaining nestings.
                            foreach (PnPosition position in positions ?? new List<PnPosition>())
                            {
                                ValvoNia.Base.Log.WriteLog(LogEventType.Verbose, string.Format("Position: Key:{0} PartKey:{1} PosX:{2} PosY:{3} SymX:{4} SymY:{5} Angle:{6}", position.Key, position.PartKey, position.PosX, position.PosY, position.SymX, position.SymY, position.Angle), "NESTING_TUBE_RESULT", "");
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The returned bar list is passed back through the out parameter even when null or empty;
        /// true only when it holds at least one entry.
        /// </summary>
        private bool ExportWorkshopSheet(TubeApplicationProxy tubeApplication, List<string> barGuidList, out List<string> bars)
        {
            bars = tubeApplication.Obj.ExportWorkshopSheet(barGuidList);
            List<string> strs = bars;
            return (strs == null ? false : strs.Count > 0);
        }
        #endregion Methods
    }
}
