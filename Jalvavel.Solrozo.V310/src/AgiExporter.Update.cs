/*
 * Brings an existing AGI nesting file up to date with the current material data instead of
 * rebuilding it. The exceptions are changed plate parameters or every nesting disappearing; in
 * those cases the file is deleted and regenerated through CreateAgiFiles. Update loads the file
 * into the shared context field and drops positions and nestings that reference modified parts. It
 * then reconciles parts, stock formats and nesting infos against materialData before calling
 * SaveAgiRin, and writes award names only after that save. The load must come first because every
 * later step reads and writes context, and DisposeAgiRin is called before each delete of the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgiModels;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Solrozo.V310
{
    partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// dprGenerationMethod and mefId are passed on to CreateAgiFiles and the part helpers.
        /// forceResetParts only affects AGI parts that no longer have a matching NestPart. barIdts
        /// may be null and maps a nesting name to the value written into its Number field.
        /// </summary>
        public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
        {
            try
            {
                Log.WriteLog(LogEventType.Information, Strings.MsgMaterialDataUpdated, "", "");
                var filename = Path.Combine(agiOutputPath, materialData.GetFileName());
                // LoadAgiRin is what fills context; when context stays null the method returns
                // without touching the file or materialData.
                LoadAgiRin(filename);
                if (context == null)
                    return;

                // A change in plate parameters invalidates the whole file, so it is rebuilt from
                // scratch rather than patched.
                if (this.IsPlateParamsModified(materialData, context))
                {
                    DisposeAgiRin();
                    if (!SolrozoHelper.TryDeleteFile(filename)) Log.WriteLog(LogEventType.Warning, $"{Strings.MsgCantDeleteFile}{filename}", "", "");
                    CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
                    return;
                }

                // The returned keys are NestdetId strings, the same key format used for the
                // AgiParts lookups and removals further down.
                List<string> partsInAgi = GetListPartParamsModified(materialData, context, materialData.NestParts, mefId);
                if (partsInAgi != null && partsInAgi.Count > 0)
                {
                    List<string> partKeyRemoveToAdd = new List<string>();
                    List<string> partKeysFromAgi = null;

                    //Remove the positions of these parts from the nestings
                    var agiNestings = context.AgiNestings;
                    // Both nestings and positions are copied with ToList so that items can be
                    // removed from the live collections while iterating.
                    foreach (AgiNesting agiNesting in agiNestings.Cast<AgiNesting>().ToList())
                    {
                        foreach (AgiPosition agiPosition in agiNesting.Positions.Cast<AgiPosition>().ToList())
                        {
                            //Drop if PartKey is set and listed
                            if (agiPosition.PartKey.ToInt32() > 0)
                            {
                                if (partsInAgi.Contains(agiPosition.PartKey))
                                    agiNesting.Positions.Remove(agiPosition.Key);
                            }
                            else
                            {
                                // Positions without a positive PartKey go through
                                // RemovePartFromPartSet, which reports whether the position must
                                // be removed and returns the part keys it found through
                                // partKeysFromAgi.
                                bool partset = RemovePartFromPartSet(agiPosition, partsInAgi, ref partKeysFromAgi);
                                if (partset) agiNesting.Positions.Remove(agiPosition.Key);

                                //Keeps these parts out of the reset below
                                partKeyRemoveToAdd.AddRange(partKeysFromAgi);
                            }
                        }

                        //Decrement the nesting format used if no one position linked
                        if (agiNesting.Positions.Count == 0)
                        {
                            // Example: a format with QtyUsed 3 whose only remaining nesting just
                            // lost its last position drops to 2 and the nesting is removed.
                            agiNesting.Format.QtyUsed--;
                            context.AgiNestings.Remove(agiNesting.Key);
                        }
                    }

                    //Reset the used quantity of the removed parts
                    foreach (string partKey in partsInAgi.Except(partKeyRemoveToAdd))
                    {
                        // Keys match the string form of NestdetId, so NestdetId 42 matches key
                        // "42"; the matching part gets UsedQuantity 0 and its AGI part is removed
                        // from context.
                        NestPart nestPart = materialData.NestParts.Find(np => np.NestdetId.ToString() == partKey);
                        if (nestPart != null)
                            nestPart.UsedQuantity = 0;

                        context.AgiParts.Remove(partKey);
                    }

                    // If removing positions emptied every nesting, the file is rebuilt the same
                    // way as for modified plate parameters.
                    if (context.AgiNestings.Count == 0)
                    {
                        DisposeAgiRin();
                        if (!SolrozoHelper.TryDeleteFile(filename)) Log.WriteLog(LogEventType.Warning, $"{Strings.MsgCantDeleteFile}{filename}", "", "");
                        CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
                        return;
                    }
                }
                else
                {
                    // Set for all nestings the DPR og export used for the DPR or N/C markup generation
                    foreach (AgiNesting nest in context.AgiNestings)
                    {
                        // This branch runs only when no modified parts were found. It stamps each
                        // nesting with the current DPR method, material code type and profile
                        // category, the last cast from its numeric value to a one-character
                        // string.
                        nest.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.PlmDprMethod, dprGenerationMethod);
                        nest.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.MaterialCodTyp, materialData.MaterialCodeTyp);
                        nest.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.ProfileCat, ((char)materialData.ProfileCategory).ToString());
                    }
                }

                // Reconciliation needs both sides populated; with no NestParts or no AgiParts the
                // whole block is skipped, including the addition of new parts.
                if (materialData.NestParts != null && materialData.NestParts.Count > 0 && context.AgiParts.Count > 0)
                {
                    Log.WriteLog(LogEventType.Information, string.Format(Strings.MsgParLoaded, materialData.NestParts.Count(), context.AgiParts.Count), "", "");

                    //Updates the AGI parts
                    List<string> partKeyRemoveToAdd = new List<string>();
                    List<NestPart> oNestPartSaved = new List<NestPart>();
                    var agiPartSet1 = new List<AgiPart>();
                    foreach (AgiPart agiProduct in context.AgiParts)
                    {
                        agiPartSet1.Add(agiProduct);
                    }
                    // Each AGI part either takes gaps, quantities and infos from its NestPart or
                    // is queued for removal.
                    foreach (var agiPart in agiPartSet1)
                    {
                        //Finds the matching NestPart
                        NestPart np = materialData.NestParts.Find(n => n.NestdetId.ToString() == agiPart.Key);
                        if (np != null)
                        {
                            agiPart.SetGaps(np.GapType, np.GapLeft, np.GapRight, np.GapBottom, np.GapTop);
                            // Both the initial and maximum quantity follow the NestPart quantity;
                            // an AGI part at 5 with a NestPart quantity of 8 ends with both at 8.
                            if (agiPart.InitialQty != np.Quantity)
                            {
                                agiPart.InitialQty = np.Quantity;
                            }
                            if (agiPart.InitialMaxQty != np.Quantity)
                            {
                                agiPart.InitialMaxQty = np.Quantity;
                            }

                            UpdateAgiPartInfos(agiPart, np);
                        }
                        else
                        {
                            // Parts without a matching NestPart are queued for removal below;
                            // forceResetParts additionally zeroes their initial quantity first.
                            if (forceResetParts)
                                agiPart.InitialQty = 0;
                            partKeyRemoveToAdd.Add(agiPart.Key);
                        }
                    }

                    #region SAVE_NOT_UPDATED

                    foreach (NestPart nestPart in materialData.NestParts)
                    {
                        // A null lookup result marks a NestPart missing from the file, and such
                        // parts are collected for AddParts.
                        AgiPart dupes = context.AgiParts[nestPart.NestdetId.ToString()];
                        if (!(dupes != null))
                        {
                            oNestPartSaved.Add(nestPart);
                        }
                    }

                    if (partKeyRemoveToAdd.Count > 0)
                    {
                        foreach (var t in partKeyRemoveToAdd)
                        {
                            AgiPart dupes = context.AgiParts[t];
                            if (dupes != null)
                            {
                                // Only keys still present in context are removed, so a key listed
                                // twice or already gone is skipped.
                                context.RemoveAgiPart(dupes);
                            }
                        }
                    }

                    if (oNestPartSaved.Count > 0)
                    {
                        // Only parts absent from the file are added, into context.PartSet with
                        // mefId passed on.
                        AddParts(context.PartSet, oNestPartSaved, mefId);
                    }
                    #endregion
                }

                if (materialData.StockPlates != null && materialData.StockPlates.Count > 0 && context.AgiFormats.Count > 0)
                {
                    List<StockPlate> selectedStockPlates = new List<StockPlate>();
                    List<string> formatKeyUnused = new List<string>();
                    var stockPlates = materialData.StockPlates;
                    foreach (var stockPlate in stockPlates)
                    {
                        bool foundStock = false;

                        foreach (AgiFormat format in context.AgiFormats)
                        {
                            // A format matches a stock plate either when its Identifier equals the
                            // plate Id or when its Key equals the plate FormatReference; the first
                            // match ends the search.
                            if (format.Identifier == stockPlate.Id.ToString() || format.Key == stockPlate.FormatReference)
                            {
                                foundStock = true;
                                // Only the part of UsedQuantity not covered by this format's own
                                // QtyUsed is subtracted. With Quantity 10, UsedQuantity 6 and
                                // QtyUsed 4, the result is 10 - (6 - 4) = 8.
                                int initialQty = stockPlate.Quantity - (stockPlate.UsedQuantity - format.QtyUsed);
                                if (initialQty != format.QtyInit)
                                    format.QtyInit = initialQty;

                                // FindNestings supplies the nestings that use this format key to
                                // UpdateAgiFormatInfos.
                                UpdateAgiFormatInfos(format, stockPlate, FindNestings(format.Key, context.AgiNestings));
                                break;
                            }
                        }

                        if (!foundStock)
                            selectedStockPlates.Add(stockPlate);
                    }

                    if (selectedStockPlates.Count > 0)
                        AddFormats(context.AgiFormats, selectedStockPlates);

                    foreach (AgiFormat format in context.AgiFormats)
                    {
                        // A format is dropped only when its QtyUsed is zero or less and no stock
                        // plate matches it by either rule. The keys are collected first because
                        // context.AgiFormats is being iterated.
                        if (format.QtyUsed <= 0 && !materialData.StockPlates.Exists(s => s.Id.ToString() == format.Identifier || s.FormatReference == format.Key))
                        {
                            formatKeyUnused.Add(format.Key);
                        }
                    }
                    if (formatKeyUnused.Count > 0)
                    {
                        foreach (string formatKey in formatKeyUnused)
                        {
                            context.AgiFormats.Remove(formatKey);
                        }
                    }
                }

                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0 && context.AgiNestings?.Count > 0)
                {
                    foreach (AgiNesting agiNesting in context.AgiNestings)
                    {
                        // Nestings are paired with plate nestings by comparing the PlateNesting
                        // string form to the nesting Name; unmatched nestings keep their infos
                        // unchanged.
                        PlateNesting solrozo = materialData.PlateNestings.Find(p => p.ToString() == agiNesting.Name);
                        if (solrozo != null)
                        {
                            if (solrozo.StockPlate != null)
                            {
                                // Commande is written only when set, so an empty order leaves the
                                // existing field value.
                                if (!string.IsNullOrEmpty(solrozo.StockPlate.Commande))
                                    agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.Commande, solrozo.StockPlate.Commande);
                            }

                            // A BundleId of 0 means none and leaves the existing field value.
                            if (solrozo.BundleId != 0)
                                agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.BundleId, solrozo.BundleId);

                            if (barIdts != null && barIdts.Count > 0)
                            {
                                // barIdts overrides the Number field only for the nesting names it
                                // contains.
                                if (barIdts.ContainsKey(agiNesting.Name))
                                    agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.Number, barIdts[agiNesting.Name]);
                            }
                        }
                    }
                }

                // Default gaps from materialData are applied on every update before the save, with
                // the last argument passed as 0.
                context.SetDefaultGaps(materialData.StandardGap, materialData.CommonCutGap, materialData.SkeletonGap, 0);
                // The save happens before the award names below are set, so those names are
                // written only to the context in memory.
                SaveAgiRin(true);

                if (materialData.PlateNestings != null)
                {
                    // Nom de l'AGI + date de modification
                    DateTime agiFileDate = GetAgiFileDate(materialData);
                    materialData.PlateNestings.ForEach(pn =>
                    {
                        // On ne met pas à jour l'award name si celui-ci est déja renseigné dans l'AGI is il est vide sinon
                        AgiNesting agiNesting = context.AgiFindNesting(pn.ToString());
                        if (agiNesting["AWARD_NAME"].IsNullOrEmpty())
                        {
                            // The name combines the file date and the plate nesting BarId through
                            // the Constants.AWARD_NAME format string.
                            agiNesting.NestInfos.SetFieldValue("AWARD_NAME", string.Format(Constants.AWARD_NAME, agiFileDate, pn.BarId));
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and then rethrown to the caller.
                Log.WriteLog(ex);
                throw ex;
            }
        }
    }
}
