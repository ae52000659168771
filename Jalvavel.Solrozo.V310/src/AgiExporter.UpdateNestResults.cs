/*
 * Applies per-part quantity updates to the nesting results stored in AGI files, then saves, trims
 * or deletes those files. Update records are grouped by NesBon, and each group's pre-treated AGI
 * files are restored. Each file is loaded into the shared context through LoadAgiRin, edited, and
 * then either saved with SaveAgiRin or deleted, with DisposeAgiRin called in both cases. Within a
 * file, a remaining-quantity map per part key decides which positions are trimmed or removed.
 * Nestings left without positions are dropped together with their offcut files, and queued parts
 * are added back to the context. A group's files are archived under its MefId when that id is
 * positive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgiModels;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
    partial class AgiExporter : Jalvavel.Solrozo.Base.Applications.AgiApplication
    {
        /// <summary>
        /// For each file, the method relies on the context field that LoadAgiRin sets and that
        /// SaveAgiRin and DisposeAgiRin then use. Any exception disposes the context and is
        /// rethrown to the caller.
        /// </summary>
        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            // These are declared outside the loops but re-created for every loaded file, so
            // results never carry over from one AGI file to the next.
            List<Tuple<string, string>> bradavanNestingName;
            Dictionary<string, int> dicPartQty;
            List<AgiNesting> bradavanAgiNestings;
            //Step 0 : read AGI file  
            try
            {

                // Each group holds the update records that share a NesBon. Its key selects which
                // pre-treated AGI files are restored, and later NedId lookups search only within
                // this group.
                foreach (var nnc in nestdetUpdateInfos.GroupBy(nci => nci.NesBon))
                {
                    var agiFilesStep0 = this.RestoreAgiFiles(agiOutputPath, nnc.Key + "-PRE_TREATED", true);

                    // The null-conditional test skips the group when RestoreAgiFiles returns null
                    // or an empty array, and in that case the archive step does not run either.
                    if (agiFilesStep0?.Length > 0)
                    {
                        foreach (var agiFileStep0 in agiFilesStep0)
                        {
                            // A restored path that no longer exists is skipped without being
                            // loaded.
                            if (!File.Exists(agiFileStep0))
                            {
                                continue;
                            }

                            this.LoadAgiRin(agiFileStep0);

                            // The file is only edited when LoadAgiRin leaves a non-null context;
                            // otherwise nothing further is done with it.
                            if (context != null)
                            {
                                #region LoadAgi

                                List<string> bradavanMetNames = null;
                                // metResulPath joined with a material's file name is compared
                                // against the loaded path, both here and again when file dates are
                                // set after saving.
                                string metResulPath = string.Concat(SolrozoPathHelper.GetMetResulPath(), ResourceLoader.GetSetting(14433));
                                foreach (var material in bradavanMaterialData)
                                {
                                    // A file is matched to its material by comparing the full
                                    // result path, so bradavanMetNames stays null when no material
                                    // matches.
                                    if (string.Concat(metResulPath, material.GetFileName()) == agiFileStep0)
                                    {
                                        // The names from GetNestingsFileNames mark the part keys
                                        // whose quantity is taken straight from the update. When
                                        // none are found but the material has nesting ids, those
                                        // ids, as strings, are used instead.
                                        bradavanMetNames = GetNestingsFileNames(material, context);
                                        if (bradavanMetNames.Count() == 0 && HasNestingIds(material, context))
                                        {
                                            bradavanMetNames = material.NedIds.ConvertAll(i => i.ToString());
                                        }
                                        break;
                                    }
                                }

                                List<AgiPart> bradavanPartsToReprocess = new List<AgiPart>();
                                bradavanNestingName = new List<Tuple<string, string>>();
                                dicPartQty = new Dictionary<string, int>();
                                bradavanAgiNestings = new List<AgiNesting>();

                                // The nestings are copied into a list so they can be ordered by
                                // multiplicity. Lower multiplicities are processed first, so each
                                // part's remaining count is spent on them before higher ones.
                                foreach (AgiNesting agiNesting in context.Nightings)
                                {
                                    bradavanAgiNestings.Add(agiNesting);
                                }

                                foreach (var agiNesting in bradavanAgiNestings.OrderBy(n => n.multiplicity))
                                {
                                    // A nesting without results cannot match any update and is
                                    // left unchanged.
                                    if (agiNesting.NestResults == null || agiNesting.NestResults.Count == 0)
                                    {
                                        continue;
                                    }
                                    // Get nesdet information
                                    List<string> bradavanPositionKeyToRemove = new List<string>();
                                    foreach (AgiNestResult agiNestResult in agiNesting.NestResults)
                                    {
                                        // Results are matched to updates by the nested part id. A
                                        // result with no update in this group skips the position
                                        // loop below, so that part's positions stay untouched.
                                        NestdetUpdateInfo nestdetUpdateInfo = nnc.FirstOrDefault(nci => nci.NedId == agiNestResult.nestedPart);
                                        if (nestdetUpdateInfo == null)
                                        {
                                            continue;
                                        }
                                        //Update part to reprocess list
                                        if (bradavanMetNames != null && bradavanMetNames.Contains(agiNestResult.PartKey) && !dicPartQty.ContainsKey(agiNestResult.PartKey))
                                        {
                                            bradavanPartsToReprocess.Add(agiNestResult.part);
                                            dicPartQty.Add(agiNestResult.PartKey, nestdetUpdateInfo.NewQty);
                                        }
                                        else if (nestdetUpdateInfo.NewQty == 0 && !bradavanPartsToReprocess.Exists(p => p.PartKey == agiNestResult.PartKey))
                                        {
                                            bradavanPartsToReprocess.Add(agiNestResult.part);
                                            dicPartQty.Add(agiNestResult.PartKey, agiNestResult.part.InitialQty);
                                        }
                                        else if (nestdetUpdateInfo.NewQty > 0 && agiNestResult.part.InitialQty != nestdetUpdateInfo.NewQty && !dicPartQty.ContainsKey(agiNestResult.PartKey))
                                        {
                                            int quantityRemaining = agiNestResult.part.NestedQty - nestdetUpdateInfo.NewQty;
                                            agiNestResult.part.InitialQty = nestdetUpdateInfo.NewQty;
                                            if (quantityRemaining > 0)
                                            {
                                                dicPartQty.Add(agiNestResult.PartKey, quantityRemaining);
                                            }
                                            else
                                            {
                                                dicPartQty.Add(agiNestResult.PartKey, -1);

                                            }
                                        }
                                        // Positions are visited from fewest flames upward, so
                                        // smaller positions are removed whole before a larger one
                                        // is trimmed.
                                        foreach (AgiPosition position in agiNesting.Positions.Cast<AgiPosition>().OrderBy(pos => pos.FlamesNb))
                                        {
                                            if (position.PartKey != agiNestResult.PartKey)
                                            {
                                                continue;
                                            }

                                            if (dicPartQty.ContainsKey(agiNestResult.PartKey))
                                            {
                                                // For example, with multiplicity 2 and 5 to remove,
                                                // a position with 2 flames counts as 4, fits, and is
                                                // removed, leaving 1. A next position with 3 flames
                                                // counts as 6, which is too many, so its FlamesNb
                                                // drops by 1 to 2 and 2 is subtracted, giving -1. A
                                                // position whose weighted count exceeds the
                                                // remainder while its FlamesNb stays below it is
                                                // left alone and changes nothing.
                                                if (dicPartQty[agiNestResult.PartKey] > 0)
                                                {
                                                    int removedQty = 0;
                                                    if (position.FlamesNb * agiNesting.multiplicity <= dicPartQty[agiNestResult.PartKey])
                                                    {
                                                        bradavanPositionKeyToRemove.Add(position.Key);
                                                        removedQty = position.FlamesNb * agiNesting.multiplicity;
                                                    }
                                                    else
                                                    if (position.FlamesNb >= dicPartQty[agiNestResult.PartKey])
                                                    {
                                                        removedQty = dicPartQty[agiNestResult.PartKey] * agiNesting.multiplicity;
                                                        position.FlamesNb -= dicPartQty[agiNestResult.PartKey];
                                                    }
                                                    // The remaining count is reduced by the number of
                                                    // parts removed from this position, so it can
                                                    // drop below zero.
                                                    dicPartQty[agiNestResult.PartKey] = dicPartQty[agiNestResult.PartKey] - removedQty;
                                                    if (dicPartQty[agiNestResult.PartKey] == 0)
                                                    {
                                                        // Zero is turned into -1 so that a finished count is
                                                        // not read as the zero case below, which removes
                                                        // every remaining position of the part.
                                                        dicPartQty[agiNestResult.PartKey] = -1;
                                                    }
                                                }
                                                else
                                                if (dicPartQty[agiNestResult.PartKey] == 0)
                                                {
                                                    bradavanPositionKeyToRemove.Add(position.Key);
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                    // Removal waits until all results of the nesting have been
                                    // handled. A nesting left with no positions is then recorded
                                    // by key and name so it can be removed.
                                    if (bradavanPositionKeyToRemove.Count > 0)
                                    {
                                        foreach (var positionKey in bradavanPositionKeyToRemove)
                                        {
                                            agiNesting.Positions.Remove(positionKey);
                                        }
                                    }
                                    if (agiNesting.Positions.Count == 0)
                                    {
                                        bradavanNestingName.Add(Tuple.Create(agiNesting.Key, agiNesting.Name));
                                    }
                                }
                                // Queued parts are added back to the context only after all
                                // nestings have been processed.
                                if (bradavanPartsToReprocess.Count > 0)
                                {
                                    foreach (AgiPart part in bradavanPartsToReprocess)
                                    {
                                        context.AddPart(part);
                                    }
                                }
                                if (bradavanNestingName.Count > 0)
                                {
                                    foreach (var nestingName in bradavanNestingName)
                                    {
                                        context.Nightings.Remove(nestingName.Item1);

                                        List<string> bradavanMetOffcutPath = new List<string>();
                                        // The file name in the result folder is the nesting name
                                        // with every "NST" replaced by "N€", plus ".agm". When
                                        // MetDeleteOffcuts is set, files in the offcuts folder
                                        // that begin with the name minus "NST" are collected as
                                        // well.
                                        string offCutName = string.Concat(nestingName.Item2.Replace("NST", "N€"), ".agm");

                                        bradavanMetOffcutPath.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), offCutName).ToList());
                                        if (Param.MetDeleteOffcuts)
                                        {
                                            string offCutPrefix = nestingName.Item2.Replace("NST", string.Empty);
                                            bradavanMetOffcutPath.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), string.Concat(offCutPrefix, "*.agm")));
                                            bradavanMetOffcutPath.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), string.Concat(offCutPrefix, ResourceLoader.GetSetting(16257))));
                                        }
                                        foreach (string offCutFilePath in bradavanMetOffcutPath)
                                        {
                                            // A file that cannot be deleted is logged as a warning
                                            // and does not stop the loop.
                                            if (!SolrozoHelper.TryDeleteFile(offCutFilePath))
                                            {
                                                ValvoNia.Base.Log.WriteLog(LogEventType.Warning, Txt.FileDeleteError + offCutFilePath);
                                            }
                                        }
                                    }
                                }
                                #endregion
                                // A file whose context still holds nestings is saved. One left
                                // with none is disposed and then deleted, so no AGI file without
                                // nestings remains.
                                if (context.Nightings.Count > 0)
                                {
                                    // noPartLeft is true when any nesting was dropped or any part
                                    // key received a quantity entry, and it is passed to
                                    // SaveAgiRin. Only then are the plate nesting dates of the
                                    // matching material set. GetAgiFileDate is called for every
                                    // material that has plate nestings, before the path check.
                                    var noPartLeft = bradavanNestingName.Count > 0 || dicPartQty.Count > 0;
                                    this.SaveAgiRin(noPartLeft, null);
                                    if (noPartLeft)
                                    {
                                        foreach (var material in bradavanMaterialData)
                                        {
                                            if (material.PlateNestings == null) continue;
                                            DateTime date = GetAgiFileDate(material);
                                            if (string.Concat(metResulPath, material.GetFileName()) == agiFileStep0)
                                            {
                                                material.PlateNestings.ForEach(pln => pln.FileDateUTC = date);
                                            }
                                        }
                                    }
                                    this.DisposeAgiRin();
                                }
                                else
                                {
                                    // The context is released before its file is deleted.
                                    this.DisposeAgiRin();
                                    if (!Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.TryDeleteFile(agiFileStep0))
                                    {
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Warning, Txt.FileDeleteError + agiFileStep0);
                                    }
                                }
                            }

                        }
                        // A group is never empty, so FirstOrDefault returns a record. That first
                        // record's MefId decides archiving for every restored file of the group,
                        // including files deleted or skipped above.
                        var fileMefId = nnc.FirstOrDefault().MefId;
                        if (fileMefId > 0)
                        {
                            ArchiveAgiFiles(agiFilesStep0, Convert.ToString(fileMefId));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The context is disposed before rethrowing, so a failure does not leave a loaded
                // AGI file in the context.
                this.DisposeAgiRin();
                throw ex;
            }
        }
    }
}
