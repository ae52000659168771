/*
 * Merges the nestings held by another exporter's rin state into the current context. Each source
 * nesting becomes plate nestings that get new prefixed, numbered names and remapped part set keys.
 * Their stock plates are added unless a cut child nest already carries the same identifier, and
 * DPRs are created from them. A second pass adds part sets once per format, after which the rin
 * state is saved and every plate nesting is stamped with the agi file date. Disposal releases the
 * COM context and forces a collection.
 */
using AgiModels;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;


namespace Jalvavel.Solrozo.V310
{
    internal partial class AgiExporter : AgiApplication
    {
        # region Merge methods


        /// <summary>
        /// Although merging takes place in the agi-rin database, any outside-made alterations in the nestings collection will be reflected.
        /// </summary>
        private void MergeFromAgi(MaterialData materialData, AgiExporter agiSrc, int dprGenerationMethod, bool forceExplode)
        {
            // The source exporter's rin state supplies the part sets, the nestings and the full
            // formats, which are looked up by each nesting's format key.
            AgiRin oC = agiSrc.RinState;

            // With no source nestings nothing is merged, but the rin state is still saved and the
            // dates are still stamped below.
            if (oC.Nestings.Count > 0)
            {
                var partSetMap = new Dictionary<string, string>(); // src => rin

                // part sets
                foreach (AgiPartSet ps in oC.PartSets)
                {
                    // ex: Unter_Flansch<8>
                    string ppKey = SolrozoFindNameParPart(context, ps);

                    // Only part sets whose Solrozo name differs from their key are mapped.
                    // Dictionary.Add throws if two part sets share the same source key.
                    if (ppKey != null && ps.RinPart.Key != null)
                        if (ppKey != ps.RinPart.Key)
                            partSetMap.Add(ps.RinPart.Key, ppKey);
                }

                int pIndex = materialData.PlateNestings?.Count > 0 ? materialData.PlateNestings.Max(plate => plate.Index) : 0;

                // create plate nestings for new agi file
                var allDlpNestings = oC.Nestings;
                // The starting number lies past both the count and the highest index. For example,
                // three nestings with a highest index of 7 give 1 + max(3, 8) = 9, so the first
                // name ends in 0009; with no nestings the count starts at 2.
                pIndex = 1 + Math.Max(materialData.PlateNestings?.Count ?? 0, pIndex + 1);

                List<PlateNesting> newPns = null;

                foreach (AgiNesting n in allDlpNestings)
                {
                    var newStockPlates = new List<StockPlate>();

                    // complete format
                    var fF = FormatToStockPlate(oC.FullFormats[n.FormatKey]);

                    // create plate nestings
                    newPns = CreatePlateNestings(n, fF, forceExplode);

                    // set dummy attributes for differentiation
                    foreach (var Pn in newPns)
                    {
                        Pn.Stage = NestingStage.Unknown;

                        // The counter is used and then advanced, so each name takes the next
                        // number, padded to four digits.
                        var oldName = materialData.GetBarPrefix() + pIndex++.ToString("0000");
                        // A name already used by an existing plate nesting is skipped by drawing
                        // further numbers from the same counter.
                        while (materialData.PlateNestings?.Exists(plate => plate.Name == oldName) == true)
                        {
                            oldName = materialData.GetBarPrefix() + pIndex++.ToString("0000");
                            // The search for a free name stops before the counter would overflow,
                            // and the last candidate is kept.
                            if (pIndex == int.MaxValue)
                                break;
                        }
                        Pn.Name = oldName;

                        // apply partset names to positions
                        if (partSetMap.Count > 0)
                            foreach (PnPosition pos in Pn.Positions)
                                if (pos.PartSetKey != null)
                                    if (partSetMap.TryGetValue(pos.PartSetKey, out string key))
                                        pos.PartSetKey = key;

                        // create single plates
                        newStockPlates.Add(Pn.StockPlate);
                    }

                    // flush duplicates
                    var cleanedNewStockPlates = new List<StockPlate>();
                    // A stock plate is left out when any cut child nest already has an identifier
                    // equal to the plate's id as a string.
                    foreach (var sp in newStockPlates)
                    {
                        bool plateWithCutsCounterPartExists = false;

                        foreach (AgiFormat existingPlateCutted in context.CutChildNests)
                        {
                            if (existingPlateCutted.Identifier == sp.Id.ToString())
                            {
                                plateWithCutsCounterPartExists = true;
                                break;
                            }
                        }

                        if (!plateWithCutsCounterPartExists)
                            cleanedNewStockPlates.Add(sp);
                    }

                    // Only the remaining plates are added as part sets to the cut child nests.
                    AddPartSets(context.CutChildNests, cleanedNewStockPlates);

                    // DPRs are created for every plate nesting of this nesting, including those
                    // whose stock plate was left out above.
                    CreateDprs(context.PartSets, newPns, dprGenerationMethod, materialData.MaterialCodeTyp, materialData.ProfileCategory);
                }

                List<PlateNesting> nestingsWithPartsets = null;

                List<string> formatKeysDone = new List<string>();
                // add part sets once per format
                foreach (AgiNesting n in allDlpNestings)
                {
                    // This pass uses only the first nesting found for each format key and skips
                    // later nestings with the same key.
                    if (formatKeysDone.Contains(n.FormatKey))
                        continue;

                    // The plate nestings are built again from that nesting rather than reused from
                    // the first pass.
                    nestingsWithPartsets = CreatePlateNestings(n, FormatToStockPlate(oC.FullFormats[n.FormatKey]), forceExplode);

                    AddPartSetsToNestings(context.PartSets, nestingsWithPartsets);
                    formatKeysDone.Add(n.FormatKey);
                }
            }

            // persist new status
            SaveAgiRin(true, null);

            if (materialData.PlateNestings != null)
            {
                // current agi file
                var agiFileDate = GetAgiFileDate(materialData);

                // All plate nestings, both old and new, get the same file date.
                materialData.PlateNestings.ForEach(pn => { pn.FileDateUTC = agiFileDate; });
            }
        }

        #endregion

        #region public methods

        protected override void DisposeAgiRin()
        {
            try
            {
                if (context != null)
                {
                    context.Dispose();
                    // Fully releases the runtime callable wrapper, so the COM reference is dropped
                    // however many times it was marshalled.
                    Marshal.FinalReleaseComObject(context);
                }
            }
            catch (Exception ex)
            {
                // A failure while disposing is logged and not rethrown, and the finally block
                // still runs.
                Log.WriteLog(ex, "AgiApplication.Dispose", "", false);
            }
            finally
            {
                // Clearing the field and then collecting and waiting for finalizers lets any
                // remaining COM wrappers be released before the method returns.
                context = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        #endregion
    }
}
