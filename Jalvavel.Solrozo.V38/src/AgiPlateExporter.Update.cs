/*
 * Brings an existing plate nesting file in line with the current material data, or throws it away
 * and rebuilds it when that isn't possible. Update loads the file into the shared agiSession and
 * rebuilds from scratch if the plate parameters changed. Otherwise it removes positions and
 * nestings for parts whose parameters changed, then syncs parts, stock formats and nesting info
 * fields with materialData. Last, it recreates nest-in-nest data, saves, and stamps the file date
 * on the plate nestings. Every rebuild path disposes the session and deletes the file before
 * CreateAgiFiles runs.
 */
using AgiFormats;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        #region ### IAgi ###
        /// <summary>
        /// Parts and formats are matched to the session by key strings: NestdetId for parts,
        /// Identifier or FormatReference for formats. barIdts maps nesting names to lot codes and
        /// may be null.
        /// </summary>
        public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
        {
            // Shared across every part-set position and passed by ref to RemovePartFromPartSet,
            // which fills it with the keys that call reports.
            List<string> lPartKeys = null;

            try
            {
                string lFilePath = System.IO.Path.Combine(agiOutputPath, materialData.GetFileName());

                // Sets agiSession from the file; a null session means there is nothing to update,
                // so the method returns without writing anything.
                LoadAgiRin(lFilePath);

                if (agiSession == null) return;

                // A change at plate level makes every existing nesting unusable, so the file is
                // deleted and regenerated rather than patched.
                if (IsPlateParamsModified(materialData, agiSession))
                {
                    DisposeAgiRin();

                    if (!SolrozoHelper.TryDeleteFile(lFilePath)) Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, $"Error while deleting file : {lFilePath}");

                    CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
                    return;
                }

                // Keys of parts whose parameters changed; their placements must leave the nestings
                // before the part sync below runs.
                List<string> lRemovedPartKeys = GetListPartParamsModified(materialData, agiSession, materialData.NestParts, mefId);

                if (lRemovedPartKeys != null && lRemovedPartKeys.Count > 0)
                {
                    List<string> lRemovedSetKeys = new List<string>();

                    // Both loops walk ToList snapshots, so removing positions and products inside
                    // them leaves the iteration intact.
                    foreach (AgiNesting lAgiNesting in agiSession.Products.Cast<AgiNesting>().ToList())
                    {
                        foreach (AgiPosition lPosition in lAgiNesting.Positions.Cast<AgiPosition>().ToList())
                        {
                            // A key that reads as a positive integer is a single part; a key that
                            // reads as 0 or less is handled as a part set.
                            if (lPosition.PartKey.ToInt32(0) > 0)
                            {
                                if (lRemovedPartKeys.Contains(lPosition.PartKey)) lAgiNesting.Positions.Remove(lPosition.Key);
                            }
                            else
                            {
                                if (RemovePartFromPartSet(lPosition, lRemovedPartKeys, ref lPartKeys)) lAgiNesting.Positions.Remove(lPosition.Key);

                                // Keys returned for part sets are gathered so those parts stay in
                                // agiSession.Parts after the removal loop below.
                                lRemovedSetKeys.AddRange(lPartKeys);
                            }
                        }

                        // A nesting left with no positions no longer uses a plate, so its format's
                        // QtyUsed drops by one before the nesting is removed.
                        if (lAgiNesting.Positions.Count == 0)
                        {
                            lAgiNesting.Format.QtyUsed--;
                            agiSession.Products.Remove(lAgiNesting.Key);
                        }
                    }

                    // Only removed keys not reported by a part set are dropped from Parts, and
                    // their matching NestPart goes back to a used quantity of 0.
                    foreach (string lPartKey in lRemovedPartKeys.Except(lRemovedSetKeys))
                    {
                        NestPart lNestPart = materialData.NestParts.Find(item => item.NestdetId.ToString() == lPartKey);
                        if (lNestPart != null) lNestPart.UsedQuantity = 0;

                        agiSession.Parts.Remove(lPartKey);
                    }

                    // If every nesting was emptied, patching is pointless and the file is
                    // regenerated as in the plate-change case.
                    if (agiSession.Products.Count == 0)
                    {
                        DisposeAgiRin();

                        if (!SolrozoHelper.TryDeleteFile(lFilePath)) Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, $"Error while deleting file : {lFilePath}");

                        CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
                        return;
                    }
                }
                else
                {
                    // With no part changes, the existing nestings only get their code-type and
                    // profile-category fields refreshed from the current inputs.
                    foreach (AgiNesting lItem in agiSession.Products)
                    {
                        lItem.NestInfos.SetFieldValue("udCodeTypeDec", dprGenerationMethod);
                        lItem.NestInfos.SetFieldValue("udCodepTyoEn", materialData.MaterialCodeTyp);
                        lItem.NestInfos.SetFieldValue("udProfileCategory", ((char)materialData.ProfileCategory).ToString());
                    }
                }

                #region ### RemovePartsFromAgiFile If RemovePartsFromAgiFile ###
                // Part sync needs parts on both sides; when either side is empty, no gaps,
                // quantities or removals are applied.
                if (materialData.NestParts != null && materialData.NestParts.Count > 0 && agiSession.Parts.Count > 0)
                {
                    List<NestPart> lPartsToAdd = new List<NestPart>();
                    List<string> lPartsNestdetToReset = new List<string>();
                    List<AgiPart> lAgiParts = new List<AgiPart>();

                    foreach (AgiPart lAgiPart in agiSession.Parts) lAgiParts.Add(lAgiPart);

                    foreach (AgiPart lAgiPart in lAgiParts)
                    {
                        NestPart lNestPart = materialData.NestParts.Find(item => item.NestdetId.ToString() == lAgiPart.Key);
                        if (lNestPart != null)
                        {
                            lAgiPart.SetGaps(lNestPart.GapType,
                                             lNestPart.GapLeft,
                                             lNestPart.GapRight,
                                             lNestPart.GapBottom,
                                             lNestPart.GapTop);


                            #region ### TestSynchro ###
                            // Both the initial and the maximum quantity follow NestPart.Quantity,
                            // so the file always reflects the current demand.
                            if (lAgiPart.InitialQty != lNestPart.Quantity)
                            {
                                lAgiPart.InitialQty = lNestPart.Quantity;
                            }

                            if (lAgiPart.InitialMaxQty != lNestPart.Quantity)
                            {
                                lAgiPart.InitialMaxQty = lNestPart.Quantity;
                            }
                            #endregion

                            UpdateAgiPartInfos(lAgiPart, lNestPart);
                        }
                        else
                        {
                            // A file part with no matching NestPart is marked for removal;
                            // forceResetParts also zeroes its initial quantity first.
                            if (forceResetParts) lAgiPart.InitialQty = 0;

                            lPartsNestdetToReset.Add(lAgiPart.Key);
                        }
                    }

                    foreach (NestPart lNestPart in materialData.NestParts)
                    {
                        // The indexer gives null for an unknown key, which is how NestParts
                        // missing from the file are found and queued for AddParts.
                        if ((AgiPart)agiSession.Parts[lNestPart.NestdetId.ToString()] == null) lPartsToAdd.Add(lNestPart);
                    }

                    #region ### Reset ###
                    // Removal is deferred until after both scans, so the part collection is not
                    // changed while it is being enumerated.
                    if (lPartsNestdetToReset.Count > 0)
                    {
                        foreach (string lPartKey in lPartsNestdetToReset)
                        {
                            AgiPart lAgiPart = agiSession.Parts[lPartKey];

                            if (lAgiPart != null) agiSession.Parts.Remove(lAgiPart);
                        }
                    }
                    #endregion

                    if (lPartsToAdd.Count > 0) AddParts(agiSession.Library, lPartsToAdd, mefId);
                }
                #endregion

                #region ### AddStockPlates ###
                if (materialData.StockPlates != null && materialData.StockPlates.Count > 0 && agiSession.Formats.Count > 0)
                {
                    List<StockPlate> lGuidsToAdd = new List<StockPlate>();
                    List<string> lGuidsInfosToRemove = new List<string>();

                    foreach (StockPlate lPlate in materialData.StockPlates)
                    {
                        bool lGuidNotExist = true;

                        foreach (AgiFormat lFormat in agiSession.Formats)
                        {
                            // A stock plate matches a format by its Id (the format's Identifier)
                            // or by its FormatReference (the format's Key); only the first match
                            // is updated.
                            bool lGuidExist = (lFormat.Identifier == lPlate.Id.ToString() || (lFormat.Key == lPlate.FormatReference));

                            if (lGuidExist)
                            {
                                lGuidNotExist = false;

                                // Usage recorded outside this file is taken off the stock.
                                // Example: Quantity 10, UsedQuantity 4, QtyUsed 3 gives 10 - (4 -
                                // 3) = 9 as QtyInit.
                                int lUsedUpdated = lPlate.Quantity - (lPlate.UsedQuantity - lFormat.QtyUsed);

                                if (lUsedUpdated != lFormat.QtyInit)
                                    lFormat.QtyInit = lUsedUpdated;

                                UpdateAgiFormatInfos(lFormat, lPlate, FindNestings(lFormat.Key, agiSession.Products));
                                break;
                            }
                        }

                        if (lGuidNotExist) lGuidsToAdd.Add(lPlate);
                    }

                    if (lGuidsToAdd.Count > 0) AddFormats(agiSession.Formats, lGuidsToAdd);

                    #region ### RemoveStockPlates Infos about : materialData.StockPlates ###

                    // A format is removed only if no nesting uses it and no stock plate's
                    // FormatReference names its key; a match by Id alone does not keep it.
                    foreach (AgiFormat lFormat in agiSession.Formats)
                    {
                        if (lFormat.QtyUsed <= 0 && !materialData.StockPlates.Exists(item => item.FormatReference == lFormat.Key)) lGuidsInfosToRemove.Add(lFormat.Key);
                    }

                    if (lGuidsInfosToRemove.Count > 0)
                    {
                        foreach (string lGuid in lGuidsInfosToRemove) agiSession.Formats.Remove(lGuid);
                    }
                    #endregion
                }
                #endregion

                #region ### SetAgiNestingAgiInfoField ###

                // Nestings are paired with PlateNestings by Name; unmatched nestings keep their
                // current order, bundle and lot fields.
                if (materialData.PlateNestings?.Count > 0 && agiSession.Products?.Count > 0)
                {
                    foreach (AgiNesting lAgiNesting in agiSession.Products)
                    {
                        PlateNesting lPlateNesting = materialData.PlateNestings.Find(item => item.Name == lAgiNesting.Name);

                        if (lPlateNesting != null)
                        {
                            // Order number and bundle id are written only when present, so empty
                            // values never overwrite fields already in the file.
                            if (lPlateNesting.StockPlate != null && !string.IsNullOrEmpty(lPlateNesting.StockPlate.Commande)) lAgiNesting.NestInfos.SetFieldValue("udOrderNo", lPlateNesting.StockPlate.Commande);

                            if (lPlateNesting.BundleId != 0) lAgiNesting.NestInfos.SetFieldValue("udBundleID", lPlateNesting.BundleId);

                            if (barIdts != null && barIdts.Count > 0)
                            {
                                if (barIdts.ContainsKey(lAgiNesting.Name))
                                {
                                    lAgiNesting.NestInfos.SetFieldValue("udCodeLot", barIdts[lAgiNesting.Name]);
                                }
                            }
                        }
                    }
                }
                #endregion

                // Runs after all part, position and format edits so the nest-in-nest data is
                // rebuilt from the final state, using the material's gaps.
                agiSession.RecreateNestInNest(materialData.StandardGap, materialData.CommonCutGap, materialData.SkeletonGap, 0);

                SaveAgiRin(true);

                if (materialData.PlateNestings != null)
                {
                    #region ### SetAgiFileDateInPlateNests ###

                    // The date is read after saving and applied to every plate nesting.
                    var lDate = GetAgiFileDate(materialData);
                    materialData.PlateNestings.ForEach(item => item.FileDateUTC = lDate);

                    #endregion ### SetAgiFileDateInPlateNests ###
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged here and then rethrown to the caller; the session is not
                // disposed on this path.
                Log.WriteLog(ex);
                throw ex;
            }
        }
        #endregion ### IAgi ####
    }
}
