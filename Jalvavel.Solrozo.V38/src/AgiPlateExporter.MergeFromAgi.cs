/*
 * Merges another exporter's loaded record into this exporter's record: its part sets, nestings and
 * stock-plate formats. It then saves the record and stamps every plate nesting in the material
 * data with the file date. Part sets are added first, so that a map from source keys to their new
 * keys can rewrite each position's part-set key. Each created plate nesting is named from the bar
 * prefix and a running counter that skips names the material data already holds.
 */
using AgiFormats;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        /// <summary>
        /// Nothing is merged when the source has no nestings, but the record is still saved and the
        /// dates are still stamped.
        /// </summary>
        private void MergeFromAgi(MaterialData materialData, AgiPlateExporter agiSrc, int dprGenerationMethod, bool forceExplode)
        {
            Dictionary<string, string> dictionary;
            List<PlateNesting> list;
            int j = 0;
            RinRecord agri = agiSrc.RinSource;
            if (agri.Nestings.Count > 0)
            {
                dictionary = new Dictionary<string, string>();
                foreach (AgiPartSet item in agri.PartSets)
                {
                    string text = AddPartSet(RinSource, item);
                    // Only keys that AddPartSet changed are recorded, so positions whose keys
                    // arrived unchanged keep them; a repeated source key would make Add throw.
                    if (text != null && (item.RinPart.Key != null && text != item.RinPart.Key))
                    {
                        dictionary.Add(item.RinPart.Key, text);
                    }
                }
                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                {
                    j = materialData.PlateNestings.Max((PlateNesting plate) => plate.Index);
                }
                // The counter starts past both the plate count and the highest index. With 3
                // plates whose highest index is 5 it becomes 1 + max(3, 6) = 7; with no plates it
                // becomes 2.
                j = (1 + Math.Max(materialData.PlateNestings?.Count ?? 0, j + 1));
                list = null;
                foreach (AgiNesting nesting in agri.Nestings)
                {
                    List<StockPlate> list2 = new List<StockPlate>();
                    list = CreatePlateNestings(nesting, FormatToStockPlate(agri.FullFormats[nesting.FormatKey]), forceExplode);
                    foreach (PlateNesting item2 in list)
                    {
                        string name;
                        item2.Stage = 0;
                        // With prefix P and j of 7 the name is P07; j of 123 gives P123. The
                        // counter grows after each use, so names stay distinct within this merge.
                        name = materialData.GetBarPrefix() + (j++).ToString("00");
                        while (materialData.PlateNestings?.Exists((PlateNesting x) => x.Name == name) == true)
                        {
                            name = materialData.GetBarPrefix() + (j++).ToString("00");
                            // The search stops only before the counter would overflow; two digits
                            // cover only 00 to 99 before the suffix widens.
                            if (j == int.MaxValue)
                            {
                                break;
                            }
                        }
                        item2.Name = name;
                        // The position scan is skipped when no part-set key was renamed.
                        if (dictionary.Count > 0)
                        {
                            foreach (PnPosition position in item2.Positions)
                            {
                                string value;
                                if (position.PartSetKey != null && dictionary.TryGetValue(position.PartSetKey, out value))
                                {
                                    position.PartSetKey = value;
                                }
                            }
                        }
                        list2.Add(item2.StockPlate);
                    }
                    List<StockPlate> list3 = new List<StockPlate>();
                    foreach (StockPlate item3 in list2)
                    {
                        bool flag = false;
                        foreach (AgiFormat item4 in RinSource.Formats)
                        {
                            int num2;
                            string identifier;
                            // A format matches a stock plate when its identifier equals the
                            // plate's Id written as a decimal string; only unmatched plates are
                            // added as formats.
                            if ((identifier = item4.Identifier) == (num2 = item3.Id).ToString())
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            list3.Add(item3);
                        }
                    }
                    AddFormats(RinSource.Formats, list3);
                    AddNestings(RinSource.Nestings, list, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory);
                }
                List<string> list4 = new List<string>();
                // This second pass adds nestings built from the first source nesting of each
                // distinct format key. These nestings are not renamed and their part-set keys are
                // not remapped.
                foreach (AgiNesting nesting2 in agri.Nestings)
                {
                    if (!list4.Contains(nesting2.FormatKey))
                    {
                        list = CreatePlateNestings(nesting2, FormatToStockPlate(agri.FullFormats[nesting2.FormatKey]), forceExplode);
                        AddNestings(RinSource.Nestings, list, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory);
                        list4.Add(nesting2.FormatKey);
                    }
                }
            }
            SaveAgiRin(true, null);
            if (materialData.PlateNestings != null)
            {
                // The date is read once, and every plate nesting gets the same value.
                DateTime t = GetAgiFileDate(materialData);
                materialData.PlateNestings.ForEach(delegate (PlateNesting plate)
                {
                    plate.FileDateUTC = t;
                });
            }
        }

        protected override void DisposeAgiRin()
        {
            try
            {
                if (RinSource != null)
                {
                    RinSource.Close();
                    // This runs after Close and drops every runtime reference count on the COM
                    // wrapper.
                    Marshal.FinalReleaseComObject(RinSource);
                }
            }
            catch (Exception ex)
            {
                // Failures during close or release are logged and not rethrown.
                Log.WriteLog(ex, "DisposeAgiRin", "", false);
            }
            finally
            {
                // This runs even after a failure: it clears the session reference, then runs the
                // collector and waits for finalizers, so released COM wrappers are finalized now.
                agiSession = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
