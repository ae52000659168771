/*
 * Applies changed part quantities to nesting result files. The update infos are grouped by NesBon,
 * and each group's rin files are restored and loaded into agiSession one at a time. For each
 * loaded session, the quantity to withdraw is computed per part key and taken out of the nestings'
 * positions, lowest multiplicity first. Withdrawn parts are added back to the session, and
 * nestings left without positions change state and lose their files. The session is then saved, or
 * its file is deleted when no nesting remains, and a group's files are archived under its MefId
 * when positive. Every loaded session is disposed, including when an exception escapes.
 */
using AgiFormats;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.V38
{ // VERSION 3 CORRESPONDANCE AVEC AGI V38

    internal partial class AgiPlateExporter : AgiApplication
    {

        /// <summary>
        /// bradavanMaterialData is used to find the material matching each rin file and to receive
        /// new file dates, nestdetUpdateInfos carries the new quantities per NedId, and
        /// agiOutputPath is handed to RestoreAgiFiles.
        /// </summary>
        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            try
            {
                // GROUP QTé MODIFIéES PAR MEF
                foreach (var nci in nestdetUpdateInfos.GroupBy(nci => nci.NesBon))
                {
                    // Only groups for which RestoreAgiFiles returns at least one name are
                    // processed, and only those are archived at the end.
                    string[] fileNames = RestoreAgiFiles(agiOutputPath, $"{nci.Key}", true);
                    if (fileNames.Length != 0)
                    {
                        // PARCOURS LES FICHIERS RIN
                        foreach (var fileName in fileNames)
                        {
                            if (System.IO.File.Exists(fileName)) // TEST FICHIER RIN RESULT
                            {
                                // LoadAgiRin sets the shared agiSession that the whole block below
                                // reads and changes, so nothing here runs for a file that produced
                                // no session.
                                LoadAgiRin(fileName); // CHARGE FICHIER RIN NESTING RESULT
                                if (agiSession != null) // TEST AGIRIN
                                {
                                    List<string> platesToProcess = null;
                                    // Material files are matched by building the same path and
                                    // comparing it to the restored name with ordinary string
                                    // equality, which is exact and case-sensitive, so both paths
                                    // must be built in the same form.
                                    string nestFile = SolrozoPathHelper.GetMetResulPath() + @"\"; //#57058
                                    foreach (MaterialData matData in bradavanMaterialData)
                                    {
                                        if (nestFile + matData.GetFileName() == fileName) // >>>> TEST QUE LE FICHIER MATERIAU CORRESPOND AU RIN EN COURS
                                        {
                                            // Only the first matching material is used. When it
                                            // yields no plates and HasNoPlateNestings holds, all
                                            // of its NedIds become the plates to process, as
                                            // strings, so they can be compared with PartKey.
                                            platesToProcess = GetMatiereNestList(matData, agiSession); // RECUPERATION DES NET Id ASSIGNéS à LA MATIERE
                                            if (platesToProcess.Count() == 0 && HasNoPlateNestings(matData, agiSession))
                                                platesToProcess = matData.NedIds.ConvertAll((i) => i.ToString());
                                            break;
                                        }
                                    }
                                    // CRéE UNE LISTE POUR CONTENIR LES NOUVELLES PIECES UTILISEES
                                    List<AgiPart> newParts = new List<AgiPart>();
                                    // Holds the key and name of each nesting emptied of all
                                    // positions; the key drives ChangeState and the name, with
                                    // underscores removed, drives the file deletion.
                                    List<Tuple<string, string>> paletState = new List<Tuple<string, string>>();
                                    // Maps a part key to the quantity still to be taken out of
                                    // positions. A value of 0 means every position of the part is
                                    // removed, and -1 means nothing is left to remove. It is
                                    // shared across all nestings of the file, so what one nesting
                                    // absorbs is no longer taken from later ones.
                                    Dictionary<string, int> nestResList = new Dictionary<string, int>();
                                    // The nestings are copied into a plain list so they can be
                                    // ordered by multiplicity.
                                    List<AgiNesting> bradavanAgiNesting = new List<AgiNesting>();
                                    foreach (AgiNesting agiNesting in agiSession.AgiNestings)
                                    {
                                        bradavanAgiNesting.Add(agiNesting);
                                    }

                                    // POUR GERER LES MULTIPLES QTéS DES PLANS UTILISéS
                                    foreach (AgiNesting nesting in bradavanAgiNesting.OrderBy(n => n.multiplicity))
                                    {
                                        // Nestings with no results are left untouched and never
                                        // reported as emptied.
                                        if (nesting.NestResults != null && nesting.NestResults.Count > 0)
                                        {
                                            //>>>>>>> RECUPé LES POSITIONS UTILISéES
                                            List<string> posToRemove = new List<string>();
                                            foreach (AgiNestResult nestResult in nesting.NestResults)
                                            {
                                                // Update infos are matched to results by comparing
                                                // NedId as text with PartKey.
                                                var ncInfo = nci.FirstOrDefault(info => info.NedId.ToString() == nestResult.PartKey);
                                                if (ncInfo != null)
                                                {
                                                    // A part among the plates to process is recorded
                                                    // once with its new quantity as the amount to
                                                    // withdraw, and it is added back to the session as a
                                                    // new part.
                                                    if (platesToProcess != null && platesToProcess.Contains(nestResult.PartKey) && !nestResList.ContainsKey(nestResult.PartKey))
                                                    {
                                                        newParts.Add(nestResult.part);
                                                        nestResList.Add(nestResult.PartKey, ncInfo.NewQty);
                                                    }
                                                    else if (ncInfo.NewQty == 0 && newParts.Exists(p => p.Id == nestResult.part.Id) == false)
                                                    {
                                                        newParts.Add(nestResult.part);
                                                        nestResList.Add(nestResult.PartKey, nestResult.part.InitialQty);
                                                    }
                                                    else if (ncInfo.NewQty > 0 && nestResult.part.InitialQty != ncInfo.NewQty && !nestResList.ContainsKey(nestResult.PartKey))
                                                    {
                                                        int nestedQty = nestResult.part.NestedQty - ncInfo.NewQty;
                                                        nestResult.part.InitialQty = ncInfo.NewQty;
                                                        if (nestedQty > 0)
                                                        {
                                                            nestResList.Add(nestResult.PartKey, nestedQty);
                                                        }
                                                        else
                                                        {
                                                            nestResList.Add(nestResult.PartKey, -1);
                                                        }
                                                    }
                                                    //########## SUPPRIME LES LIEN A LA MAT QUI ONT éTé REMPLACé ##########
                                                    foreach (AgiPosition position in nesting.Positions.Cast<AgiPosition>().OrderBy(pos => pos.FlamesNb))
                                                    {
                                                        if (position.PartKey != nestResult.PartKey)
                                                            continue;
                                                        if (nestResList.ContainsKey(nestResult.PartKey))
                                                        {
                                                            // POSITIONS REMPLACééS TOTALEMENT
                                                            if (nestResList[nestResult.PartKey] > 0)
                                                            {
                                                                string key;
                                                                int removedQty = 0;
                                                                // A whole position counts as FlamesNb times
                                                                // multiplicity. For example, with 5 left,
                                                                // multiplicity 2 and 2 flames, the position is
                                                                // removed and 1 is left. A next position with 3
                                                                // flames (6 parts) is too big, so its flame count
                                                                // drops from 3 to 2 and nothing is left.
                                                                if (position.FlamesNb * nesting.multiplicity <= nestResList[nestResult.PartKey])
                                                                {
                                                                    posToRemove.Add(position.Key);
                                                                    removedQty = position.FlamesNb * nesting.multiplicity;
                                                                }
                                                                //########## POSITIONS REMPLACééS PARTIELLEMENT (FLAMME DéCREMENTéE) ##########
                                                                else if (position.FlamesNb >= nestResList[nestResult.PartKey])
                                                                {
                                                                    removedQty = nestResList[nestResult.PartKey];
                                                                    position.FlamesNb = position.FlamesNb - removedQty;
                                                                }
                                                                key = nestResult.PartKey;
                                                                // The remainder is charged with the amount taken out
                                                                // of the position, so a later position of the part
                                                                // only takes what is left.
                                                                nestResList[key] = nestResList[key] - removedQty;
                                                                // A remainder that reaches zero is turned into -1.
                                                                // This keeps it apart from a recorded 0, which would
                                                                // remove every following position of the part.
                                                                if (nestResList[nestResult.PartKey] == 0)
                                                                    nestResList[nestResult.PartKey] = -1;
                                                            }
                                                            //########## SI IL NE RESTE PLUS AUCUNE UTILISATION DE LA PIECE ON SUPPRIME ##########
                                                            else if (nestResList[nestResult.PartKey] == 0)
                                                                posToRemove.Add(position.Key);
                                                        }
                                                    }
                                                }
                                            }
                                            // Keys are collected first and removed after the
                                            // position loop, so the collection is not changed
                                            // while it is enumerated.
                                            if (posToRemove.Count > 0)
                                            {
                                                foreach (string posKeyToRemove in posToRemove)
                                                {
                                                    nesting.Positions.Remove(posKeyToRemove);
                                                }
                                            }
                                            // A nesting emptied here is recorded for a state
                                            // change and the deletion of its files.
                                            if (nesting.Positions.Count == 0) paletState.Add(Tuple.Create(nesting.Key, nesting.Name));
                                        }
                                    }
                                    if (newParts.Count > 0)
                                    {
                                        foreach (AgiPart part in newParts)
                                        {
                                            // Parts withdrawn from positions are given back to the
                                            // session through AddPartManuel.
                                            agiSession.AddPartManuel(part);
                                        }
                                    }
                                    if (paletState.Count > 0)
                                    {
                                        foreach (Tuple<string, string> state in paletState)
                                        {
                                            agiSession.AgiNestings.ChangeState(state.Item1);
                                            //7537 SUPPRIMER LES FICHIERS REMAINS ET QUELLE DES PALETTES PERDUES (paletState)
                                            List<string> filesForDelete = new List<string>();
                                            // The result file of the emptied nesting is looked up
                                            // in the result folder by its name with underscores
                                            // removed plus the rin extension.
                                            filesForDelete.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetResulPath(), $"{state.Item2.Replace("_", string.Empty)}.rin".ToString()).ToList());
                                            // Offcut files named after the nesting are deleted
                                            // only when MetDeleteOffcuts is set.
                                            if (Param.MetDeleteOffcuts)
                                            {
                                                string name = state.Item2.Replace("_", string.Empty);
                                                filesForDelete.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), $"{name}_offcut_*.rin".ToString()));
                                                filesForDelete.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), $"{name}_offcut_*.rin".ToString()));
                                            }

                                            foreach (string fileForDelete in filesForDelete)
                                            {
                                                // A failed deletion is logged and processing goes on
                                                // with the next file.
                                                if (!SolrozoHelper.TryDeleteFile(fileForDelete))
                                                {
                                                    Log.WriteLog(LogEventType.ERROR, "Metra:UpdateNestResults:Cannot delete file=" + fileForDelete);
                                                }
                                            }
                                        }
                                    }

                                    if (agiSession.AgiNestings.Count > 0) //SAUVEGARDER LES MODIFICATIONS APPORTéS AU RIN
                                    {
                                        // The file counts as modified when a nesting was emptied
                                        // or any part got an entry in the map, even an entry of -1
                                        // that removed nothing.
                                        var hasUpdate = paletState.Count > 0 || nestResList.Count > 0; // W: VERIFICATION SI IL ONT UN MODIFICATION
                                        SaveAgiRin(hasUpdate); // ENREGISTRé LE FICHIER
                                        if (hasUpdate) // SI IL A UNE MODIFICATION
                                        {
                                            // MODIFIE LA DATE D'INTEGRATION ET DE CHECKOUT SUR C_PALPART
                                            foreach (MaterialData matData in bradavanMaterialData)
                                            {
                                                if (matData.PlateNestings != null) // TEST TABLEAU NETSTINGS
                                                {
                                                    // GetAgiFileDate is called for every material with
                                                    // plate nestings, but its result is applied only to
                                                    // the material matching the current file.
                                                    var agiFileDate = GetAgiFileDate(matData); // W: AJOUTé LE DATE
                                                    if (nestFile + matData.GetFileName() == fileName)
                                                    {
                                                        // W: AJOUTé LA DATE POUR CHAQUE PLATE NESTINGS
                                                        matData.PlateNestings.ForEach(matd =>
                                                        {
                                                            // W: MODIFIE LA DATE POUR CHAQUE C_PALPART EN LIEN AVEC LE MATERIEL CHARGé
                                                            if (matd != null)
                                                            {
                                                                // The date is applied to each non-null plate nesting
                                                                // of that material.
                                                                matd.FileDateUTC = (DateTime)agiFileDate;
                                                            }
                                                        });
                                                    }
                                                }
                                            }
                                        }

                                        // The session is disposed after saving, so the next file
                                        // starts from a fresh load.
                                        DisposeAgiRin();
                                    }
                                    else
                                    {
                                        //SI ON SUPPRIME TOUTES LES PLAQUES, MAIS SANS SUPPRIMER LES FICHIERS POUVANT éTRE RELANCéS AVANT CONFIRMATION, ON LES SUPPRIME SE
                                        //QUI FAIT CRASHER METRA.
                                        DisposeAgiRin();
                                        // The session is disposed before its rin file is deleted,
                                        // and a failed deletion is only logged.
                                        if (!SolrozoHelper.TryDeleteFile(fileName))
                                        {
                                            Log.WriteLog(LogEventType.ERROR, "Metra:UpdateNestResults:Cannot delete file=" + fileName);
                                        }
                                    }
                                }
                            }
                        }

                        // The group always holds at least one info, so its first element gives the
                        // MefId. Archiving happens only for a positive id and covers all restored
                        // names of the group.
                        int nestBon = nci.FirstOrDefault().MefId;
                        if (nestBon > 0)
                        {
                            ArchiveAgiFiles(fileNames, nestBon.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The loaded session is disposed before the exception is passed on to the caller,
                // so none is left loaded.
                DisposeAgiRin();
                throw ex;
            }

        }
    }
}
