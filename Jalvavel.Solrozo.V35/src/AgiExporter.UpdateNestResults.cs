/*
 * Applies changed nest quantities from the update infos to the AGI nesting files on disk, one
 * group of update infos per NesBon value. For each restored file of a group it loads the shared
 * connection, takes the nested part ids from the matching material data, and builds a per-part
 * surplus in partNameToQty that is then taken out of positions in Id order. Nestings left without
 * positions are removed along with their DXF and optional offcut files. The file is saved and
 * material file dates are written, or the file is deleted if no nestings remain, and the group's
 * files are archived when its MefId is positive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using AgiModels;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : AgiApplication
    {
        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            try
            {
                // Update infos are grouped by NesBon, so each group only sees the AGI files whose
                // names start with its key and an underscore.
                foreach (var nestGroup in nestdetUpdateInfos.GroupBy(nci => nci.NesBon))
                {
                    var agiFiles = RestoreAgiFiles(agiOutputPath, $"{nestGroup.Key}_", true);
                    if (agiFiles.Length == 0)
                    {
                        // A group with no restored files is skipped entirely, including the
                        // archiving step at the end of the loop.
                        continue;
                    }
                    foreach (var filePath in agiFiles)
                    {
                        if (!File.Exists(filePath))
                        {
                            continue;
                        }
                        // LoadAgiRin is expected to fill the shared connection field; when it
                        // stays null, the file is left untouched and nothing is saved or deleted
                        // for it.
                        LoadAgiRin(filePath);
                        if (connection != null)
                        {
                            List<string> nestedPartIds = null;
                            // The trailing backslash lets the folder be joined to GetFileName()
                            // and compared with filePath as a plain, exact string.
                            string agiFolderPath = string.Concat(SolrozoPathHelper.GetMetResulPath(), @"\");
                            foreach (var md in bradavanMaterialData)
                            {
                                if (string.Concat(agiFolderPath, md.GetFileName()) != filePath)
                                {
                                    continue;
                                }
                                // Only the first material whose file path equals the current file
                                // supplies part ids; if none matches, nestedPartIds stays null and
                                // the first branch below is never taken.
                                nestedPartIds = GetNestedPartIds(md, connection);
                                if (nestedPartIds.Count() == 0 && HasNestedParts(md, connection))
                                {
                                    // When no ids are found but the material still reports nested
                                    // parts, its NedIds are used as strings so they compare with
                                    // PartKey.
                                    nestedPartIds = md.NedIds.ConvertAll(i => i.ToString());
                                }
                                break;
                            }
                            List<AgiPart> agiPartResults = new List<AgiPart>();
                            // Holds, per part key, the quantity still to be removed from
                            // positions; -1 marks a part that is finished or has nothing to
                            // remove.
                            Dictionary<string, int> partNameToQty = new Dictionary<string, int>();
                            // The dynamic collection is copied into a List<dynamic> because LINQ
                            // extension methods such as OrderBy cannot be called on a dynamic
                            // receiver.
                            List<dynamic> nestings = new List<dynamic>();
                            List<Tuple<string, string>> removedNestings = new List<Tuple<string, string>>();
                            foreach (var nesting in connection.Nestings)
                            {
                                nestings.Add(nesting);
                            }
                            foreach (var nesting in nestings.OrderBy(n => n.Id))
                            {
                                // Nestings without results are neither changed nor checked for
                                // empty positions.
                                if (nesting.NestResults != null && nesting.NestResults.Count > 0)
                                {
                                    List<string> positionsToBeDeleted = new List<string>();
                                    foreach (var nestResult in nesting.NestResults)
                                    {
                                        var holder = new NestResultHolder();
                                        holder.nestResult = nestResult;
                                        // The holder captures the current result so its method can
                                        // serve as the predicate; the first matching update info
                                        // in the group is used.
                                        NestdetUpdateInfo nestDetInfo = nestGroup.FirstOrDefault(holder.MatchNestResultUpdate);
                                        if (nestDetInfo == null)
                                        {
                                            continue;
                                        }
                                        // A part listed as nested gets NewQty as its surplus the
                                        // first time its key appears, and is queued for
                                        // UpdatePart.
                                        if (nestedPartIds != null && nestedPartIds.Contains(nestResult.PartKey) && !partNameToQty.ContainsKey(nestResult.PartKey))
                                        {
                                            agiPartResults.Add(nestResult.Part);
                                            partNameToQty.Add(nestResult.PartKey, nestDetInfo.NewQty);
                                        }
                                        else if (nestDetInfo.NewQty == 0 && !agiPartResults.Exists(holder.MatchNestResultPart))
                                        {
                                            // With a new quantity of zero, the part's whole
                                            // current Quantity becomes the surplus to remove.
                                            agiPartResults.Add(nestResult.Part);
                                            partNameToQty.Add(nestResult.PartKey, nestResult.Part.Quantity);
                                        }
                                        else if (nestDetInfo.NewQty > 0 && nestResult.Part.Quantity != nestDetInfo.NewQty && !partNameToQty.ContainsKey(nestResult.PartKey))
                                        {
                                            // The part's quantity is changed in place, and the
                                            // surplus is the nested quantity above the new one;
                                            // e.g. nested 10 with new 6 gives 4 to remove, while
                                            // nested 5 with new 6 gives -1 and nothing is removed.
                                            int nestedPartQty = nestResult.Part.NestedQuantity - nestDetInfo.NewQty;
                                            nestResult.Part.Quantity = nestDetInfo.NewQty;
                                            if (nestedPartQty > 0)
                                            {
                                                partNameToQty.Add(nestResult.PartKey, nestedPartQty);
                                            }
                                            else
                                            {
                                                partNameToQty.Add(nestResult.PartKey, -1);
                                            }
                                        }

                                        List<dynamic> positions = new List<dynamic>();
                                        foreach (var pos in nesting.Positions)
                                        {
                                            positions.Add(pos);
                                        }
                                        // Positions are visited in ascending Id, so lower-Id
                                        // positions absorb the surplus first.
                                        foreach (var pos in positions.OrderBy(p => p.Id))
                                        {
                                            if (pos.PartKey == nestResult.PartKey && partNameToQty.ContainsKey(nestResult.PartKey))
                                            {
                                                if (partNameToQty[nestResult.PartKey] > 0)
                                                {
                                                    int removedQty = 0;
                                                    // A position whose full count (quantity times
                                                    // repetitions) fits in the surplus is deleted. With
                                                    // quantity 2, 3 repetitions and surplus 8, it
                                                    // removes 6 and leaves 2. If the next position has
                                                    // quantity 3, it is lowered to 1 by the branch
                                                    // below. A position with quantity 2 and 3
                                                    // repetitions against a surplus of 4 fits neither
                                                    // branch, so it is left as is.
                                                    if (pos.Quantity * nesting.Repetitions <= partNameToQty[nestResult.PartKey])
                                                    {
                                                        positionsToBeDeleted.Add(pos.Name);
                                                        removedQty = pos.Quantity * nesting.Repetitions;
                                                    }
                                                    else if (pos.Quantity >= partNameToQty[nestResult.PartKey])
                                                    {
                                                        removedQty = partNameToQty[nestResult.PartKey];
                                                        pos.Quantity -= removedQty;
                                                    }
                                                    // The surplus is charged with the amount taken
                                                    // out of the position, so a later position with
                                                    // the same part only takes what is left.
                                                    partNameToQty[nestResult.PartKey] -= removedQty;
                                                    if (partNameToQty[nestResult.PartKey] == 0)
                                                    {
                                                        // Resetting zero to -1 keeps later positions of the
                                                        // same part from being deleted by the zero branch
                                                        // below.
                                                        partNameToQty[nestResult.PartKey] = -1;
                                                    }
                                                }
                                                else if (partNameToQty[nestResult.PartKey] == 0)
                                                {
                                                    // This is reached only when a surplus entry was
                                                    // created as exactly zero, and then every position
                                                    // of that part is deleted.
                                                    positionsToBeDeleted.Add(pos.Name);
                                                }
                                            }
                                        }
                                    }
                                    if (positionsToBeDeleted.Count > 0)
                                    {
                                        foreach (string positionName in positionsToBeDeleted)
                                        {
                                            // Deletion is deferred until all results of the
                                            // nesting are processed and is done by position name;
                                            // a name queued twice is removed twice.
                                            nesting.Positions.Remove(positionName);
                                        }
                                    }
                                    if (nesting.Positions.Count == 0)
                                    {
                                        // The part name is kept with the nesting name because it
                                        // is needed later to locate the nesting's files.
                                        removedNestings.Add(Tuple.Create(nesting.Name, nesting.PartName));
                                    }
                                }
                            }
                            if (agiPartResults.Count > 0)
                            {
                                foreach (var agiPart in agiPartResults)
                                {
                                    // Parts are written back only after all nestings have been
                                    // processed.
                                    connection.UpdatePart(agiPart);
                                }
                            }
                            if (removedNestings.Count > 0)
                            {
                                foreach (var removedNesting in removedNestings)
                                {
                                    connection.Nestings.Remove(removedNesting.Item1);
                                    List<string> nestingFilesToBeDeleted = new List<string>();
                                    // The DXF name is derived from the nesting's part name with
                                    // pstRem replaced by "NestingFile", and is used as a search
                                    // pattern in the result folder.
                                    string realnestingFile = string.Concat(removedNesting.Item2.Replace(pstRem, "NestingFile"), ".dxf");
                                    nestingFilesToBeDeleted.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), realnestingFile).ToList());
                                    // Offcut .rea and .txt files for the same part name are
                                    // collected only when MetDeleteOffcuts is set.
                                    if (Param.MetDeleteOffcuts)
                                    {
                                        string simplePartName = removedNesting.Item2.Replace(pstRem, string.Empty);
                                        nestingFilesToBeDeleted.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), $"{simplePartName}.rea"));
                                        nestingFilesToBeDeleted.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(-1), $"{simplePartName}.txt"));
                                    }
                                    foreach (var fileToDelete in nestingFilesToBeDeleted)
                                    {
                                        // Only deletions that succeed are logged; failures are
                                        // ignored silently.
                                        if (SolrozoHelper.TryDeleteFile(fileToDelete))
                                        {
                                            Log.WriteLog(LogEventType.Information, string.Concat("Deleted file: ", fileToDelete), "", "");
                                        }
                                    }
                                }
                            }
                            if (connection.Nestings.Count > 0)
                            {
                                // The file counts as changed if any nesting was removed or any
                                // part received a surplus entry, even when no position was
                                // actually altered.
                                bool isChanged = removedNestings.Count > 0 || partNameToQty.Count > 0;
                                SaveAgiRin(isChanged, null);
                                if (isChanged)
                                {
                                    foreach (var materialData in bradavanMaterialData)
                                    {
                                        if (materialData.PlateNestings != null)
                                        {
                                            var fileDateWriter = new FileDateWriter();
                                            // The AGI file date is computed for every material
                                            // that has plate nestings, but it is written only for
                                            // the material whose path equals the current file.
                                            fileDateWriter.agiFileDate = GetAgiFileDate(materialData);
                                            if (string.Concat(agiFolderPath, materialData.GetFileName()) == filePath)
                                            {
                                                materialData.PlateNestings.ForEach(fileDateWriter.WriteFileDate);
                                            }
                                        }
                                    }
                                }
                                DisposeAgiRin();
                            }
                            else
                            {
                                // With no nestings left, the connection is disposed first and then
                                // the emptied file is deleted instead of saved.
                                DisposeAgiRin();
                                if (SolrozoHelper.TryDeleteFile(filePath))
                                {
                                    Log.WriteLog(LogEventType.Information, string.Concat("Deleted file: ", filePath), "", "");
                                }
                            }
                        }
                    }
                    // GroupBy never yields an empty group, so FirstOrDefault returns an update
                    // info here; only a positive MefId archives the group's files, and the archive
                    // includes any of them that were deleted above.
                    int id = nestGroup.FirstOrDefault().MefId;
                    if (id > 0)
                    {
                        ArchiveAgiFiles(agiFiles, id.ToString());
                    }
                }
            }
            catch (Exception)
            {
                // The connection is released on any failure, and the bare throw passes on the
                // original exception with its stack trace.
                DisposeAgiRin();
                throw;
            }
        }
    }
}
