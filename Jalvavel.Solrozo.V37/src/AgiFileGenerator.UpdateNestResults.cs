/*
 * Applies changed nest quantities to stored nesting files. The update entries are grouped by
 * NesBon, and the files whose names start with each group key are restored from the output folder.
 * Each file is then loaded, edited through connection, and either saved or deleted. Within a file,
 * nest results whose parent matches an update entry can get a removal budget in
 * partsKeysValidCount, and the positions of that part are trimmed or removed against that budget,
 * nesting by nesting in ascending multiplicity. Nestings left without positions are dropped along
 * with their matching met files and, when configured, their offcut files. Each loaded file is
 * released with DisposeAgiRin before the next one, and a group's file set is archived under the
 * group's MefId when that value is positive.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using AgiModel;

using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Applications;

namespace Jalvavel.Solrozo.V37
{
    internal partial class AgiFileGenerator : AgiApplication
    {

        /// <summary>
        /// Update nest results according to update information
        /// </summary>
        /// <param name="bradavanMaterialData">the material data list</param>
        /// <param name="nestdetUpdateInfos">nest informations to update</param>
        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            // Set once a file is loaded and cleared after each DisposeAgiRin, so the catch block
            // only releases a file that is still held.
            bool agiLoaded = false;
            try
            {
                //Positions to remove from the current nesting
                List<string> offcutsKeyToDelete = null;

                //Read all agi files
                //Group by Agi mef id
                foreach (var nestInfosGroup in nestdetUpdateInfos.GroupBy(nci => nci.NesBon))
                {
                    // The group key plus a wildcard selects the files whose names start with that
                    // NesBon value; an empty result skips the group entirely, including archiving.
                    string[] agiFiles = RestoreAgiFiles(agiOutputPath, nestInfosGroup.Key + "*", true);
                    if (agiFiles.Length > 0)
                    {
                        //Browse all agi file of current bon
                        foreach (string currentAgiFilePath in agiFiles)
                        {
                            //Exit when current file doesnot exist anymore (never should occur...)
                            if (!File.Exists(currentAgiFilePath))
                            {
                                continue;
                            }
                            //Load Agi data
                            LoadAgiRin(currentAgiFilePath);
                            agiLoaded = true;

                            // A null connection after loading skips the file without saving or
                            // deleting it.
                            if (connection == null)
                            {
                                continue;
                            }

                            //Part keys to unstack for the current agi file
                            List<string> unstackedPartKeys = null;
                            string metResultPath = SolrozoPathHelper.GetMetResulPath();
                            foreach (MaterialData materialData in bradavanMaterialData)
                            {
                                // The owning material data is found by comparing the met result
                                // path joined with its file name to the file path; only the first
                                // match is used, and without any match unstackedPartKeys stays
                                // null so the unstacked branch below never applies.
                                if (Path.Combine(metResultPath, materialData.GetFileName()) == currentAgiFilePath)
                                {
                                    unstackedPartKeys = GetUnstackedPartKeys(materialData, connection);
                                    // When no single part is reported as unstacked but the whole
                                    // material is, every NedId of the material is treated as an
                                    // unstacked part key.
                                    if (unstackedPartKeys.Count() == 0 && IsWholeMaterialUnstacked(materialData, connection))
                                    {
                                        unstackedPartKeys = materialData.NedIds.ConvertAll(i => i.ToString());
                                    }
                                    break;
                                }
                            }

                            // agiPartsToDelete, agiFilesToDelete and partsKeysValidCount live for
                            // the whole file, so a budget set while reading one nesting keeps
                            // being consumed by later nestings of the same file.
                            List<AgiPart> agiPartsToDelete = new List<AgiPart>();
                            //Candidate agi for deletion
                            List<Tuple<string, string>> agiFilesToDelete = new List<Tuple<string, string>>() { };
                            //Count of nested parts of current group
                            Dictionary<string, int> partsKeysValidCount = new Dictionary<string, int>() { };

                            // The nestings are gathered into a list and then walked by ascending
                            // multiplicity, so nestings with the smallest multiplicity use up a
                            // part's budget first.
                            List<AgiNesting> agiNestingData = new List<AgiNesting>();
                            foreach (AgiNesting agiNesting in connection.AgN)
                            {
                                agiNestingData.Add(agiNesting);
                            }

                            if (agiNestingData != null && agiNestingData.Count > 0)
                            {
                                //Browse nestings
                                foreach (var agiNesing in agiNestingData.OrderBy(n => n.multiplicity))
                                {
                                    //One pos or more per nesting is expected
                                    if (agiNesing.NestResults != null && agiNesing.NestResults.Count > 0)
                                    {
                                        // A fresh list of position keys per nesting; the keys are
                                        // collected here and removed from this nesting's Positions
                                        // only once all of its nest results have been handled.
                                        offcutsKeyToDelete = new List<string>();
                                        //Analyze Nest result part by part 
                                        foreach (AgiNestResult nestResult in agiNesing.NestResults)
                                        {
                                            //Get the nesting information
                                            var nestdetUpdateInfo = nestInfosGroup.FirstOrDefault(nci => nci.NedId.ToString() == nestResult.ParentKey);

                                            if (nestdetUpdateInfo == null)
                                            {
                                                continue;
                                            }

                                            //Manage unstackers parts
                                            if (unstackedPartKeys != null && unstackedPartKeys.Contains(nestResult.PartKey)
                                                && !partsKeysValidCount.ContainsKey(nestResult.PartKey))
                                            {
                                                // An unstacked part is queued for addItem and gets
                                                // its NewQty as budget; the ContainsKey check lets
                                                // only its first nest result in the file set the
                                                // budget.
                                                agiPartsToDelete.Add(nestResult.part);
                                                partsKeysValidCount.Add(nestResult.PartKey, nestdetUpdateInfo.NewQty);
                                            }//Remove parts that should not be stacked.
                                            else if (nestdetUpdateInfo.NewQty == 0
                                                && !agiPartsToDelete.Exists(agp => agp.PartKey == nestResult.PartKey))
                                            {
                                                // A part whose new quantity is zero is queued and
                                                // gets its whole InitialQty as the budget, so all of
                                                // its pieces can be taken out.
                                                agiPartsToDelete.Add(nestResult.part);
                                                partsKeysValidCount.Add(nestResult.PartKey, nestResult.part.InitialQty);
                                            }//Decrease or Increase Qty
                                            else if (nestdetUpdateInfo.NewQty > 0 && nestResult.part.InitialQty != nestdetUpdateInfo.NewQty && !partsKeysValidCount.ContainsKey(nestResult.PartKey))
                                            {
                                                // Example: NestedQty 10 and NewQty 7 give
                                                // exceedingQty 3, so three nested pieces become the
                                                // budget to remove; with NestedQty 6 the value
                                                // becomes -1, InitialQty still changes, but no
                                                // position is touched.
                                                int exceedingQty = nestResult.part.NestedQty - nestdetUpdateInfo.NewQty;
                                                nestResult.part.InitialQty = nestdetUpdateInfo.NewQty;
                                                // if nested quantity exceeds quantity to do : keep the exceeding qty
                                                if (exceedingQty > 0)
                                                {
                                                    partsKeysValidCount.Add(nestResult.PartKey, exceedingQty);
                                                }
                                                else
                                                {
                                                    // -1 marks a part as handled with nothing to remove;
                                                    // it still counts toward agiModified because the key
                                                    // is now in the dictionary.
                                                    partsKeysValidCount.Add(nestResult.PartKey, -1);
                                                }
                                            }

                                            //Manage the flames
                                            foreach (AgiPosition agiFlame in agiNesing.Positions.Cast<AgiPosition>().OrderBy(pos => pos.FlamesNb))
                                            {
                                                //Only positions of the current part
                                                if (agiFlame.PartKey == nestResult.PartKey)
                                                {
                                                    //Current part should be deleted
                                                    if (partsKeysValidCount.ContainsKey(nestResult.PartKey))
                                                    {
                                                        // A positive value is a budget of pieces still to
                                                        // remove; zero, which only comes from a budget first
                                                        // set to zero, deletes every position of the part; a
                                                        // negative value leaves positions alone.
                                                        if (partsKeysValidCount[nestResult.PartKey] > 0)
                                                        {
                                                            int removedQty = 0;
                                                            // A position whose pieces (FlamesNb times
                                                            // multiplicity) fit in the budget is removed whole;
                                                            // otherwise, if FlamesNb is at least the budget,
                                                            // FlamesNb is reduced by the budget; when neither
                                                            // holds, removedQty stays 0. Example with
                                                            // multiplicity 1 and budget 5: a position of 3 is
                                                            // removed, leaving 2, then a position of 4 drops to
                                                            // 2 and the budget reaches 0.
                                                            if ((agiFlame.FlamesNb * agiNesing.multiplicity) <= partsKeysValidCount[nestResult.PartKey])
                                                            {
                                                                offcutsKeyToDelete.Add(agiFlame.Key);
                                                                removedQty = agiFlame.FlamesNb * agiNesing.multiplicity;
                                                            }
                                                            else if (agiFlame.FlamesNb >= partsKeysValidCount[nestResult.PartKey])
                                                            {
                                                                removedQty = partsKeysValidCount[nestResult.PartKey] * agiNesing.multiplicity;
                                                                agiFlame.FlamesNb -= partsKeysValidCount[nestResult.PartKey];
                                                            }
                                                            Dictionary<string, int> dico = partsKeysValidCount;
                                                            string key = nestResult.PartKey;
                                                            // The budget is reduced by the pieces taken out of
                                                            // this position, so the next position of the same
                                                            // part sees what is left.
                                                            dico[key] = dico[key] - removedQty;
                                                            // Reaching exactly zero is turned into -1 so the
                                                            // zero branch, which deletes positions, does not
                                                            // fire for later positions of this part.
                                                            if (partsKeysValidCount[nestResult.PartKey] == 0)
                                                            {
                                                                partsKeysValidCount[nestResult.PartKey] = -1;
                                                            }
                                                        }
                                                        else if (partsKeysValidCount[nestResult.PartKey] == 0)
                                                        {
                                                            offcutsKeyToDelete.Add(agiFlame.Key);
                                                        }
                                                    }
                                                }

                                            }



                                        } //End AGI parts
                                        // Queued keys are removed from this nesting only, after
                                        // all of its nest results are processed.
                                        offcutsKeyToDelete.ForEach(c => agiNesing.Positions.Remove(c));
                                        //Remove current nesting if no postion remain
                                        if ((agiNesing.Positions.Count == 0))
                                        {
                                            // The key later removes the nesting from AgN, and the
                                            // name builds the patterns for its met and offcut
                                            // files.
                                            agiFilesToDelete.Add(Tuple.Create(agiNesing.Key, agiNesing.Name));
                                        }

                                    }//End AGI nesting

                                }//End AGI Nestings

                                //Delete or modify Solrozo unstacker 
                                if (agiPartsToDelete.Count > 0)
                                {
                                    foreach (AgiPart agiPartToModify in agiPartsToDelete)
                                    {
                                        // Each queued part is handed to connection.addItem,
                                        // whether it was queued as unstacked or for a zero
                                        // quantity.
                                        connection.addItem(agiPartToModify);
                                    }
                                }

                                //Delete candidate files
                                if (agiFilesToDelete.Count > 0)
                                {
                                    foreach (Tuple<string, string> tplDel in agiFilesToDelete)
                                    {
                                        //Delete agi nesting
                                        connection.AgN.removeItem(tplDel.Item1);

                                        //Get all files that match
                                        List<string> metFilesToDel = new List<string>();
                                        //Update tpl id: replace HFJO par *
                                        var metFilePattern = tplDel.Item2.Replace("HFJO", "*") + ".met";
                                        // Replacing HFJO with a wildcard matches any .met file in
                                        // the met result folder whose name has any text where the
                                        // nesting name has HFJO.
                                        metFilesToDel.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), metFilePattern).ToList());
                                        //Remove Offcut files
                                        if (Param.MetDeleteOffcuts)
                                        {
                                            string tplDelRaw = tplDel.Item2.Replace("HFJO", string.Empty);
                                            // Offcut files are matched on the name with HFJO
                                            // removed, followed by any text and the mf1 or
                                            // bradavan endings, and only when
                                            // Param.MetDeleteOffcuts is set.
                                            metFilesToDel.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), tplDelRaw + "*.*mf1"));
                                            metFilesToDel.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), tplDelRaw + "*.*bradavan"));
                                        }

                                        foreach (string currentMetPath in metFilesToDel)
                                        {
                                            //Delete agi met file
                                            if (!SolrozoHelper.TryDeleteFile(currentMetPath))
                                            {
                                                // A failed delete is logged and the loop continues
                                                // with the remaining files.
                                                Log.WriteLog(LogEventType.Error, "Could not delete met file : " + currentMetPath, "", "");
                                            }
                                        }
                                    }

                                }

                            }

                            //Nestings remain in the agi file
                            if (connection.AgN.Count > 0)
                            {
                                // The file counts as modified when a nesting was removed or any
                                // part got an entry in partsKeysValidCount, including -1 entries
                                // that only changed InitialQty.
                                bool agiModified = agiFilesToDelete.Count > 0 || partsKeysValidCount.Count > 0;
                                // stop agi resources ...
                                SaveAgiRin(agiModified, null); // modified

                                // mises à jour des références à l'agi
                                if (agiModified)
                                {
                                    // After a modified save, the plate nestings of the material
                                    // data tied to this file take the file's new date, matched by
                                    // the same path comparison used when the file was loaded.
                                    foreach (MaterialData currentMatData in bradavanMaterialData)
                                    {
                                        if (currentMatData.PlateNestings != null)
                                        {
                                            //Retrieve agi file date of modification
                                            var agiFileDate = GetAgiFileDate(currentMatData);

                                            //Align plate nestings of the current agi file with agi outputs
                                            if (currentAgiFilePath == Path.Combine(metResultPath, currentMatData.GetFileName()))
                                            {
                                                currentMatData.PlateNestings.ForEach(plateNesting => plateNesting.FileDateUTC = agiFileDate);
                                            }


                                        }
                                    } // end track material
                                }
                                // Releasing the file here keeps one file loaded at a time and
                                // clears agiLoaded so the catch block does not dispose it again.
                                DisposeAgiRin(); // unlock 
                                agiLoaded = false;
                            }
                            else
                            {
                                // No nesting is left, so the file is not saved; it is released
                                // first and then deleted, and a failed delete is only logged.
                                DisposeAgiRin(); // unlock 
                                agiLoaded = false;

                                if (!SolrozoHelper.TryDeleteFile(currentAgiFilePath))
                                {
                                    Log.WriteLog(LogEventType.Error, "Could not delete met file : " + currentAgiFilePath, "", "");
                                }
                            }

                        }
                        // FirstOrDefault returns an entry here because a GroupBy group holds at
                        // least one; only the first entry's MefId is checked, and a value of zero
                        // or less skips archiving of the whole file set.
                        int lastMefId = nestInfosGroup.FirstOrDefault().MefId;
                        if (lastMefId > 0)
                        {
                            // On archive
                            ArchiveAgiFiles(agiFiles, lastMefId.ToString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only a file still loaded is disposed before the exception is passed on.
                if (agiLoaded)
                {
                    DisposeAgiRin();
                }
                throw e;
            }
        }
    }

}
