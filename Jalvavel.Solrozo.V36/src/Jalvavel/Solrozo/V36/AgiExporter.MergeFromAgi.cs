/*
 * Merges the nestings of another exporter's data into this exporter's connection, then saves and
 * stamps the material's plates with a file date. For each source nesting it builds plate nestings,
 * gives every plate a fresh bar name, remaps part-set keys to their resolved ways, adds stock
 * plates not yet in the connection and adds the nestings. A second pass adds float nestings once
 * per distinct format key. The cleanup method releases the connection's COM object.
 */
using Jalvavel.Solrozo.Base.Applications;
using System;
using System.Collections.Generic;
using System.Linq;
using AgiFormatCatalog;
using System.Runtime.InteropServices;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {
        private void MergeFromAgi(MaterialData materialData, AgiExporter agiSrc, int dprGenerationMethod, bool forceExplode)
        {            
            AgiRinModel srcAgiRin = agiSrc.RinData;
            List<PlateNesting> plateNestings;
            if (srcAgiRin.Nestings.Count > 0)
            {
                // Maps a part set's key to its resolved way only where the two differ; a second
                // part set with the same key would make Add throw.
                Dictionary<string, string> partWays = new Dictionary<string, string>();
                foreach (AgiPartSet partSet in srcAgiRin.PartSets)
                {
                    string partWay = GetPartSetWay(connection, partSet);
                    if (partWay is not null && partSet.RinPart.Key is not null && partWay != partSet.RinPart.Key)
                    {
                        partWays.Add(partSet.RinPart.Key, partWay);
                    }
                }
                // The first free bar number is the larger of the plate count and the highest index
                // plus one, plus one more: indices up to 5 with 3 plates give 7, and a null or
                // empty list gives 2.
                var barIndex = materialData.PlateNestings?.Select(plate => plate.Index).DefaultIfEmpty(0).Max() ?? 0;
                barIndex = Math.Max(materialData.PlateNestings?.Count ?? 0, barIndex + 1) + 1;
                foreach (AgiNesting nesting in srcAgiRin.Nestings)
                {
                    List<StockPlate> newStockPlates = new List<StockPlate>();
                    plateNestings = CreatePlateNestings(nesting, FormatToStockPlate(srcAgiRin.FullFormats[nesting.FormatKey]), forceExplode);
                    foreach (PlateNesting plateNesting in plateNestings)
                    {
                        // Every merged plate is set to the cut-only stage before naming.
                        plateNesting.Stage = SolrozoConstants.PlateNesting.NestingStage.CutOnly;
                        var fans = new
                        {
                            name = materialData.GetBarPrefix() + (barIndex++).ToString("0000")
                        };
                        // Bumps the number until the prefixed four-digit name is unused. The
                        // search stops before barIndex would overflow and keeps the last
                        // candidate name.
                        while (materialData.PlateNestings?.Exists(plate => plate.Name == fans.name) == true)
                        {
                            fans = new { name = materialData.GetBarPrefix() + (barIndex++).ToString("0000") };
                            if (barIndex == int.MaxValue)
                            {
                                break;
                            }
                        }
                        plateNesting.Name = fans.name;
                        // Positions keep their part-set key unless it has a remapped way.
                        if (partWays.Count > 0)
                        {
                            foreach (var position in plateNesting.Positions)
                            {
                                if (position.PartSetKey is not null && partWays.TryGetValue(position.PartSetKey, out string agiPartWayKey))
                                {
                                    position.PartSetKey = agiPartWayKey;
                                }
                            }
                        }
                        newStockPlates.Add(plateNesting.StockPlate);
                    }
                    // Only plates whose Id text matches no identifier already in the connection
                    // are added; the check does not look at other plates in the same batch, so two
                    // new plates sharing an Id both pass.
                    List<StockPlate> mergeStockPlates = new List<StockPlate>();
                    foreach (StockPlate stockPlate in newStockPlates)
                    {
                        bool exist = false;
                        foreach (AgiFormat sf in connection.StockFormats)
                        {
                            if (sf.Identifier == stockPlate.Id.ToString())
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            mergeStockPlates.Add(stockPlate);
                        }
                    }
                    AddStockPlates(connection.StockFormats, mergeStockPlates);
                    AddNestings(connection.Nestings, plateNestings, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory);
                }

                // Builds the plate nestings again, for the first nesting of each format key only,
                // so float nestings are added once per format.
                List<string> addedFormatKeys = new List<string>();
                foreach (AgiNesting nesting in srcAgiRin.Nestings)
                {
                    var nestingKey = nesting.FormatKey;
                    if (!addedFormatKeys.Contains(nestingKey))
                    {
                        plateNestings = CreatePlateNestings(nesting, FormatToStockPlate(srcAgiRin.FullFormats[nestingKey]), forceExplode);
                        AddFloatNestings(connection.Nestings, plateNestings);
                        addedFormatKeys.Add(nestingKey);
                    }
                }
            }
            // Saving runs even when the source had no nestings.
            SaveAgiRin(true);

            if (materialData.PlateNestings != null)
            {
                // The date is read once, and every plate gets it, including plates that were
                // already there before the merge.
                var playern = new {agiFileDate = GetAgiFileDate(materialData)};
                materialData.PlateNestings.ForEach(plate => plate.FileDateUTC = playern.agiFileDate);
            }
        }

        #region dispose

        /// <summary>
        /// Disposes the connection and releases its COM wrapper; a failure is logged and not
        /// rethrown, and the finally block clears the field and forces a collection and finalizer
        /// pass so the released COM object is finalized.
        /// </summary>
        protected override void DisposeAgiRin()
        {
            try
            {
                if (connection != null)
                {
                    connection.Dispose();
                    Marshal.ReleaseComObject(connection);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Dispose Failed!");
            }
            finally {
                connection = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }            
        }

        #endregion
    }
}
