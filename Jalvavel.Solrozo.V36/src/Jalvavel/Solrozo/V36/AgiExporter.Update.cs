/*
 * Brings an existing AGI file for one material up to date with the current MaterialData instead of
 * regenerating it. Update loads the file into the shared connection and checks plate parameters
 * first; if they changed, the file is deleted and rebuilt with CreateAgiFiles. Otherwise it runs
 * fixed passes over orders, parts, stock plates and plate nestings, editing the connection in
 * place. It then applies default gaps, saves, and stamps the file date on the plate nestings. A
 * nesting list emptied by the order pass also triggers a full rebuild.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {
        #region public

        /// <summary>
        /// Edits the AGI file at agiOutputPath in place; barIdts is optional and maps nesting names
        /// to BARID values, and forceResetParts only affects parts that are no longer in
        /// materialData.
        /// </summary>
        public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
        {
            try
            {
                var path = Path.Combine(agiOutputPath, materialData.GetFileName());

                LoadAgiRin(path);

                // LoadAgiRin is expected to fill connection; when it stays null the method returns
                // without writing anything.
                if (connection == null)
                    return;

                // Changed plate parameters cannot be patched, so the loaded file is disposed
                // before it is deleted and rebuilt from scratch with the same arguments.
                if (IsPlateParamsModified(materialData, connection))
                {
                    DisposeAgiRin();
                    if (SolrozoHelper.TryDeleteFile(path))
                        Log.WriteLog(LogEventType.Warning, "DELETE : " + path);
                    CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
                    return;
                }

                #region Commandes

                // Keys of parts whose parameters differ from the file; their positions must leave
                // every nesting before the parts themselves are dropped.
                List<string> al_partKey = GetListPartParamsModified(materialData, connection, materialData.NestParts, mefId);

                if (al_partKey != null && al_partKey.Count > 0)
                {
                    // Collects keys that RemovePartFromPartSet reports, so the later removal loop
                    // leaves those parts in connection.Parts.
                    List<string> al_partKeyByCommande = new List<string>();
                    List<string> al_partKey_remove = null;

                    // Both loops enumerate ToList copies, so removing positions and nestings from
                    // the live collections does not disturb the iteration.
                    foreach (AgiFormatCatalog.AgiNesting c in connection.Nestings.Cast<AgiFormatCatalog.AgiNesting>().ToList())
                    {
                        foreach (AgiFormatCatalog.AgiPosition nst in c.Positions.Cast<AgiFormatCatalog.AgiPosition>().ToList())
                        {
                            // Positions whose PartKey gives a positive ToInt32(0) value refer to a
                            // single part and are matched directly; all others go through
                            // RemovePartFromPartSet.
                            if (nst.PartKey.ToInt32(0) > 0)
                            {
                                if (al_partKey.Contains(nst.PartKey))
                                    c.Positions.Remove(nst.Key);
                            }
                            else
                            {
                                if (RemovePartFromPartSet(nst, al_partKey, ref al_partKey_remove))
                                    c.Positions.Remove(nst.Key);

                                al_partKeyByCommande.AddRange(al_partKey_remove);
                            }
                        }

                        // A nesting left without positions is dropped, and its format gives back
                        // one used plate.
                        if (c.Positions.Count == 0)
                        {
                            c.Format.QtyUsed -= 1;
                            connection.Nestings.Remove(c.Key);
                        }
                    }

                    // Except also removes duplicate keys. Example: changed keys {"5","7"} with "7"
                    // reported by a part set means only part "5" has its UsedQuantity reset and is
                    // removed.
                    foreach (string partKey in al_partKey.Except(al_partKeyByCommande))
                    {
                        var p = materialData.NestParts.Find(dr => dr.NestdetId.ToString() == partKey);
                        
                        if (p != null)
                            p.UsedQuantity = 0;

                        connection.Parts.Remove(partKey);
                    }

                    // With every nesting gone there is nothing left to patch, so the file is
                    // rebuilt the same way as for changed plate parameters.
                    if (connection.Nestings.Count == 0)
                    {
                        DisposeAgiRin();
                        if (SolrozoHelper.TryDeleteFile(path))
                            Log.WriteLog(LogEventType.Warning, "DELETE : " + path);
                        CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);
                        return;
                    }
                }
                else
                {
                    // With no changed parts, the nestings are kept and only their generation
                    // origin, material code and profile category fields are refreshed.
                    foreach (AgiFormatCatalog.AgiNesting nst in connection.Nestings)
                    {
                        nst.NestInfos.SetFieldValue("DPRGENERATIONORIGIN", dprGenerationMethod);
                        nst.NestInfos.SetFieldValue("MATERIALCODE", materialData.MaterialCodeTyp);
                        nst.NestInfos.SetFieldValue("PROFILECATEGORIE", ((char)materialData.ProfileCategory).ToString());
                    }
                }

                #endregion Commandes

                #region Parts

                // This pass is skipped when the file has no parts, so new NestParts are added only
                // to a file that already holds parts.
                if (materialData.NestParts != null && materialData.NestParts.Count > 0 && connection.Parts.Count > 0)
                {
                    List<NestPart> new_nst = new List<NestPart>();
                    List<string> new_partKeys = new List<string>();

                    // Parts are copied first, and removals wait until after the loop at 144.
                    var existing = new List<AgiFormatCatalog.AgiPart>();
                    foreach (AgiFormatCatalog.AgiPart part in connection.Parts)
                    {
                        existing.Add(part);
                    }
                    foreach (AgiFormatCatalog.AgiPart agiPart in existing)
                    {
                        var w = materialData.NestParts.Find(dr => dr.NestdetId.ToString() == agiPart.Key);
                        if (w != null)
                        {
                            agiPart.SetGaps(w.GapType, w.GapLeft, w.GapRight, w.GapBottom, w.GapTop);
                            // Both the initial and the maximum quantity follow the NestPart's
                            // Quantity.
                            if (agiPart.InitialQty != w.Quantity)
                                agiPart.InitialQty = w.Quantity;
                            if (agiPart.InitialMaxQty != w.Quantity)
                                agiPart.InitialMaxQty = w.Quantity;
                            UpdateAgiPartInfos(agiPart, w);
                        }
                        else
                        {
                            // A file part with no matching NestPart is queued for removal; with
                            // forceResetParts its InitialQty is zeroed first.
                            if (forceResetParts)
                                agiPart.InitialQty = 0;

                            new_partKeys.Add(agiPart.Key);
                        }
                    }

                    foreach (NestPart w in materialData.NestParts)
                    {
                        // A NestPart whose NestdetId finds no part in connection.Parts (null
                        // lookup) is new and is added to the orders afterwards.
                        if ((AgiFormatCatalog.AgiPart)connection.Parts[w.NestdetId.ToString()] == null)
                            new_nst.Add(w);
                    }

                    if (new_partKeys.Count > 0)
                        new_partKeys.ForEach(partKey => { connection.Parts.Remove(partKey); });

                    if (new_nst.Count > 0)
                        AddParts(connection.Commandes, new_nst, mefId);
                }

                #endregion Parts

                #region StockPlates

                if (materialData.StockPlates != null && materialData.StockPlates.Count > 0 && connection.Formats.Count > 0)
                {
                    List<StockPlate> changedStockPlates = new List<StockPlate>();
                    List<string> removedFormats = new List<string>();

                    foreach (StockPlate stockPlate in materialData.StockPlates)
                    {
                        bool exists = false;
                        foreach (AgiFormatCatalog.AgiFormat format in connection.Formats)
                        {
                            // A format matches a stock plate by Identifier equal to the plate Id
                            // or by Key equal to its FormatReference, and only the first match is
                            // updated.
                            if (format.Identifier == stockPlate.Id.ToString() || format.Key == stockPlate.FormatReference)
                            {
                                exists = true;
                                // Example: Quantity 10, UsedQuantity 4 and QtyUsed 3 give 10 - (4
                                // - 3) = 9 as the new QtyInit.
                                int quantity = stockPlate.Quantity - (stockPlate.UsedQuantity - format.QtyUsed);
                                if (quantity != format.QtyInit) format.QtyInit = quantity;
                                UpdateAgiFormatInfos(format, stockPlate, FindNestings(format.Key, connection.Nestings));
                                break;
                            }
                        }
                        if (exists) continue;
                        // Stock plates that match no format are added as new formats.
                        changedStockPlates.Add(stockPlate);
                    }

                    if (changedStockPlates.Count > 0)
                        AddFormats(connection.Formats, changedStockPlates);

                    // A format is removed only when it has no used plates and no stock plate
                    // references its key. This check also covers formats just added at 178.
                    foreach (AgiFormatCatalog.AgiFormat format in connection.Formats)
                    {
                        if (format.QtyUsed <= 0 && !materialData.StockPlates.Exists(dt => dt.FormatReference == format.Key))
                            removedFormats.Add(format.Key);
                    }

                    if (removedFormats.Count > 0)
                        foreach (var key in removedFormats)
                            connection.Formats.Remove(key);
                }

                #endregion StockPlates

                #region PlateNestings

                // Nestings are matched to PlateNestings by Name, and unmatched ones keep their
                // fields.
                if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0 && connection.Nestings?.Count > 0)
                {
                    foreach (AgiFormatCatalog.AgiNesting nesting in connection.Nestings)
                    {
                        PlateNesting plateNesting = materialData.PlateNestings.Find(dr => dr.Name == nesting.Name);
                        if (plateNesting == null) continue;

                        // COMMANDEID and BUNDLEID are written only when they have a value, so an
                        // empty Commande or a zero BundleId keeps the existing field.
                        if (plateNesting.StockPlate != null && string.IsNullOrEmpty(plateNesting.StockPlate.Commande) == false)
                            nesting.NestInfos.SetFieldValue("COMMANDEID", plateNesting.StockPlate.Commande);

                        if (plateNesting.BundleId != 0)
                            nesting.NestInfos.SetFieldValue("BUNDLEID", plateNesting.BundleId);

                        if (barIdts != null && barIdts.Count > 0 && barIdts.ContainsKey(nesting.Name))
                            nesting.NestInfos.SetFieldValue("BARID", barIdts[nesting.Name]);
                    }
                }

                #endregion PlateNestings

                // Default gaps come from materialData on every update, whichever passes above ran.
                connection.SetDefaultGaps(materialData.StandardGap, materialData.CommonCutGap, materialData.SkeletonGap, 0);

                SaveAgiRin(true, null);

                if (materialData.PlateNestings != null)
                {
                    // The file date is read after saving and written to every PlateNesting.
                    DateTime agiFileDate = GetAgiFileDate(materialData);
                    materialData.PlateNestings.ForEach(dr =>
                    {
                        dr.FileDateUTC = agiFileDate;
                    });
                }
            }
            catch (Exception ex)
            {
                // The exception is logged here and then passed on to the caller.
                Log.WriteLog(ex);
                throw ex;
            }
        }
        #endregion public
    }
}
