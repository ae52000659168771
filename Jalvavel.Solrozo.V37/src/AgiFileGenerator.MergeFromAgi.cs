/*
 * Merges the nestings of another generator's AGI document into the live connection and into the
 * material's plate list, and releases that COM connection on dispose. MergeFromAgi first maps
 * source part-set keys to the tags the connection reports, then for each source nesting builds
 * plate nestings, names and remaps them, registers their unregistered stock plates as scraps and
 * nests combinations. A second pass adds one set of source nestings per distinct format key. It
 * then saves through SaveAgiRin(true) and stamps every plate of the material with one file date.
 */
using AgiModel;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.V37
{
    internal partial class AgiFileGenerator : AgiApplication
    {
        /// <summary>
        /// The merge works only on the connection field, which must still be open, because
        /// DisposeAgiRin releases and nulls it.
        /// </summary>
        private void MergeFromAgi(MaterialData materialData, AgiFileGenerator agiSrc, int dprGenerationMethod, bool forceExplode)
        {
            Dictionary<string, string> dictionary;
            List<PlateNesting> createdPlateNestings;
            List<StockPlate> source;
            AgiDocument document = agiSrc.Document;
            dictionary = new Dictionary<string, string>();
            // A source document without nestings skips every merge step but is still saved and
            // date-stamped below.
            if (document.Nestings.Count > 0)
            {
                foreach (AgiPartSet partSet in document.PartSets)
                {
                    string text = PartSet_Tag(connection, partSet);
                    // Only keys whose connection tag differs are recorded, so the map holds real
                    // renames; source keys must be unique, since Add throws on a duplicate.
                    if (text != null && partSet.RinPart.Key != null && text != partSet.RinPart.Key)
                    {
                        dictionary.Add(partSet.RinPart.Key, text);
                    }
                }
                int num = materialData.PlateNestings != null && materialData.PlateNestings.Count > 0 ? materialData.PlateNestings.Max((PlateNesting plate) => plate.Index) : 0;
                // The counter starts past both the plate count and the highest index, e.g. 3
                // plates with top index 5 give 1 + max(3, 6) = 7.
                num = 1 + Math.Max(materialData.PlateNestings?.Count ?? 0, num + 1);
                foreach (AgiNesting nesting in document.Nestings)
                {
                    createdPlateNestings = CreatePlateNestings(nesting, FormatToStockPlate(document.FullFormats[nesting.FormatKey]), forceExplode);
                    source = new List<StockPlate>();
                    foreach (PlateNesting item in createdPlateNestings)
                    {
                        item.Stage = SolrozoConstants.PlateNesting.NestingStage.CutOnly;
                        // The "00000" format pads to at least five digits, so counter 7 gives the
                        // prefix followed by 00007.
                        string name = materialData.GetBarPrefix() + num++.ToString("00000");
                        // Names are checked against the material's existing plates; new plates
                        // stay distinct from each other because the counter only grows.
                        while (materialData.PlateNestings?.Exists((PlateNesting plate) => plate.Name == name) == true)
                        {
                            name = materialData.GetBarPrefix() + num++.ToString("00000");
                            // The retry loop stops before the counter would overflow, even if the
                            // name still collides.
                            if (num == int.MaxValue)
                            {
                                break;
                            }
                        }
                        item.Name = name;
                        if (dictionary.Count > 0)
                        {
                            foreach (PnPosition position in item.Positions)
                            {
                                // Positions whose key has no rename keep their source key.
                                if (position.PartSetKey != null && dictionary.TryGetValue(position.PartSetKey, out var value))
                                {
                                    position.PartSetKey = value;
                                }
                            }
                        }
                        source.Add(item.StockPlate);
                    }
                    // A stock plate counts as known when its Id, as text, equals the Identifier of
                    // some format in connection.Nestings; only unknown ones become scraps.
                    List<StockPlate> list = new List<StockPlate>();
                    foreach (StockPlate stockPlate in source)
                    {
                        bool flag = false;
                        foreach (AgiFormat format in connection.Nestings)
                        {
                            if (format.Identifier == stockPlate.Id.ToString())
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            list.Add(stockPlate);
                        }
                    }
                    AddSourceScraps(connection.Nestings, list);
                    NestCombinations(connection.PlateNestings, createdPlateNestings, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory);
                }
                List<string> list2 = new List<string>();
                // Each format key is handled once, using the first source nesting that carries it.
                foreach (AgiNesting nesting2 in document.Nestings)
                {
                    if (!list2.Contains(nesting2.FormatKey))
                    {
                        createdPlateNestings = CreatePlateNestings(nesting2, FormatToStockPlate(document.FullFormats[nesting2.FormatKey]), forceExplode);
                        AddSourceNestings(connection.PlateNestings, createdPlateNestings);
                        list2.Add(nesting2.FormatKey);
                    }
                }
            }
            // Saving happens even when nothing was merged.
            SaveAgiRin(true);
            if (materialData.PlateNestings != null)
            {
                // The date is read once, so every plate gets the same FileDateUTC.
                var agiFileDate = GetAgiFileDate(materialData);
                materialData.PlateNestings.ForEach(delegate(PlateNesting plate)
                {
                    plate.FileDateUTC = agiFileDate;
                });
            }
        }

        protected override void DisposeAgiRin()
        {
            try
            {
                if (connection != null)
                {
                    connection.Release();
                    // Release runs before the runtime wrapper is freed; any exception is logged,
                    // and the connection is still nulled.
                    Marshal.ReleaseComObject(connection);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "V37.Agi.DisposeAgiRin");
            }
            finally
            {
                connection = null;
                // Collecting and waiting for finalizers lets any remaining COM wrappers let go of
                // the underlying object now, not at some later collection.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
