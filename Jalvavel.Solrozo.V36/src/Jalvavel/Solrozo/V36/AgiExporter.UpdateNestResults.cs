/*
 * Applies changed part quantities from a batch of update entries to stored AGI nesting files and
 * writes the results back. The entries are grouped by NesBon, and the files for each group are
 * restored from the output path and loaded one at a time into the shared connection. For each
 * loaded file, parts are deleted or reduced, and positions are removed or shrunk, working through
 * the nestings from the lowest multiplicity up. Nestings left without positions are removed along
 * with their side files. The file is then saved, or deleted if no nesting remains, and the group's
 * files are archived under its MefId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base;

using AgiFormatCatalog;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {

        #region Methods

        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            // True while a file loaded by LoadAgiRin has not yet been released by DisposeAgiRin,
            // so the catch block knows whether it must release it.
            bool agiLoaded = false;
            try
            {
                // Iterate through Nestdet lines
                foreach (var orderGroup in nestdetUpdateInfos.GroupBy(nci => nci.NesBon))
                {
                    // The mask is the group's NesBon value followed by ".*", so every file sharing
                    // that base name is returned, whatever its extension.
                    var agiFiles = RestoreAgiFiles(agiOutputPath, orderGroup.Key + ".*", true);

                    if(agiFiles.Length > 0)
                    {
                        foreach(string agiFile in agiFiles)
                        {
                            // Returned paths that are no longer on disk are skipped, but they
                            // still go into the archive call at the end of the group.
                            if(File.Exists(agiFile))
                            {
                                // LoadAgiRin fills the shared connection that every step below
                                // reads and changes, so it must run before any access to
                                // connection.
                                LoadAgiRin(agiFile);
                                agiLoaded = true;

                                if(connection != null)
                                {
                                    List<string> nestIdsBradavan = null;
                                    // Material entries are matched to the current file by exact
                                    // string equality of this folder plus the entry's file name,
                                    // so a difference in letter case or separators means no match.
                                    string Agi34sResultPath = SolrozoPathHelper.GetMetResulPath() + "AGI34s\\";

                                    foreach (var materialData in bradavanMaterialData)
                                    {
                                        // Cautam misiunea Met carei rezultate corespund fisierului AGI curent
                                        if (Agi34sResultPath + materialData.GetFileName() == agiFile)
                                        {
                                            // nestIdsBradavan ends up holding the part keys whose whole
                                            // nested quantity is handed back. It stays null when
                                            // no material entry points at this file, and then the
                                            // first branch below is never taken.
                                            nestIdsBradavan = GetNestIds(materialData, connection);

                                            // When GetNestIds yields no keys and UseNedIds allows
                                            // it, every NedId of the material is used instead,
                                            // converted to strings so it can be compared with
                                            // PartKey.
                                            if (nestIdsBradavan.Count() == 0 && UseNedIds(materialData, connection))
                                                nestIdsBradavan = materialData.NedIds.ConvertAll(i => i.ToString());

                                            // Only the first material entry that matches the file
                                            // is used.
                                            break; // foreach
                                        }
                                    }

                                    List<AgiPart> deletedParts = new List<AgiPart>();
                                    List<Tuple<string, string>> deletedOffcuts = new List<Tuple<string, string>>();
                                    // Shared by every nesting in the file, so a part's remaining
                                    // quantity carries over from one nesting to the next. A
                                    // positive value is still to be removed, 0 means every
                                    // position of the part is dropped, and -1 means the part is
                                    // finished. A key is added once per part in the first two
                                    // branches, which check for it before adding; the NewQty == 0
                                    // branch checks deletedParts instead.
                                    Dictionary<string, int> partQtys = new Dictionary<string, int>();
                                    List<AgiNesting> nestings = new List<AgiNesting>();

                                    // The connection's nestings are copied into a typed list so
                                    // that they can be ordered with LINQ.
                                    foreach (AgiNesting agiNesting in connection.Nestings)
                                        nestings.Add(agiNesting);

                                    // Nestings are processed from the lowest multiplicity up, so
                                    // the remaining quantity is taken from low-multiplicity
                                    // nestings first.
                                    foreach (var nesting in nestings.OrderBy(n => n.multiplicity))
                                    {
                                        if (nesting.NestResults != null && nesting.NestResults.Count > 0)
                                        {
                                            List<string> posList = new List<string>();

                                            foreach (AgiNestResult agiNestResult in nesting.NestResults)
                                            {
                                                // An update entry matches a nest result when its
                                                // NedId, as a string, equals PartKey, and only the
                                                // first match in the group is used. Results with no
                                                // match are left untouched.
                                                NestdetUpdateInfo nestUpdateInfo = orderGroup.FirstOrDefault(bn => bn.NedId.ToString() == agiNestResult.PartKey);
                                                if (nestUpdateInfo != null)
                                                {
                                                    // The first branch handles a part the material
                                                    // returns in full. The part is marked for deletion,
                                                    // and its remaining quantity is NewQty.
                                                    if (nestIdsBradavan != null && nestIdsBradavan.Contains(agiNestResult.PartKey) && !partQtys.ContainsKey(agiNestResult.PartKey))
                                                    {
                                                        deletedParts.Add(agiNestResult.part);
                                                        partQtys.Add(agiNestResult.PartKey, nestUpdateInfo.NewQty);
                                                    }
                                                    // Piesele sau cutitele cu cantitatea initiala egala cu 0 se vor sterge mereu.
                                                    else if (nestUpdateInfo.NewQty == 0 && !deletedParts.Exists(p => p.Key == agiNestResult.part.Key))
                                                    {
                                                        deletedParts.Add(agiNestResult.part);
                                                        // Here the remaining quantity is the part's
                                                        // InitialQty. When that is 0, the position loop
                                                        // below drops every position of the part.
                                                        partQtys.Add(agiNestResult.PartKey, agiNestResult.part.InitialQty);
                                                    }
                                                    else if (nestUpdateInfo.NewQty > 0 && agiNestResult.part.InitialQty != nestUpdateInfo.NewQty && !partQtys.ContainsKey(agiNestResult.PartKey))
                                                    {
                                                        // The quantity to take out is the nested count above
                                                        // the new request. For example, with NestedQty 7 and
                                                        // NewQty 4, i is 3. When i is 0 or less, -1 is
                                                        // stored, so no position is touched and only
                                                        // InitialQty changes.
                                                        int i = agiNestResult.part.NestedQty - nestUpdateInfo.NewQty;

                                                        // Actualizeaza cantitatea initiala solicitata
                                                        agiNestResult.part.InitialQty = nestUpdateInfo.NewQty;

                                                        if (i > 0)
                                                            partQtys.Add(agiNestResult.PartKey, i);
                                                        else
                                                            partQtys.Add(agiNestResult.PartKey, -1);
                                                    }

                                                    // Positions are taken from the smallest FlamesNb up,
                                                    // so small positions are removed whole before a
                                                    // larger one is shrunk.
                                                    foreach (var pos in nesting.Positions.Cast<AgiPosition>().OrderBy(pos => pos.FlamesNb))
                                                    {
                                                        if (pos.PartKey == agiNestResult.PartKey && partQtys.ContainsKey(agiNestResult.PartKey))
                                                        {
                                                            if (partQtys[agiNestResult.PartKey] > 0)
                                                            {
                                                                int removedQty = 0;
                                                                // If the whole position, FlamesNb times
                                                                // multiplicity, fits within the remainder, it is
                                                                // queued for removal. For example, with a remainder
                                                                // of 4, multiplicity 1 and positions of 1 and 5, the
                                                                // position of 1 is removed and 3 remain.
                                                                if (pos.FlamesNb * nesting.multiplicity <= partQtys[agiNestResult.PartKey])
                                                                {
                                                                    posList.Add(pos.Key);
                                                                    removedQty = pos.FlamesNb * nesting.multiplicity;
                                                                }
                                                                else if (pos.FlamesNb >= partQtys[agiNestResult.PartKey])
                                                                {
                                                                    // Otherwise, a position at least as large as the
                                                                    // remainder is shrunk by it. Continuing the example,
                                                                    // the position of 5 becomes 2, and the remainder of
                                                                    // 3 drops to 0 and is then set to -1. A position
                                                                    // that fits neither test leaves the remainder
                                                                    // unchanged.
                                                                    removedQty = partQtys[agiNestResult.PartKey] * nesting.multiplicity;
                                                                    pos.FlamesNb -= partQtys[agiNestResult.PartKey];
                                                                }

                                                                // The remainder is lowered by the pieces taken out of
                                                                // this position.
                                                                partQtys[agiNestResult.PartKey] -= removedQty;

                                                                // Reaching exactly 0 is turned into -1, so the next
                                                                // branch, which drops every position, cannot fire
                                                                // for a part whose quantity has just been used up.
                                                                if (partQtys[agiNestResult.PartKey] == 0)
                                                                    partQtys[agiNestResult.PartKey] = -1;
                                                            }
                                                            else if (partQtys[agiNestResult.PartKey] == 0)
                                                            {
                                                                // A remainder of exactly 0 comes only from an
                                                                // initial quantity of 0, and then every position of
                                                                // the part is dropped.
                                                                posList.Add(pos.Key);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Elimină pozițiile care au fost puse în coș.
                                            if (posList.Count > 0)
                                            {
                                                // Positions are removed only after all results of
                                                // the nesting have been processed, keyed by position
                                                // key.
                                                foreach (string posKey in posList)
                                                    nesting.Positions.Remove(posKey);
                                            }

                                            // Inregistreaza nestarile care nu mai contin nicio pozitie
                                            if (nesting.Positions.Count == 0)
                                                deletedOffcuts.Add(Tuple.Create(nesting.Key, nesting.Name));

                                        } // NestResults check
                                    } // foreach (var nesting in nestings.OrderBy(n => n.multiplicity))

                                    // Parts are removed from the connection only after every
                                    // nesting has been processed, because the loops above still
                                    // read agiNestResult.part.
                                    if (deletedParts.Count > 0)
                                    {
                                        foreach (var del in deletedParts) // Nu merge ForEach în tipurile dinamice
                                            connection.RemovePart(del);
                                    }

                                    // Sterge și pozitiile de nestari (cutite) asociate bonului
                                    if(deletedOffcuts.Count > 0)
                                    {
                                        foreach(var dotTup in deletedOffcuts)
                                        {
                                            // The nesting is removed by key. Its files are found
                                            // by the name with ".gri" stripped, so "N1.gri" gives
                                            // the mask "N1.inputmet" in the Met result folder.
                                            connection.Nestings.Remove(dotTup.Item1);

                                            List<string> inputFileExts = new List<string>();
                                            string resultFileMask = dotTup.Item2.Replace(".gri", "") + ".inputmet";
                                            inputFileExts.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), resultFileMask).ToList());

                                            if (Param.MetDeleteOffcuts)
                                            {
                                                string offcutName = dotTup.Item2.Replace(".gri", string.Empty);
                                                // The .par and .part offcut files are also deleted
                                                // only when Param.MetDeleteOffcuts is set.
                                                inputFileExts.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), offcutName + ".par"));
                                                inputFileExts.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), offcutName + ".part"));
                                            }

                                            foreach(string inputFileExt in inputFileExts)
                                            {
                                                // A file that cannot be deleted is only logged as a
                                                // warning, and processing goes on.
                                                if (!SolrozoHelper.TryDeleteFile(inputFileExt))
                                                    Log.WriteLog(LogEventType.Warning, "Fisierul asociat nestarii AGI nu s-a putut sterge: " + inputFileExt, "", "");
                                            }
                                        }
                                    }

                                    // Salveaza fisierul AGI actualizat
                                    if (connection.Nestings.Count > 0)
                                    {
                                        // The file counts as changed when any nesting was removed
                                        // or any part quantity was set, including the -1 entries
                                        // that moved no position.
                                        bool agiResultsChanged = deletedOffcuts.Count > 0 || partQtys.Count > 0;
                                        SaveAgiRin(agiResultsChanged, null);

                                        if (agiResultsChanged)
                                        {
                                            foreach (var materialData in bradavanMaterialData)
                                            {
                                                if (materialData.PlateNestings != null)
                                                {
                                                    // When the file changed, every material entry that
                                                    // points at it gets the date from GetAgiFileDate on
                                                    // its PlateNestings.
                                                    DateTime agiFileDate = GetAgiFileDate(materialData);

                                                    if (SolrozoPathHelper.GetMetResulPath() + "AGI34s\\" + materialData.GetFileName() == agiFile)
                                                    {
                                                        materialData.PlateNestings.ForEach(pn => pn.FileDateUTC = agiFileDate);
                                                    }
                                                }
                                            }
                                        }

                                        // The connection is released after each file, so the next
                                        // LoadAgiRin starts from a fresh state.
                                        DisposeAgiRin();
                                        agiLoaded = false;
                                    }
                                    else
                                    {
                                        DisposeAgiRin();
                                        agiLoaded = false;
                                        // With no nesting left, the connection is released first,
                                        // and then the AGI file itself is deleted. A failure is
                                        // logged as a warning.
                                        if (!SolrozoHelper.TryDeleteFile(agiFile))
                                            Log.WriteLog(LogEventType.Warning, "Fisierul AGI nu s-a putut arhiva: " + agiFile, "", "");
                                    }
                                }
                            }
                        }

                        // GroupBy never yields an empty group, so FirstOrDefault always returns an
                        // entry here. Only the first entry's MefId is used, and the files are
                        // archived only when it is positive.
                        int mefId = orderGroup.FirstOrDefault().MefId;
                        if(mefId > 0)
                            ArchiveAgiFiles(agiFiles, mefId.ToString());
                    }
                }
            }
            catch(Exception ex)
            {
                // A file still loaded is released first, so it is not left locked. The exception
                // is rethrown with throw ex, which resets its stack trace to this method.
                if(agiLoaded)
                    DisposeAgiRin();
                throw ex;
            }
        }

        #endregion
    }
}
