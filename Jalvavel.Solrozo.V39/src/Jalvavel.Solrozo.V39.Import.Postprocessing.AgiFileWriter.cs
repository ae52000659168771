/*
 * Merges the nestings of a source AgiFileWriter into the current agiContext and the given material
 * data, and tears down the COM-backed agiContext. MergeFromAgi maps source part-set keys to
 * differing values from m_DrawingDesk_Get, builds plate nestings per source nesting, gives each a
 * free prefixed numbered name, registers only stock plates not yet on the drawing desk, and adds
 * each distinct format once to the format library. It then saves and stamps file dates.
 * DisposeAgiRin releases agiContext and forces a collection so its wrapper can be finalized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Agi34;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {
        private void MergeFromAgi(MaterialData materialData, AgiFileWriter agiSrc, int dprGenerationMethod, bool forceExplode)
        {
            // Maps a source part-set key to the differing value m_DrawingDesk_Get returns for it;
            // a duplicate source key makes Add throw.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            List<PlateNesting> list = default(List<PlateNesting>);
            List<StockPlate> list2 = default(List<StockPlate>);
            RinModel agiRin = agiSrc.RinSource;
            // With no source nestings, nothing is merged, but the save and the date stamping below
            // still run.
            if (agiRin.Nestings.Count > 0)
            {
                foreach (AgiPartSet item in agiRin.PartSets)
                {
                    string item2 = m_DrawingDesk_Get(agiContext, item);
                    if (item2 != null && item.RinPart.Key != null && item2 != item.RinPart.Key)
                    {
                        dictionary.Add(item.RinPart.Key, item2);
                    }
                }
                // The counter starts above both the highest existing index and the nesting count,
                // e.g. 3 nestings with highest index 5 give 1 + max(3, 6) = 7.
                int num = ((materialData.PlateNestings != null && materialData.PlateNestings.Count > 0) ? materialData.PlateNestings.Max((PlateNesting plate) => plate.Index) : 0);
                num = 1 + Math.Max(materialData.PlateNestings?.Count ?? 0, num + 1);
                list = null;
                foreach (AgiNesting nesting in agiRin.Nestings)
                {
                    list2 = new List<StockPlate>();
                    list = CreatePlateNestings(nesting, FormatToStockPlate(agiRin.FullFormats[nesting.FormatKey]), forceExplode);
                    foreach (PlateNesting item3 in list)
                    {
                        // Every merged plate is marked as CutOnly, whatever stage
                        // CreatePlateNestings gave it.
                        item3.Stage = SolrozoConstants.PlateNesting.NestingStage.CutOnly;
                        var prefix = materialData.GetBarPrefix();

                        var answer = prefix + (num++).ToString(ResourceStrings.Lookup(14504));

                        // Search for a free name, stopping only before the counter would
                        // overflow.
                        while (materialData.PlateNestings?.Exists(o => o.Name == answer) == true)
                        {
                            answer = prefix + (num++).ToString(ResourceStrings.Lookup(14504));
                            if (num == int.MaxValue)
                            {
                                break;
                            }
                        }

                        item3.Name = answer;

                        // Positions referring to a mapped part set are redirected to the value
                        // found for it, so they match the keys in this context.
                        if (dictionary.Count > 0)
                        {
                            foreach (PnPosition position in item3.Positions)
                            {
                                if (position.PartSetKey != null && dictionary.TryGetValue(position.PartSetKey, out var value))
                                {
                                    position.PartSetKey = value;
                                }
                            }
                        }
                        list2.Add(item3.StockPlate);
                    }
                    // Keeps only stock plates whose Id string matches no Identifier already on the
                    // drawing desk, so m_DrawingDesk_set gets no plate that is already there.
                    List<StockPlate> list4 = new List<StockPlate>();
                    List<StockPlate> list5 = list2;
                    foreach (StockPlate item4 in list5)
                    {
                        bool flag = false;
                        foreach (AgiFormat item5 in agiContext.m_DrawingDesk)
                        {
                            if (item5.Identifier == item4.Id.ToString())
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            list4.Add(item4);
                        }
                    }
                    m_DrawingDesk_set(agiContext.m_DrawingDesk, list4);
                    PlatenNester_AddNestings(agiContext.m_Project, list, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory);
                }
                // Holds the format keys already added to the format library, so a format used by
                // several nestings is added once.
                List<string> list6 = new List<string>();
                foreach (AgiNesting nesting2 in agiRin.Nestings)
                {
                    if (!list6.Contains(nesting2.FormatKey))
                    {
                        // The plate nestings are built again here only as input for
                        // PlateFormatLib_AddFormat; the ones added to the project above are not
                        // reused.
                        list = CreatePlateNestings(nesting2, FormatToStockPlate(agiRin.FullFormats[nesting2.FormatKey]), forceExplode);
                        PlateFormatLib_AddFormat(agiContext.m_Project, list);
                        list6.Add(nesting2.FormatKey);
                    }
                }
            }
            SaveAgiRin(true);
            if (materialData.PlateNestings != null)
            {
                // The date is read once and given to every plate nesting of the material, old and
                // merged alike.
                var agiFileDate = GetAgiFileDate(materialData);

                materialData.PlateNestings.ForEach(plate =>
                {
                    plate.FileDateUTC = agiFileDate;
                });
            }
        }

        protected override void DisposeAgiRin()
        {
            try
            {
                if (agiContext != null)
                {
                    agiContext.ClearAgiDokument();
                    // ClearAgiDokument runs before the release because the context cannot be used
                    // after it.
                    Marshal.ReleaseComObject(agiContext);
                }
            }
            catch (Exception ex)
            {
                // A failure while clearing or releasing is only logged, so disposal never throws
                // from here.
                Log.WriteLog(ex, "Import", "", false);
            }
            finally
            {
                // The field is cleared even after a failure; the forced collection and wait for
                // finalizers let the released COM wrapper be reclaimed now.
                agiContext = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
