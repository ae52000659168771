/*
 * Turns a SolrozoCam nesting result into the PlateNesting model, reading the library's core result
 * by property name through reflection rather than through typed members.
 * FillPlateNestingSolrozoCam reads the scalar values and picks a stage from a classification code.
 * It then hands sub-objects to the other methods: FillLineAndLeadinSolrozoCam for cut lines,
 * FillNestResultSolrozoCam (which calls FillPlateNestingWrapperSolrozoCam once per master) and
 * FillPositionSolrozoCam for part positions. Numbers arrive as objects, are turned into text and
 * parsed, so a value that fails to parse becomes zero instead of raising an error. The material
 * data is only read, and decides which parts of the plate get filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using SolrozoConstants = Jalvavel.Solrozo.Base.SolrozoConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// SolrozoCam Nesting Manager
    /// Used to manage Nesting with some methods
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Builds one PlateNesting from a nesting. When materialData is null, nest results,
        /// positions and the stock plate stay unset, while the stage, front lines and zones are
        /// still filled.
        /// </summary>
        private PlateNesting FillPlateNestingSolrozoCam(INesting nestingSolrozoCam, MaterialData materialData, StockTypeCollection stockTypes)
        {
            // get value SolrozoCam Core NestResult 
            object coreNestResult = nestingSolrozoCam.GetType().GetProperty("CoreNestResult").GetValue(nestingSolrozoCam);

            string key = null;
            string name = null;
            object list = null;
            double total_wast = 0, front_wast = 0, utilLength = 0;
            int index = 1;
            int nb;
            object resMachining, master;
            string mc;

            // The value is formatted with ToString and parsed back with the current culture; if
            // parsing fails, TryParse leaves front_wast at 0.
            double.TryParse(coreNestResult.GetType().GetProperty("FrontWaste").GetValue(coreNestResult).ToString(), out front_wast);

            // Overwrites the initial value of 1, so every plate built by this method gets Index 0.
            index = 0;

            // Both waste values are multiplied by 100 when stored, so a core waste of 0.125 is
            // stored as 12.5.
            double.TryParse(coreNestResult.GetType().GetProperty("Waste").GetValue(coreNestResult).ToString(), out total_wast);

            double.TryParse(coreNestResult.GetType().GetProperty("Length").GetValue(coreNestResult).ToString(), out utilLength);

            // The identifier becomes both Name and Key of the plate, and Key is passed down as the
            // nesting key of each nest result.
            name = coreNestResult.GetType().GetProperty("Identifier").GetValue(coreNestResult).ToString();

            key = name;

            resMachining = coreNestResult.GetType().GetProperty("ResMachining").GetValue(coreNestResult);

            list = resMachining.GetType().GetProperty("List").GetValue(resMachining);

            int.TryParse(coreNestResult.GetType().GetProperty("Multiplicity").GetValue(coreNestResult).ToString(), out nb);

            // Classement of the machining list is the code that the switch below maps to a stage.
            mc = list.GetType().GetProperty("Classement").GetValue(list).ToString();

            // Master and RefOpe are read with null-conditional calls, so a type without them
            // leaves mc1 null and the version at 0. Any other property name missing from the
            // runtime type makes GetProperty return null, and the following GetValue call throws.
            master = resMachining.GetType().GetProperty("Master")?.GetValue(resMachining);

            var mc1 = master?.GetType().GetProperty("RefOpe")?.GetValue(master);

            // create new order plate 
            var plateNesting = new PlateNesting()
            {
                Key = key,
                Name = name,
                Multiplicity = nb,
                FrontWaste = front_wast * 100d,
                TotalWaste = total_wast * 100d,
                UtilLength = utilLength,
                Index = index,
                Version = 0
            };

            // Used to get Version of SolrozoCam Nesting
            int version1;
            if (mc1 != null)
            {
                // RefOpe becomes the plate version only when its text is an integer; for example
                // "3" gives Version 3, while a non-numeric value keeps the default 0.
                if (int.TryParse(mc1.ToString(), out version1))
                {
                    plateNesting.Version = version1;
                }
            }


            // Check Stage values
            switch (mc)
            {

                // Codes are matched exactly and case-sensitively, so "t" or " T" falls to the
                // default None stage.
                case "T":
                    plateNesting.Stage = SolrozoConstants.PlateNesting.NestingStage.Tubular;
                    break;

                case "X":
                    plateNesting.Stage = SolrozoConstants.PlateNesting.NestingStage.Folding;
                    break;

                case "XP":
                case "F":

                    plateNesting.Stage = SolrozoConstants.PlateNesting.NestingStage.Machining;
                    break;

                default:
                    plateNesting.Stage = SolrozoConstants.PlateNesting.NestingStage.None;
                    break;
            }

            // Fill lead-in and cut line information
            if (plateNesting.Stage >= SolrozoConstants.PlateNesting.NestingStage.Folding)
            {
                // Passes the master object rather than resMachining, so the helper's resMachining
                // parameter receives the master. Which stages reach this call depends on the
                // numeric order of the NestingStage values, since the check uses >= Folding.
                FillLineAndLeadinSolrozoCam(master, plateNesting);
            }

            // Nest results, positions and the stock plate are filled only when the material data
            // has stock plates. Positions also need NestParts, because FillPositionSolrozoCam groups
            // them.
            if (materialData?.StockPlates != null)
            {
                // create new plate results
                plateNesting.NestResults = FillNestResultSolrozoCam(coreNestResult.GetType().GetProperty("MasterList").GetValue(coreNestResult), key, materialData);

                if (materialData.NestParts != null)
                {
                    // create new part positions
                    plateNesting.Positions = FillPositionSolrozoCam(coreNestResult.GetType().GetProperty("PositionList").GetValue(coreNestResult), materialData);

                }

                // create new Stock Plate
                plateNesting.StockPlate = GetStockPlate(coreNestResult.GetType().GetProperty("StockPlate").GetValue(coreNestResult), materialData.StockPlates, stockTypes);
                // This assumes FillStockPlateSolrozoCam returns a non-null plate. A null plate throws
                // here.
                plateNesting.FormatIdentifier = plateNesting.StockPlate.Id.ToString();


            }

            // Front lines and zones are read whatever the stage and material data, so these two
            // properties are needed on every core result passed in.
            plateNesting.AdvFrontLines = GetFrontLines(coreNestResult.GetType().GetProperty("AdvFrontLines").GetValue(coreNestResult));

            plateNesting.Zones = GetZones(coreNestResult.GetType().GetProperty("Zones").GetValue(coreNestResult));
            return plateNesting;
        }

        /// <summary>
        /// Reads machining figures from the given object by property name through
        /// SolrozoCamWrapperHelper and collects them as labelled PlateNestingInfos rows; a null
        /// object leaves the plate untouched.
        /// </summary>
        private void FillLineAndLeadinSolrozoCam(object resMachining, PlateNesting m)
        {
            double? length;
            double? totalTime;
            if (resMachining != null)
            {
                // LeadCutNumber is set only when the helper returns a value, so a null RefMeth
                // keeps the plate's previous LeadCutNumber.
                var lineCutNumber = SolrozoCamWrapperHelper.GetIntValue(resMachining, "RefMeth");
                if (lineCutNumber != null)
                {
                    m.LeadCutNumber = lineCutNumber.Value;
                }
                var applicationContourLines = new List<PlateNestingInfos>();
                // compute cut length and cut time of left lines

                // Application of the opening (front axes)
                lineCutNumber = SolrozoCamWrapperHelper.GetIntValue(resMachining, "OpeningCutNumber");
                totalTime = SolrozoCamWrapperHelper.GetDoubleValue(resMachining, "OpeningTime");
                length = SolrozoCamWrapperHelper.GetDoubleValue(resMachining, "OpeningLength");
                // The opening row passes its own cut count, while the waste row below passes null
                // for it; labels are translated words looked up by key.
                SolrozoCamWrapperHelper.ComputeNestingInfo(applicationContourLines, Traduction.TradWord("Solrozo.Lbl.Nesting.ApplicationContourLines"), Traduction.TradWord("Solrozo.Lbl.Nesting.Opening"), length, totalTime, lineCutNumber);

                // Line of waste
                totalTime = SolrozoCamWrapperHelper.GetDoubleValue(resMachining, "WasteTime");
                length = SolrozoCamWrapperHelper.GetDoubleValue(resMachining, "WasteLength");
                SolrozoCamWrapperHelper.ComputeNestingInfo(applicationContourLines, Traduction.TradWord("Solrozo.Lbl.Nesting.Internal"), Traduction.TradWord("Solrozo.Lbl.Nesting.Opening"), length, totalTime, null);


                // PlateNestingInfos is replaced only when at least one row was added, so an empty
                // result keeps the existing value rather than assigning an empty list.
                if (applicationContourLines.Count > 0)
                {
                    m.PlateNestingInfos = applicationContourLines;
                }
            }
        }

        /// <summary>
        /// The parameter is dynamic, and anything that is not an IEnumerable&lt;object&gt; (such as
        /// a sequence of value types) yields an empty list, so the caller always gets a list and
        /// never null.
        /// </summary>
        private List<PnNestResult> FillNestResultSolrozoCam(dynamic plateNestMasters, string nestingKey, MaterialData materialData)
        {
            var res = new List<PnNestResult>();
            if (plateNestMasters != null)
            {
                if (plateNestMasters is IEnumerable<object> list)
                {
                    foreach (var item in list)
                    {
                        var nestWrapperResult = FillPlateNestingWrapperSolrozoCam(item, nestingKey, materialData);
                        if (nestWrapperResult != null)
                            res.Add(nestWrapperResult);
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// The part key is chosen in this order: first an integer Classement attribute on the
        /// master's detail, then the NestdetId of the first NestPart whose PartName equals the
        /// master name, and otherwise an empty string.
        /// </summary>
        private PnNestResult FillPlateNestingWrapperSolrozoCam(object nestMaster, string nestingKey, MaterialData materialData)
        {
            var master = nestMaster.GetType().GetProperty("Master").GetValue(nestMaster);
            var detail = master.GetType().GetProperty("Detail").GetValue(master);
            var partClass = detail.GetType().GetMethod("GetAttribute", new Type[] { typeof(string) }).Invoke(detail, new object[] { "Classement" });
            var masterName = master.GetType().GetProperty("Name").GetValue(master).ToString();
            string partKey;
            // Example: a Classement attribute of "42" gives part key "42", while "A1" or null
            // falls through to the name lookup.
            if (partClass != null && int.TryParse(partClass.ToString(), out int nestdetId))
            {
                partKey = nestdetId.ToString();
            }
            else
            {
                // A null NestParts skips the lookup and ends in the empty key.
                var partItem = materialData.NestParts?.FirstOrDefault(p => p.PartName == masterName);
                if (partItem?.NestdetId != null)
                {
                    partKey = partItem.NestdetId.ToString();
                }
                else
                {
                    partKey = string.Empty;
                }
            }

            // Qte, Active and Symmetrique become the total, left and right quantities; each is 0
            // when its text is not an integer.
            int.TryParse(nestMaster.GetType().GetProperty("Qte").GetValue(nestMaster).ToString(), out int qty);

            int.TryParse(nestMaster.GetType().GetProperty("Active").GetValue(nestMaster).ToString(), out int lQty);
            int.TryParse(nestMaster.GetType().GetProperty("Symmetrique").GetValue(nestMaster).ToString(), out int rQty);

            var bIsMonobloc = master.GetType().GetProperty("Master_").GetValue(master);
            int.TryParse(bIsMonobloc.GetType().GetProperty("IsPartSetting").GetValue(bIsMonobloc).ToString(), out int monobloc);
            // An IsPartSetting of 1 gives IsPartSet false. Any other value, including text that
            // fails to parse and so becomes 0, gives true.
            bool isPartSet = monobloc != 1;

            // new PnNestResult
            return new PnNestResult()
            {
                Key = masterName,
                NestingKey = nestingKey,
                PartKey = partKey,
                Qty = qty,
                LeftQty = lQty,
                RightQty = rQty,
                IsPartSet = isPartSet,
            };
        }

        /// <summary>
        /// The caller calls this only when NestParts is non-null, which the grouping below needs.
        /// </summary>
        private List<PnPosition> FillPositionSolrozoCam(dynamic plateNestPositions, MaterialData materialData)
        {
            var res = new List<PnPosition>();

            if (plateNestPositions != null)
            {
                if (plateNestPositions is IEnumerable<object> list)
                {
                    // Quantities are summed per NestdetId once, before the loop, so each
                    // GetPositionList call can look up totals. For example, two parts with
                    // NestdetId 7 and quantities 2 and 3 give the entry 7 → 5.
                    var dictPartKeyQty = materialData.NestParts
                        .GroupBy(part => part.NestdetId)
                        .ToDictionary(g => g.Key, g => g.Sum(part => part.Quantity));


                    foreach (var item in list)
                    {
                        var positions = GetPositionList(item, materialData, dictPartKeyQty);
                        if (positions != null && positions.Count > 0)
                            res.AddRange(positions);
                    }
                }
            }
            // The list is empty when the input is null or not an IEnumerable<object>; it is never
            // null.
            return res;
        }
    }
}
