/*
 * Applies updated nest quantities to the AGI files saved for each NesBon group. The group's files
 * are restored, then loaded one at a time into agiContext, edited, and either saved or deleted,
 * and the whole set is finally archived under the group's event id. For each file, part keys from
 * the matching material mark parts to drop, and each NestdetUpdateInfo's NewQty decides whether a
 * part is removed or its placed quantity is cut back. Cut-backs delete or shrink positions in
 * nestings taken by rising multiplicity, and nestings left without positions are dropped along
 * with their result files. Each file goes through LoadAgiRin, the edits, then SaveAgiRin and
 * DisposeAgiRin in that order.
 */
using Agi34;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {
        /// <summary>
        /// Charge les fichiers AGI
        /// Supprime les parties à produire sur le RIN : NewQty est égal à zéro ou NewQty > 0 
        /// Met à jour les quantité à produire : si le résultat renvoi NewQty alors on met à jour la quantité restante à produire sinon on remet la quantité initiale
        /// </summary>
        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            // Set true once a file is loaded and back to false after each DisposeAgiRin, so the
            // catch block disposes only a context that is still open.
            bool agiLoaded = false;
            try
            {
                string[] agiFiles;
                bool applyChanges;
                List<Tuple<string, string>> toRecreate;
                Dictionary<string, int> toReplace;
                List<AgiNesting> bradavanAgiInputNestings;
                List<string> bradavanPartKey = null;
                string metFile;
                List<AgiPart> toRemove;

                // Each NesBon group is handled on its own, and its key prefixes the AGI file
                // pattern; a key of 12 selects files named 12_*.agi.
                foreach (var nestdetUpdateInfoGroup in nestdetUpdateInfos.GroupBy(nci => nci.NesBon))
                {
                    agiFiles = RestoreAgiFiles(agiOutputPath, nestdetUpdateInfoGroup.Key + "_*.agi", true);
                    // With no restored files the group is skipped entirely, archiving included.
                    if (agiFiles.Length == 0)
                        continue;
                    foreach (string strAgiFile in agiFiles)
                    {
                        // A listed path that no longer exists is skipped here but is still passed
                        // to archiving at the end of the group.
                        if (!File.Exists(strAgiFile))
                            continue;

                        // LoadAgiRin fills agiContext for this file, and the null check below
                        // guards every edit.
                        LoadAgiRin(strAgiFile);
                        agiLoaded = true;

                        if (agiContext != null)
                        {
                            // Reset for each file so keys found for an earlier file never carry
                            // over.
                            bradavanPartKey = null;
                            metFile = SolrozoPathHelper.GetMetResulPath();

                            foreach (MaterialData logicalMat in bradavanMaterialData)
                            {
                                // Only the material whose met result path plus file name equals
                                // this AGI file supplies part keys. If none matches, bradavanPartKey
                                // stays null and only the NewQty rules apply.
                                if (Path.Combine(metFile, logicalMat.GetFileName()) != strAgiFile)
                                    continue;

                                // Keys come from GetPartKeys first. Only when it returns none and
                                // the material is a full nesting are all of the material's NedIds
                                // used instead, as strings so they compare with PartKey.
                                bradavanPartKey = GetPartKeys(logicalMat, agiContext);
                                if (bradavanPartKey.Count() != 0 || !IsFullNesting(logicalMat, agiContext))
                                    break;

                                bradavanPartKey = logicalMat.NedIds.ConvertAll(i => i.ToString());
                                break;
                            }

                            // toRemove holds parts to delete from the context, toReplace the
                            // quantity still to take out per part key, and toRecreate the nestings
                            // that end up with no positions. All of these span every nesting of
                            // the file, so a count not used up in one nesting carries on to the
                            // next.
                            applyChanges = false;
                            toRemove = new List<AgiPart>();
                            toRecreate = new List<Tuple<string, string>>();
                            toReplace = new Dictionary<string, int>();
                            bradavanAgiInputNestings = new List<AgiNesting>();

                            // Nestings are copied into a typed list so they can be ordered;
                            // nestings are only removed from the context after this walk.
                            foreach (dynamic nesting in agiContext.Nestings)
                            {
                                bradavanAgiInputNestings.Add((AgiNesting)nesting);
                            }

                            // Lower multiplicity nestings come first, so an amount in toReplace is
                            // taken from them before any nesting with a higher multiplicity.
                            foreach (AgiNesting agiInputNesting in bradavanAgiInputNestings.OrderBy(n => n.multiplicity))
                            {
                                if (agiInputNesting.NestResults == null || agiInputNesting.NestResults.Count <= 0)
                                    continue;

                                List<string> positionToDelete = new List<string>();

                                foreach (AgiNestResult agiInputNestResult in agiInputNesting.NestResults)
                                {

                                    // A result whose PartKey matches no NedId in this group is
                                    // left unchanged.
                                    NestdetUpdateInfo agiResultInfo = nestdetUpdateInfoGroup
                                        .FirstOrDefault(nci => nci.NedId.ToString() == agiInputNestResult.PartKey);

                                    if (agiResultInfo == null)
                                        continue;

                                    // Parts listed in bradavanPartKey are removed outright and their
                                    // new quantity becomes the amount to take out. The ContainsKey
                                    // check keeps a key that shows up in several results from
                                    // being added twice, which would make Add throw.
                                    if (bradavanPartKey != null && bradavanPartKey.Contains(agiInputNestResult.PartKey) && !toReplace.ContainsKey(agiInputNestResult.PartKey))
                                    {
                                        toRemove.Add(agiInputNestResult.part);
                                        // Here the queued amount is NewQty itself. A NewQty of 0
                                        // stays at 0, and in the position loop below that deletes
                                        // every position of the part.
                                        toReplace.Add(agiInputNestResult.PartKey, agiResultInfo.NewQty);
                                    }
                                    else if (agiResultInfo.NewQty == 0 && !toRemove.Exists(p => p.Key == agiInputNestResult.PartKey))
                                    {
                                        // A NewQty of zero removes the part and queues its whole
                                        // InitialQty to take out of the positions; an InitialQty
                                        // of 6 queues 6.
                                        toRemove.Add(agiInputNestResult.part);
                                        toReplace.Add(agiInputNestResult.PartKey, agiInputNestResult.part.InitialQty);
                                    }
                                    else if (agiResultInfo.NewQty > 0 && agiInputNestResult.part.InitialQty != agiResultInfo.NewQty && !toReplace.ContainsKey(agiInputNestResult.PartKey))
                                    {
                                        // A positive NewQty that differs from InitialQty queues
                                        // NestedQty minus NewQty, so NestedQty 10 and NewQty 7
                                        // queue 3. When NestedQty is not above NewQty, -1 is
                                        // queued, which leaves the positions untouched. InitialQty
                                        // then takes NewQty.
                                        int intRemainingCount = agiInputNestResult.part.NestedQty - agiResultInfo.NewQty;

                                        if (intRemainingCount > 0)
                                            toReplace.Add(agiInputNestResult.PartKey, intRemainingCount);
                                        else
                                            toReplace.Add(agiInputNestResult.PartKey, -1);

                                        agiInputNestResult.part.InitialQty = agiResultInfo.NewQty;
                                    }

                                    // Positions are visited smallest FlamesNb first, so small
                                    // positions are deleted whole before a larger one is trimmed.
                                    // Only positions of the current part with a queued amount are
                                    // touched, and a negative amount leaves them as they are.
                                    foreach (AgiPosition position in agiInputNesting.Positions.Cast<AgiPosition>().OrderBy(pos => pos.FlamesNb))
                                    {
                                        if (position.PartKey != agiInputNestResult.PartKey)     //On traite seulement les parties en cours
                                            continue;

                                        if (!toReplace.ContainsKey(agiInputNestResult.PartKey))     //Il ne faut pas de parties en plus
                                            continue;

                                        if (toReplace[agiInputNestResult.PartKey] > 0)
                                        {
                                            // With 5 to take out, FlamesNb 2 and multiplicity 2,
                                            // the position covers 4 parts, so it is deleted and 1
                                            // is left. A position that is only trimmed subtracts
                                            // the amount it gave up.
                                            int removedQty = 0;
                                            if (position.FlamesNb * agiInputNesting.multiplicity <= toReplace[agiInputNestResult.PartKey])
                                            {
                                                positionToDelete.Add(position.Key);
                                                removedQty = position.FlamesNb * agiInputNesting.multiplicity;
                                            }
                                            else if (position.FlamesNb >= toReplace[agiInputNestResult.PartKey])
                                            {
                                                // Take 3 to remove, FlamesNb 5 and multiplicity 1.
                                                // The whole-position test 5 <= 3 fails and 5 >= 3
                                                // holds, so FlamesNb becomes 2 and the count drops
                                                // by 3 to 0. When neither test holds, as with
                                                // FlamesNb 2, multiplicity 3 and 5 to remove,
                                                // removedQty stays 0 and both the position and the
                                                // count are unchanged.
                                                removedQty = toReplace[agiInputNestResult.PartKey] * agiInputNesting.multiplicity;
                                                position.FlamesNb -= toReplace[agiInputNestResult.PartKey];
                                            }

                                            toReplace[agiInputNestResult.PartKey] -= removedQty;

                                            // A count used up exactly becomes -1 rather than 0,
                                            // because 0 would make the branch below delete the
                                            // part's remaining positions.
                                            if (toReplace[agiInputNestResult.PartKey] == 0)
                                                toReplace[agiInputNestResult.PartKey] = -1;
                                        }
                                        else if (toReplace[agiInputNestResult.PartKey] == 0)
                                        {
                                            // A zero here can only come from a value queued as 0,
                                            // so each position of that part is deleted.
                                            positionToDelete.Add(position.Key);
                                        }
                                    }
                                }

                                // Deletion waits until every result of the nesting is processed,
                                // because the positions were being enumerated above.
                                if (positionToDelete.Count > 0)
                                {
                                    foreach (dynamic info in positionToDelete)
                                        agiInputNesting.Positions.Remove(info);
                                }

                                // A nesting with no positions left is queued by key and name, to
                                // be removed once all nestings are walked.
                                if (agiInputNesting.Positions.Count <= 0)
                                {
                                    toRecreate.Add(Tuple.Create<string, string>(agiInputNesting.Key, agiInputNesting.Name));
                                    continue;
                                }
                            }

                            // Parts are removed from the context only after every nesting of the
                            // file has been walked.
                            if (toRemove.Count > 0)
                            {
                                foreach (AgiPart agiPart in toRemove)
                                    agiContext.RemovePart(agiPart);
                            }

                            if (toRecreate.Count > 0)
                            {
                                foreach (Tuple<string, string> resultToRecreate in toRecreate)
                                {
                                    agiContext.Nestings.Remove(resultToRecreate.Item1);

                                    List<string> filesToDelete = new List<string>();

                                    // Result files start with the nesting name, with
                                    // TABLE_MATERIAL_NAME swapped for TABLE_MATERIAL_NAME_SOLROZO,
                                    // and every match in the met result folder is deleted.
                                    string trimedName = resultToRecreate.Item2.Replace(AGIMatFile.TABLE_MATERIAL_NAME, AGIMatFile.TABLE_MATERIAL_NAME_SOLROZO);
                                    string pattern = trimedName + "*";
                                    filesToDelete.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), pattern).ToList());

                                    // With MetDeleteOffcuts set, the offcut .dxf and _rest.dxf
                                    // files named after the nesting name without
                                    // TABLE_MATERIAL_NAME are deleted too.
                                    if (Param.MetDeleteOffcuts)
                                    {
                                        var result = resultToRecreate.Item2.Replace(AGIMatFile.TABLE_MATERIAL_NAME, string.Empty);
                                        filesToDelete.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), result + ".dxf").ToList());
                                        filesToDelete.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), result + "_rest.dxf").ToList());
                                    }

                                    foreach (string fileToDelete in filesToDelete)
                                    {
                                        // Only files that were actually deleted are logged.
                                        if (SolrozoHelper.TryDeleteFile(fileToDelete))
                                            Log.WriteLog(LogEventType.Warning, $"Suppression du fichier {fileToDelete}", "", "");
                                    }
                                }
                            }

                            // A file that still has nestings is saved and kept, and one with none
                            // left is closed and deleted.
                            if (agiContext.Nestings.Count > 0)
                            {
                                // The flag is true when any nesting was dropped or any part had an
                                // amount queued, a -1 included.
                                applyChanges = toRecreate.Count > 0 || toReplace.Count > 0;
                                SaveAgiRin(applyChanges, null);

                                if (applyChanges)
                                {
                                    // After a saved change, every plate nesting of the material
                                    // matching this file takes the AGI file date. GetAgiFileDate
                                    // runs for each material with plate nestings before the path
                                    // check.
                                    foreach (MaterialData logicalMat in bradavanMaterialData)
                                    {
                                        if (logicalMat.PlateNestings == null)
                                            continue;

                                        DateTime agiFileDate = GetAgiFileDate(logicalMat);

                                        if (Path.Combine(metFile, logicalMat.GetFileName()) != strAgiFile)
                                            continue;

                                        logicalMat.PlateNestings.ForEach((PlateNesting _plateNesting) =>
                                            _plateNesting.FileDateUTC = agiFileDate
                                        );
                                    }
                                }

                                // Disposing here and clearing agiLoaded lets the next file load
                                // and keeps the catch from disposing a second time.
                                DisposeAgiRin();
                                agiLoaded = false;
                            }
                            else
                            {
                                DisposeAgiRin();
                                agiLoaded = false;
                                // The context is disposed before the AGI file itself is deleted.
                                if (SolrozoHelper.TryDeleteFile(strAgiFile))
                                    Log.WriteLog(LogEventType.Warning, $"Suppression du fichier {strAgiFile}", "", "");
                            }
                        }
                    }
                    //Archivage du fichier AGI pour le RIN modifié
                    int intEventId = nestdetUpdateInfoGroup.FirstOrDefault().MefId;
                    // The group's files are archived under the MefId of its first entry, and a
                    // MefId of 0 or less skips archiving. A GroupBy group is never empty, so that
                    // first entry exists.
                    if (intEventId > 0)
                        ArchiveAgiFiles(agiFiles, intEventId.ToString());
                }
            }
            catch (Exception exception)
            {
                // A context still open is disposed before the exception is passed back to the
                // caller.
                if (agiLoaded)
                    DisposeAgiRin();
                throw exception;
            }
        }
    }
}
