/*
 * Brings an AGI file that already exists on disk up to date with the current MaterialData, and
 * rebuilds it with CreateAgiFiles instead when plate parameters changed or when pruning changed
 * parts leaves no nestings. LoadAgiRin fills the shared `connection`, and every later step edits
 * that object. The steps run in order: changed parts are pruned from nestings, parts are
 * refreshed, removed or added, stock plates are matched to formats, and nesting fields are
 * written. SaveAgiRin then persists the result, after which plate nestings get a file date. If
 * loading leaves `connection` null, nothing is changed or saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using System.Runtime.CompilerServices;
using Jalvavel.Solrozo.Base.Enums;
using System.Security.Cryptography;
using AgiModels;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// forceResetParts only matters for parts that no longer appear in NestParts, which get
        /// InitialQty zeroed before removal. barIdts maps a nesting name to the value written into
        /// its Number field.
        /// </summary>
        public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
        {
            try
            {
                var agiPath = Path.Combine(agiOutputPath, materialData.GetFileName());

                // Every block below works on the `connection` set here; a null result skips all
                // updates, the save and the date stamping.
                LoadAgiRin(agiPath);
                if (connection != null)
                {
                    // A plate parameter change discards the whole file. DisposeAgiRin runs before
                    // the delete attempt, and a failed delete is only logged, so CreateAgiFiles
                    // still runs.
                    if (IsPlateParamsModified(materialData, connection))
                    {
                        DisposeAgiRin();

                        if (!SolrozoHelper.TryDeleteFile(agiPath))
                        {
                            Log.WriteLog(LogEventType.Error, "No se ha podido acceder al sistema de archivos " + agiPath);
                        }

                        CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
                        return;
                    }
                    // The returned strings are compared both with nesting part names and with
                    // NestdetId strings of NestParts further down.
                    List<string> unknownAgiPatternParts = GetListPartParamsModified(materialData, connection, materialData.NestParts, mefId);
                    if (unknownAgiPatternParts != null && unknownAgiPatternParts.Count > 0)
                    {
                        List<string> tmpParts = new List<string>();
                        // Both loops iterate over ToList snapshots, so removing nestings and parts
                        // from the live collections inside them does not alter what is being
                        // enumerated.
                        foreach (dynamic agiNesting in ((IEnumerable)connection.Dprs).Cast<dynamic>().ToList())
                        {
                            foreach (dynamic part in ((IEnumerable)agiNesting.PartsList).Cast<dynamic>().ToList())
                            {
                                // Parts with a name are matched directly; nameless pattern entries
                                // go through RemovePartFromPartSet, which also reports which
                                // changed parts it handled.
                                if (part.Name.Count() > 0)
                                {
                                    if (unknownAgiPatternParts.Contains(part.Name))
                                    {
                                        agiNesting.PartsList.Remove(part.Key);
                                    }
                                }
                                else
                                {
                                    // le pattern AGI ne contient pas toujours les mêmes informations
                                    // il peut contenir plus d'infos ou bien moins, en fonction des pièces
                                    // ce qui nous amène à faire un traitement particulier ici
                                    List<string> loadedParts = null;
                                    // Any part that RemovePartFromPartSet reports is added to tmpParts
                                    // whether or not the pattern is removed. That keeps it out of
                                    // the reset-and-delete loop below.
                                    if (RemovePartFromPartSet(part, unknownAgiPatternParts, ref loadedParts))
                                    {
                                        agiNesting.PartsList.Remove(part.Key);
                                    }
                                    // This relies on RemovePartFromPartSet assigning loadedParts,
                                    // because AddRange needs a non-null list.
                                    tmpParts.AddRange(loadedParts);
                                }
                            }
                            // An emptied nesting gives its plate back: the format's QtyUsed drops
                            // by one and the nesting is deleted.
                            if (agiNesting.PartsList.Count == 0)
                            {
                                agiNesting.Format.QtyUsed--;
                                connection.Dprs.Remove(agiNesting.Key);
                            }
                        }
                        // Only keys not reported by pattern handling are reset and removed; with
                        // unknown parts {"12","15"} and tmpParts {"15"}, only "12" gets
                        // UsedQuantity 0 and is removed from Parts.
                        foreach (string partKey in unknownAgiPatternParts.Except(tmpParts))
                        {
                            NestPart nestPart = materialData.NestParts.Find(delegate (NestPart _) { return _.NestdetId.ToString() == partKey; });
                            if (nestPart != null)
                            {
                                nestPart.UsedQuantity = 0;
                            }
                            connection.Parts.Remove(partKey);
                        }
                        // If pruning removed every nesting there is nothing left to update, so the
                        // file is rebuilt exactly as in the plate-change case.
                        if (connection.Dprs.Count == 0)
                        {
                            DisposeAgiRin();

                            if (!SolrozoHelper.TryDeleteFile(agiPath))
                            {
                                Log.WriteLog(LogEventType.Error, "No se ha podido acceder al sistema de archivos " + agiPath);
                            }

                            CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
                            return;
                        }
                    }
                    else
                    {
                        // Method, material code type and profile category are refreshed only when
                        // no part changed. The category enum is cast to int and then to char, so a
                        // value of 65 is stored as "A".
                        foreach (AgiNesting agiNesting in connection.Dprs)
                        {
                            agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.PlmDprMethod, dprGenerationMethod);
                            agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.MaterialCodTyp, materialData.MaterialCodeTyp);
                            agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.ProfileCat, ((char)(int)materialData.ProfileCategory).ToString());
                        }
                    }
                    // Part reconciliation needs parts on both sides; with an empty NestParts list
                    // no AGI part is removed here.
                    if (materialData.NestParts != null && materialData.NestParts.Count > 0 && connection.Parts.Count > 0)
                    {
                        List<NestPart> newNestParts = new List<NestPart>();
                        List<string> partsToRemove = new List<string>();
                        // Parts are copied first and removals are collected in partsToRemove, so
                        // connection.Parts is not changed while it is being scanned.
                        List<AgiPart> listParts = new List<AgiPart>();
                        foreach (AgiPart item in connection.Parts)
                        {
                            listParts.Add(item);
                        }

                        foreach (var agiPart in listParts)
                        {
                            NestPart nestPart = materialData.NestParts.Find(delegate (NestPart _) { return _.NestdetId.ToString() == agiPart.Key; });
                            if (nestPart != null)
                            {
                                agiPart.SetGaps(nestPart.GapType, nestPart.GapLeft, nestPart.GapRight, nestPart.GapBottom, nestPart.GapTop);
                                // Both InitialQty and InitialMaxQty follow the current nest part
                                // quantity.
                                if (agiPart.InitialQty != nestPart.Quantity)
                                    agiPart.InitialQty = nestPart.Quantity;
                                if (agiPart.InitialMaxQty != nestPart.Quantity)
                                    agiPart.InitialMaxQty = nestPart.Quantity;
                                UpdateAgiPartInfos(agiPart, nestPart);
                            }
                            else
                            {
                                // The part is no longer in the material data; it is removed after
                                // the scan.
                                if (forceResetParts)
                                    agiPart.InitialQty = 0;
                                partsToRemove.Add(agiPart.Key);
                            }
                        }

                        // rajout d'une pièce en JIT, on l'ajoute automatiquement
                        foreach (NestPart nestPart in materialData.NestParts)
                        {
                            // The string indexer returns null for a missing key, so every nest
                            // part absent from the file counts as newly added.
                            if (connection.Parts["" + nestPart.NestdetId] == null)
                            {
                                newNestParts.Add(nestPart);
                            }
                        }

                        if (partsToRemove.Count > 0)
                        {
                            partsToRemove.ForEach(delegate (string key)
                            {
                                connection.Parts.Remove(key);
                            });
                        }

                        if (newNestParts.Count > 0)
                        {

                            // New parts are built from the file's initial parameters and mefId.
                            AddParts(connection.MInitialParams, newNestParts, mefId);
                        }
                    }
                    if (materialData.StockPlates != null && materialData.StockPlates.Count > 0 && connection.Formats.Count > 0)
                    {
                        List<StockPlate> toRemove = new List<StockPlate>();
                        foreach (StockPlate stockPlate in materialData.StockPlates)
                        {
                            bool isUsed = false;
                            int initialQty;
                            foreach (AgiFormat format in connection.Formats)
                            {
                                // A plate matches a format by its Id or by its format reference;
                                // only the first matching format is updated.
                                if ((format.Identifier == stockPlate.Id.ToString() || format.Key == stockPlate.FormatReference))
                                {
                                    isUsed = true;
                                    // Plates used outside this file are taken off the stock:
                                    // Quantity 10, UsedQuantity 4 and format QtyUsed 3 give 10 -
                                    // (4 - 3) = 9.
                                    initialQty = stockPlate.Quantity - (stockPlate.UsedQuantity - format.QtyUsed);
                                    if (initialQty != format.QtyInit)
                                    {
                                        format.QtyInit = initialQty;
                                    }
                                    UpdateAgiFormatInfos(format, stockPlate, FindNestings(format.Key, connection.Dprs));
                                    break;
                                }
                            }

                            // Plates with no matching format are gathered and passed to
                            // DeleteStockPlates together with the formats.
                            if (!isUsed)
                            {
                                toRemove.Add(stockPlate);
                            }
                        }
                        if (toRemove.Count > 0)
                        {
                            DeleteStockPlates(connection.Formats, toRemove);
                        }
                        List<string> toRemoveFormats = new List<string>();
                        foreach (AgiFormat format in connection.Formats)
                        {
                            // A format is dropped when nothing uses it and no stock plate
                            // references its key; keys are collected first and removed after the
                            // scan.
                            if (format.QtyUsed <= 0 && !materialData.StockPlates.Exists(delegate (StockPlate _) { return _.FormatReference == format.Key; }))
                            {
                                toRemoveFormats.Add(format.Key);
                            }
                        }
                        if (toRemoveFormats.Count > 0)
                        {
                            foreach (string key in toRemoveFormats)
                            {
                                connection.Formats.Remove(key);
                            }
                        }
                    }
                    // The null-conditional makes a null Dprs fail the check.
                    if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0 && connection.Dprs?.Count > 0)
                    {
                        foreach (AgiNesting agiNesting in connection.Dprs)
                        {
                            // Plate nestings are matched to AGI nestings by name.
                            PlateNesting plateNesting = materialData.PlateNestings.Find(delegate (PlateNesting _) { return _.Name == agiNesting.Name; });
                            if (plateNesting != null)
                            {
                                if (plateNesting.StockPlate != null)
                                {
                                    // An empty Commande, a zero BundleId or a name missing from
                                    // barIdts leaves the stored field as it is.
                                    if (!string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
                                    {
                                        agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.Commande, plateNesting.StockPlate.Commande);
                                    }
                                }
                                if (plateNesting.BundleId != 0)
                                {
                                    agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.BundleId, plateNesting.BundleId);
                                }
                                if (barIdts != null && barIdts.Count > 0)
                                {
                                    if (barIdts.ContainsKey(agiNesting.Name))
                                    {
                                        agiNesting.NestInfos.SetFieldValue(SolrozoConstants.NestingFields.Number, barIdts[agiNesting.Name]);
                                    }
                                }
                            }
                        }
                    }
                    // The material's standard, common-cut and skeleton gaps are applied to the
                    // random zone before saving.
                    connection.SetRandomZone(materialData.StandardGap, materialData.CommonCutGap, materialData.SkeletonGap, 0);
                    // The save is reached only when the file was not rebuilt; both rebuild paths
                    // return earlier.
                    SaveAgiRin(true);

                    if (materialData.PlateNestings != null)
                    {
                        // Stamping happens after the save, and every plate nesting gets the date
                        // that GetAgiFileDate returns for this material.
                        FileDateStamper2 fileDateStamper = new FileDateStamper2();
                        fileDateStamper.agiFileDate = GetAgiFileDate(materialData);
                        materialData.PlateNestings.ForEach(fileDateStamper.StampFileDate);
                    }
                }
            }
            catch (Exception exp)
            {
                // The exception is logged before being rethrown to the caller.
                Log.WriteLog(exp, "", "");
                throw exp;
            }
        }
    }
}
