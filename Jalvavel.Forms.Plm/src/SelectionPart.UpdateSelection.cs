/*
 * Applies a batch of UpdateData change records to the part rows held in lastTableResult, one
 * record at a time, using each record's Level to choose which column identifies the affected rows.
 * Each affected row is either renamed in place, dropped from the table, or dropped and turned into
 * a contract element for re-selection, and the running totals in selctInfo are adjusted to match.
 * LAN_ID values of some dropped rows are queued without duplicates. After all records are
 * processed, rows whose PRE_ID is among those values are purged and Exportation contracts are
 * built from them. The table is then saved if a row was removed, the bindings are reset, and
 * either the collected contracts go through AddToSelection or the summary totals are refreshed.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Select_Part;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;



namespace Jalvavel.Forms.Plm
{
    public partial class SelectionPart : SpUserControl
    {
     

        #region Fonction

        /// <summary>
        /// Met à jour la sélection
        /// </summary>
        /// <param name="bradavanUpdateData"></param>
        public void UpdateSelection(UpdateData[] bradavanUpdateData)
        {
            // The result is built in four local accumulators that are filled while walking the
            // records and used only after the loop: contracts for rows to re-select, Exportation
            // contracts, the queued LAN_ID values and a flag that marks the table as changed. Rows
            // are matched through lastTableResult and counts are kept in selctInfo, both fields of
            // the class. The order of records therefore matters: a row removed by an earlier
            // record is no longer found by a later one.
            ContractElementDefCollection bradavanSelectionContract = new ContractElementDefCollection();
            // Receives only the Exportation-level contracts built in the final pass from
            // bradavanExportIDToDelete. It is kept apart so it can be passed to AddToSelection in
            // a second call, after the ordinary selection contracts.
            ContractElementDefCollection bradavanSelectionContractSpeciale = new ContractElementDefCollection();
            // Every add to this list is guarded by IndexOf == -1 or Contains, so each LAN_ID
            // appears at most once and later yields a single Exportation contract. For example,
            // three rows sharing LAN_ID 40 leave one entry, 40.
            List<int> bradavanExportIDToDelete = new List<int>();
            // Set to true only where a row is removed from lastTableResult. In-place renames and
            // Poids or Surface updates leave it false, so a batch holding only those never reaches
            // FactorySave.
            bool saveNeed = false;

            // An empty array skips the whole processing block but still reaches the save check,
            // the rebinding and the summary refresh below.
            hasUpdateData = bradavanUpdateData.Length > 0;

            //si il y a des information
            if (bradavanUpdateData.Length > 0)
            {
                // récupère toutes les informations
                for (int i = 0; i < bradavanUpdateData.Length; i++)
                {

                    //prend la données
                    UpdateData thisUpdateData = bradavanUpdateData[i];
                    // Each case picks its own filter column from the record's ID and IDParent. A
                    // Level with no case here leaves the record without any effect.
                    switch (thisUpdateData.Level)
                    {
                        // projet
                        case global::ValvoNia.Base.Enums.Level.Project:
                            {
                                //supprime les données
                                string oldValue = string.Empty;
                                // Rows still hold the old project name, so the match key is the
                                // OldValue of the COM_NAM property; if that property appears
                                // several times, the last one wins. The loop below walks the table
                                // from the end because matching rows are removed with RemoveAt,
                                // which shifts only rows already visited.
                                for (int x = 0; x < thisUpdateData.BradavanProperty.Count; x++)
                                {
                                    // Only the property named COM_NAM is consulted, both here for
                                    // matching and later for renaming. Any other property of a
                                    // Project record is ignored.
                                    if (thisUpdateData.BradavanProperty[x].PropertyName == "COM_NAM")
                                        oldValue = thisUpdateData.BradavanProperty[x].OldValue.ToString();
                                }

                                //parcours toutes les données déclarée pour le selectPart
                                for (int y = lastTableResult.Count - 1; y >= 0; y--)
                                {
                                    //si l'affaire correspond
                                    if (lastTableResult[y].COM_NAM.Trim() == oldValue.Trim())
                                    {
                                        //si on l'enleve
                                        if (thisUpdateData.Remove)
                                        {
                                            //flag que une sauvegarde est nécessaire
                                            saveNeed = true;

                                            //met a jour le compteur
                                            selctInfo.NbPartSelect--;

                                            //puis la retire de la sélection
                                            lastTableResult.RemoveAt(y);
                                        }
                                        else
                                        {
                                            // si changement de nomenclature
                                            if (thisUpdateData.NeedExport)
                                            {
                                                //si nomenclature non créé
                                                if (lastTableResult[y].LAN_ID == DBNull.Value || Convert.ToInt32(lastTableResult[y].LAN_ID) == -1)
                                                {
                                                    //acquisition les informations de la sélection
                                                    ContractElement projectContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Null, -1, ProjectGuid.Null, "");

                                                    // The guide element carries the record's own ID when
                                                    // it is positive and -1 otherwise. For example, ID
                                                    // 42 gives Project 42 while ID 0 gives Project -1;
                                                    // every other Level case passes -1 here.
                                                    ContractElement guideContract = null;
                                                    if (thisUpdateData.ID > 0)
                                                    {
                                                        guideContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Project, thisUpdateData.ID, ProjectGuid.Null, "");
                                                    }
                                                    else
                                                        guideContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Project, -1, ProjectGuid.Null, "");
                                                    // The drawing, assembly and part elements take their
                                                    // ids from the row's DWG_ID, ASS_ID and PCE_ID
                                                    // through Convert.ToInt32. Those columns must
                                                    // therefore hold numeric values for any row reaching
                                                    // this branch, since converting DBNull.Value throws.
                                                    ContractElement detailContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Drawing, Convert.ToInt32(lastTableResult[y].DWG_ID), ProjectGuid.Null, "");
                                                    ContractElement assemblyContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Assembly, Convert.ToInt32(lastTableResult[y].ASS_ID), ProjectGuid.Null, "");
                                                    ContractElement partContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Part, Convert.ToInt32(lastTableResult[y].PCE_ID), ProjectGuid.Null, "");



                                                    // The definition targets Level.Part with
                                                    // TopLevel.None. It is only collected here and is
                                                    // handed to AddToSelection after the table has been
                                                    // saved and rebound.
                                                    ContractElementDef odfContract = new ContractElementDef(projectContract, guideContract, detailContract, assemblyContract, partContract, global::ValvoNia.Base.Enums.Level.Part, global::ValvoNia.Base.Enums.TopLevel.None);
                                                    bradavanSelectionContract.Add(odfContract);

                                                }
                                                //si en cours de sélectinoner
                                                else if (bradavanExportIDToDelete.IndexOf(Convert.ToInt32(lastTableResult[y].LAN_ID)) == -1)
                                                {
                                                    // on référence l'id pour faire la suppression
                                                    bradavanExportIDToDelete.Add(Convert.ToInt32(lastTableResult[y].LAN_ID));
                                                }

                                                //met à jour le compteur de la sélection
                                                selctInfo.NbPartSelect--;

                                                // Both sub-branches end here: a row without a LAN_ID
                                                // has become a contract, and a row with one has had
                                                // it queued. Either way the row leaves the table and
                                                // NbPartSelect drops by one. RemoveAt(y) keeps the
                                                // reverse walk valid because index y - 1 is
                                                // untouched.
                                                saveNeed = true;

                                                //retire les données de la liste des parts sélectionné
                                                lastTableResult.RemoveAt(y);

                                            }
                                            else
                                            {
                                                //parcours toutes les données
                                                for (int x = 0; x < thisUpdateData.BradavanProperty.Count; x++)
                                                {
                                                    //cherche l'update data
                                                    if (thisUpdateData.BradavanProperty[x].PropertyName == "COM_NAM")
                                                        lastTableResult[y].COM_NAM = thisUpdateData.BradavanProperty[x].Value.ToString();
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            // With Remove and NeedExport both false, a Project record only
                            // rewrites COM_NAM on the matched rows, and saveNeed stays as it was.
                            break;
                        // détail
                        case global::ValvoNia.Base.Enums.Level.Drawing:
                            {
                                // Drawing records select rows by the PRO_ID column; for example,
                                // ID 15 builds the filter "PRO_ID = 15".
                                DataRow[] bradavanRow = lastTableResult.SelectDataRows("PRO_ID = " + thisUpdateData.ID);
                                // These rows were copied out of the table before the loop began,
                                // so lastTableResult.Remove inside the loop does not upset the walk through
                                // the array.
                                for (int x = 0; x < bradavanRow.Length; x++)
                                {
                                    // récupère la row
                                    SP_DataRow item = bradavanRow[x] as SP_DataRow;
                                    // Only entries that are SP_DataRow wrappers are processed, and
                                    // the typed Select_Part_Row is taken from the wrapper's Row
                                    // property.
                                    if (item != null)
                                    {
                                        Select_Part_Row row = item.Row as Select_Part_Row;

                                        //si it il est définit comme remove
                                        if (thisUpdateData.Remove)
                                        {
                                            //met à jour le compteur et la sortie
                                            saveNeed = true;
                                            // Each removed row lowers NbPartSelect by exactly one,
                                            // so the counter matches the table only if it already
                                            // did before the call.
                                            selctInfo.NbPartSelect--;
                                            lastTableResult.Remove(row);
                                        }
                                        else
                                        {
                                            // si changement de nomenclature
                                            if (thisUpdateData.NeedExport)
                                            {
                                                //si nomenclature non créé
                                                if (row.LAN_ID == DBNull.Value || Convert.ToInt32(row.LAN_ID) == -1)
                                                {
                                                    //acquisition les informations de la sélection
                                                   ContractElement projectContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Null, -1, ProjectGuid.Null, "");

                                                   // Unlike the Project case, the guide element here
                                                   // always carries -1, whatever the record's ID.
                                                   ContractElement guideContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Project, -1, ProjectGuid.Null, "");
                                                    ContractElement detailContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Drawing, Convert.ToInt32(row.DWG_ID), ProjectGuid.Null, "");
                                                   ContractElement assemblyContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Assembly, Convert.ToInt32(row.ASS_ID), ProjectGuid.Null, "");
                                                   ContractElement partContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Part, Convert.ToInt32(row.PCE_ID), ProjectGuid.Null, "");

                                                   
                                                    // This is the same five-element Level.Part
                                                    // definition as in the Project case, and it joins
                                                    // bradavanSelectionContract for sending after the
                                                    // save.
                                                    ContractElementDef odfContract = new ContractElementDef(projectContract,guideContract, detailContract, assemblyContract, partContract, global::ValvoNia.Base.Enums.Level.Part, global::ValvoNia.Base.Enums.TopLevel.None);
                                                    bradavanSelectionContract.Add(odfContract);
                                                }
                                                //si en cours de sélectinoner
                                                else if (!bradavanExportIDToDelete.Contains(Convert.ToInt32(row.LAN_ID)))
                                                    // on référence l'id pour faire la suppression
                                                    bradavanExportIDToDelete.Add(Convert.ToInt32(row.LAN_ID));

                                                //met a jour les compteurs
                                                selctInfo.NbPartSelect--;
                                                saveNeed = true;
                                                // Whether the row became a contract or had its
                                                // LAN_ID queued, it is removed and counted out here.
                                                // A NeedExport record therefore always takes every
                                                // matched row out of the table.
                                                lastTableResult.Remove(row);
                                            }
                                            else
                                            {
                                                //parcours les information des données mise à jour
                                                for (int y = 0; y < thisUpdateData.BradavanProperty.Count; y++)
                                                {
                                                    //si corresponde
                                                    if (thisUpdateData.BradavanProperty[y].PropertyName == "DWG_NAM")
                                                        row.DWG_NAM = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // For renames, the Drawing case only touches DWG_NAM; other property
                            // names in the record are ignored.
                            break;
                        // assemblage
                        case global::ValvoNia.Base.Enums.Level.Assembly:
                            //si supprime
                            if (thisUpdateData.Remove)
                            {
                                // Remove records narrow the match with the parent when IDParent is
                                // positive. IDParent 12 with ID 7 gives "PRO_ID = 12 AND DWG_ID =
                                // 7", while IDParent 0 gives "DWG_ID = 7".
                                string filter = string.Empty;

                                //si il a un parent 
                                if (thisUpdateData.IDParent > 0)
                                {
                                    //spécifie le request
                                    filter = "PRO_ID = " + thisUpdateData.IDParent.ToString() + " AND DWG_ID = " + thisUpdateData.ID.ToString();
                                }
                                else
                                    filter = "DWG_ID = " + thisUpdateData.ID.ToString();

                                //récupère les rows
                                DataRow[] bradavanRow = lastTableResult.SelectDataRows(filter);

                                // Each matched row is dropped with no contract built and no LAN_ID
                                // queued, so a removed assembly adds nothing to
                                // bradavanExportIDToDelete.
                                for (int x = 0; x < bradavanRow.Length; x++)
                                {
                                    // récupère la row
                                    SP_DataRow item = bradavanRow[x] as SP_DataRow;
                                    if (item != null)
                                    {
                                        // Because of the null checks on item and row, an entry
                                        // that is not a Select_Part_Row stays in the table and is
                                        // not counted.
                                        Select_Part_Row row = item.Row as Select_Part_Row;

                                        // retire les données
                                        if (row != null)
                                        {
                                            saveNeed = true;
                                            selctInfo.NbPartSelect--;
                                            lastTableResult.Remove(row);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //sélectionne les rows
                                DataRow[] bradavanRow = lastTableResult.SelectDataRows("DWG_ID = " + thisUpdateData.ID);
                                // Non-removal Assembly records match on DWG_ID alone and ignore
                                // IDParent, so every row with that DWG_ID is affected; for
                                // example, ID 7 builds "DWG_ID = 7".
                                if (bradavanRow != null)
                                {
                                    for (int x = 0; x < bradavanRow.Length; x++)
                                    {
                                        // récupère la row
                                        SP_DataRow item = bradavanRow[x] as SP_DataRow;
                                        if (item != null)
                                        {
                                            Select_Part_Row row = item.Row as Select_Part_Row;

                                            // si changement de nomenclature
                                            if (thisUpdateData.NeedExport)
                                            {
                                                //si nomenclature non créé
                                                if (row.LAN_ID == DBNull.Value || Convert.ToInt32(row.LAN_ID) == -1)
                                                {
                                                    //acquisition les informations de la sélection
                                                    ContractElement projectContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Null, -1, ProjectGuid.Null, "");

                                                    // As in the Drawing case, the guide element carries
                                                    // -1, and the row's own ids fill the drawing,
                                                    // assembly and part slots.
                                                    ContractElement guideContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Project, -1, ProjectGuid.Null, "");
                                                    ContractElement detailContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Drawing, Convert.ToInt32(row.DWG_ID), ProjectGuid.Null, "");
                                                    ContractElement assemblyContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Assembly, Convert.ToInt32(row.ASS_ID), ProjectGuid.Null, "");
                                                    ContractElement partContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Part, Convert.ToInt32(row.PCE_ID), ProjectGuid.Null, "");


                                                    ContractElementDef odfContract = new ContractElementDef(projectContract, guideContract, detailContract, assemblyContract, partContract, global::ValvoNia.Base.Enums.Level.Part, global::ValvoNia.Base.Enums.TopLevel.None);
                                                    bradavanSelectionContract.Add(odfContract);
                                                }
                                                //si en cours de sélectinoner
                                                else if (bradavanExportIDToDelete.IndexOf(Convert.ToInt32(row.LAN_ID)) == -1)
                                                    // on référence l'id pour faire la suppression
                                                    bradavanExportIDToDelete.Add(Convert.ToInt32(row.LAN_ID));

                                                //met a jour les compteurs
                                                selctInfo.NbPartSelect--;
                                                // This runs for both sub-branches above, so every
                                                // matched row leaves the table and lowers the count
                                                // by one.
                                                saveNeed = true;
                                                lastTableResult.Remove(row);

                                            }
                                            else
                                            {
                                                //parcours les informations des données à mettre à jour
                                                for (int y = 0; y < thisUpdateData.BradavanProperty.Count; y++)
                                                {
                                                    //si correspond
                                                    if (thisUpdateData.BradavanProperty[y].PropertyName == "ASS_NAM")
                                                        row.ASS_NAM = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // For renames, the Assembly case only writes ASS_NAM; other property
                            // names in the record are ignored.
                            break;
                        // pièce
                        case global::ValvoNia.Base.Enums.Level.Part:
                            //si supprime
                            if (thisUpdateData.Remove)
                            {
                                // The parent narrows the match here too: IDParent 8 with ID 3
                                // gives "DWG_ID = 8 AND ASS_ID = 3", while IDParent 0 gives
                                // "ASS_ID = 3".
                                string filter = string.Empty;

                                //si il a un parent 
                                if (thisUpdateData.IDParent > 0)
                                {
                                    //spécifie le request
                                    filter = "DWG_ID = " + thisUpdateData.IDParent.ToString() + " AND ASS_ID = " + thisUpdateData.ID.ToString();
                                }
                                else
                                    filter = "ASS_ID = " + thisUpdateData.ID.ToString();

                                //récupère les rows
                                DataRow[] bradavanRow = lastTableResult.SelectDataRows(filter);
                                // As in the Assembly case, rows removed here get neither a
                                // contract nor a queued LAN_ID.
                                if (bradavanRow != null)
                                {
                                    for (int x = 0; x < bradavanRow.Length; x++)
                                    {
                                        // récupère la row
                                        SP_DataRow item = bradavanRow[x] as SP_DataRow;
                                        if (item != null)
                                        {
                                            Select_Part_Row row = item.Row as Select_Part_Row;

                                            // retire les données
                                            if (row != null)
                                            {
                                                saveNeed = true;
                                                selctInfo.NbPartSelect--;
                                                lastTableResult.Remove(row);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //sélectionne les rows
                                DataRow[] bradavanRow = lastTableResult.SelectDataRows("ASS_ID = " + thisUpdateData.ID);
                                // Non-removal Part records match on ASS_ID alone, ignoring
                                // IDParent; for example, ID 3 builds "ASS_ID = 3".
                                if (bradavanRow != null)
                                {
                                    for (int x = 0; x < bradavanRow.Length; x++)
                                    {
                                        // récupère la row
                                        SP_DataRow item = bradavanRow[x] as SP_DataRow;
                                        if (item != null)
                                        {
                                            Select_Part_Row row = item.Row as Select_Part_Row;

                                            // si changement de nomenclature
                                            if (thisUpdateData.NeedExport)
                                            {
                                                //si nomenclature non créé
                                                if (row.LAN_ID == DBNull.Value || Convert.ToInt32(row.LAN_ID) == -1)
                                                {
                                                    //acquisition les informations de la sélection
                                                    ContractElement projectContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Null, -1, ProjectGuid.Null, "");

                                                    // The guide element carries -1 here, the same as in
                                                    // the Drawing and Assembly cases.
                                                    ContractElement guideContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Project, -1, ProjectGuid.Null, "");
                                                    ContractElement detailContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Drawing, Convert.ToInt32(row.DWG_ID), ProjectGuid.Null, "");
                                                    ContractElement assemblyContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Assembly, Convert.ToInt32(row.ASS_ID), ProjectGuid.Null, "");
                                                    ContractElement partContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Part, Convert.ToInt32(row.PCE_ID), ProjectGuid.Null, "");


                                                    ContractElementDef odfContract = new ContractElementDef(projectContract, guideContract, detailContract, assemblyContract, partContract, global::ValvoNia.Base.Enums.Level.Part, global::ValvoNia.Base.Enums.TopLevel.None);
                                                    bradavanSelectionContract.Add(odfContract);

                                                }
                                                //si en cours de sélectinoner
                                                else if (!bradavanExportIDToDelete.Contains(Convert.ToInt32(row.LAN_ID)))
                                                    // on référence l'id pour faire la suppression
                                                    bradavanExportIDToDelete.Add(Convert.ToInt32(row.LAN_ID));

                                                //met a jour les compteurs
                                                selctInfo.NbPartSelect--;
                                                // Every matched row is counted out and marks the
                                                // table as changed, whichever sub-branch it took.
                                                saveNeed = true;
                                                lastTableResult.Remove(row);
                                            }
                                            else
                                            {
                                                //parcours les informations des données à mettre à jour
                                                for (int y = 0; y < thisUpdateData.BradavanProperty.Count; y++)
                                                {
                                                    //récupère les données
                                                    switch (thisUpdateData.BradavanProperty[y].PropertyName)
                                                    {
                                                        // Each property name maps to one column write,
                                                        // applied in the order the properties appear. A name
                                                        // not listed here passes through the switch without
                                                        // effect.
                                                        case "PCE_NAM":
                                                            {
                                                                row.PCE_NAM = thisUpdateData.BradavanProperty[y].Value.ToString();

                                                            }
                                                            break;
                                                        // Convert.ToInt32 rounds a fractional numeric Value
                                                        // to the nearest integer, with ties going to the
                                                        // even number, so 12.5 becomes 12 and 13.5 becomes
                                                        // 14. A string such as "12.5" throws instead.
                                                        case "PCE_LEN":
                                                            {

                                                                row.PCE_LEN = Convert.ToInt32(thisUpdateData.BradavanProperty[y].Value);
                                                            }
                                                            break;
                                                        // PCE_WDT goes through the same integer conversion
                                                        // as PCE_LEN, with the same rounding and the same
                                                        // exception on non-integer text.
                                                        case "PCE_WDT":
                                                            {

                                                                row.PCE_WDT = Convert.ToInt32(thisUpdateData.BradavanProperty[y].Value);
                                                            }
                                                            break;
                                                        // PCE_DES is written here and also by the MAT_NAM
                                                        // case below, so whichever of the two comes later in
                                                        // BradavanProperty sets the final text.
                                                        case "PCE_DES":
                                                            {

                                                                row.PCE_DES = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;
                                                        // The comment fields take Value.ToString() exactly
                                                        // as given, with no trimming or length check.
                                                        case "PCE_CMT1":
                                                            {

                                                                row.PCE_CMT1 = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;
                                                        case "PCE_CMT2":
                                                            {

                                                                row.PCE_CMT2 = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;
                                                        case "MAT_NAM":
                                                            {

                                                                row.PCE_DES = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;
                                                        case "PRF_NAM":
                                                            {

                                                                row.PRF_NAM = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;
                                                        // The MAT_NAMALLFLAT property is the one that writes
                                                        // the row's MAT_NAM column.
                                                        case "MAT_NAMALLFLAT":
                                                            {

                                                                row.MAT_NAM = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;
                                                        // TRT_NOM, PNT_NOM and GRP_NAM below are straight
                                                        // text copies into the columns of the same name.
                                                        case "TRT_NOM":
                                                            {

                                                                row.TRT_NOM = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;
                                                        case "PNT_NOM":
                                                            {

                                                                row.PNT_NOM = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;
                                                        case "GRP_NAM":
                                                            {

                                                                row.GRP_NAM = thisUpdateData.BradavanProperty[y].Value.ToString();
                                                            }
                                                            break;

                                                        // The _DENSITY value is not stored on the row
                                                        // itself. It is scaled by KEYD_QTY and KEYR_QTY into
                                                        // row.Poids, and selctInfo.Poids is corrected by the
                                                        // change.
                                                        case "_DENSITY":
                                                            {
                                                                // This is only an alias of lastTableResult used for
                                                                // the Any query, so rows removed by earlier records
                                                                // in this call are already absent from it.
                                                                Select_Part_Table dtselectPartRow = lastTableResult;

                                                                //si plat
                                                                if (row["IsAllFlat"].ToInt32(0) > 0)
                                                                {
                                                                    // s'il existe une autre part non plate dans la sélection
                                                                    if (dtselectPartRow.Any(poids => poids != row && poids["IsAllFlat"].ToInt32(0) == 0))
                                                                    {
                                                                        // This break leaves only the property switch, so the
                                                                        // loop moves on to the next property with the weight
                                                                        // unchanged. The update is skipped when this row is
                                                                        // flat and any other row in the table has IsAllFlat
                                                                        // 0. If every row is flat, the weight is updated.
                                                                        break;
                                                                    }
                                                                }

                                                                // The old Poids is subtracted first, so the total
                                                                // changes by new minus old. For example, a total of
                                                                // 100 with an old row weight of 20 and a new one of
                                                                // 30 ends at 110.
                                                                selctInfo.Poids = selctInfo.Poids - row.Poids;
                                                                // For example, a value of 7.5 with KEYD_QTY 2 and
                                                                // KEYR_QTY 4 gives a Poids of 60.
                                                                row.Poids = Convert.ToDouble(thisUpdateData.BradavanProperty[y].Value) * row.KEYD_QTY * row.KEYR_QTY;
                                                                // Adding the new weight back keeps selctInfo.Poids
                                                                // equal to the sum of Poids over the rows, provided
                                                                // it started that way.
                                                                selctInfo.Poids = selctInfo.Poids + row.Poids;

                                                            }
                                                            break;
                                                        // _THICKNESS feeds row.Surface the same way _DENSITY
                                                        // feeds Poids, behind the same flat-row guard.
                                                        case "_THICKNESS":
                                                            {
                                                                Select_Part_Table dtselectPartRow = lastTableResult;

                                                                //si plat
                                                                if (row["IsAllFlat"].ToInt32(0) > 0)
                                                                {
                                                                    // s'il existe une autre part non plate dans la sélection
                                                                    if (dtselectPartRow.Any(surface => surface != row && surface["IsAllFlat"].ToInt32(0) == 0))
                                                                    {
                                                                        // As in the density case, this break only leaves the
                                                                        // property switch and keeps the current Surface.
                                                                        break;
                                                                    }
                                                                }

                                                                // Take away before overwriting, so
                                                                // selctInfo.Surface stays the sum of the rows'
                                                                // Surface values.
                                                                selctInfo.Surface = selctInfo.Surface - row.Surface;
                                                                // For example, 0.25 with KEYD_QTY 3 and KEYR_QTY 2
                                                                // gives a Surface of 1.5.
                                                                row.Surface = Convert.ToDouble(thisUpdateData.BradavanProperty[y].Value) * row.KEYD_QTY * row.KEYR_QTY;
                                                                selctInfo.Surface = selctInfo.Surface + row.Surface;

                                                            }
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Part-level rows taken out here never reach bradavanExportIDToDelete,
                            // unlike the NeedExport path.
                            break;
                        // pré-process
                        case global::ValvoNia.Base.Enums.Level.PreProcess:
                            {
                                // PreProcess records match on both ids at once: ID 5 with IDParent
                                // 9 gives "ASS_ID = 5 AND DWG_ID = 9", with the integers appended
                                // by string concatenation.
                                string filter = string.Empty;

                                filter = "ASS_ID = " + thisUpdateData.ID + " AND DWG_ID = " + thisUpdateData.IDParent;
                                //sélectionne les ids
                                DataRow[] bradavanRow = lastTableResult.SelectDataRows(filter);
                                if (bradavanRow != null)
                                {
                                    for (int x = 0; x < bradavanRow.Length; x++)
                                    {
                                        // récupère la row
                                        SP_DataRow item = bradavanRow[x] as SP_DataRow;
                                        if (item != null)
                                        {
                                            Select_Part_Row row = item.Row as Select_Part_Row;
                                            if (row != null)
                                            {
                                                // Remove takes precedence here: a removed row is
                                                // dropped with no contract built and no LAN_ID
                                                // queued.
                                                if (thisUpdateData.Remove)
                                                {
                                                    saveNeed = true;
                                                    selctInfo.NbPartSelect--;
                                                    lastTableResult.Remove(row);
                                                }
                                                else
                                                {
                                                    // si changement de nomenclature
                                                    if (thisUpdateData.NeedExport)
                                                    {
                                                        //si nomenclature non créé
                                                        if (row.LAN_ID == DBNull.Value || Convert.ToInt32(row.LAN_ID) == -1)
                                                        {
                                                            //acquisition les informations de la sélection
                                                            ContractElement projectContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Null, -1, ProjectGuid.Null, "");

                                                            // This contract adds a sixth element taken from the
                                                            // row's PRE_ID. It uses the constructor that takes
                                                            // six elements, with Level.PreProcess as the
                                                            // definition's level.
                                                            ContractElement guideContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Project, -1, ProjectGuid.Null, "");
                                                            ContractElement detailContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Drawing, Convert.ToInt32(row.DWG_ID), ProjectGuid.Null, "");
                                                            ContractElement assemblyContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Assembly, Convert.ToInt32(row.ASS_ID), ProjectGuid.Null, "");
                                                            ContractElement preprocessContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Part, Convert.ToInt32(row.PRE_ID), ProjectGuid.Null, "");
                                                            ContractElement partContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Part, Convert.ToInt32(row.PCE_ID), ProjectGuid.Null, "");


                                                            ContractElementDef odfContract = new ContractElementDef(projectContract, guideContract, detailContract, assemblyContract, preprocessContract, partContract, global::ValvoNia.Base.Enums.Level.PreProcess, global::ValvoNia.Base.Enums.TopLevel.None);
                                                            bradavanSelectionContract.Add(odfContract);

                                                        }
                                                    }
                                                    //si en cours de sélectinoner
                                                    else if (!bradavanExportIDToDelete.Contains(Convert.ToInt32(row.LAN_ID)))
                                                        // on référence l'id pour faire la suppression
                                                        bradavanExportIDToDelete.Add(Convert.ToInt32(row.LAN_ID));

                                                    //met a jour les compteurs
                                                    selctInfo.NbPartSelect--;
                                                    // Every row reaching this point leaves the table and
                                                    // lowers NbPartSelect by one.
                                                    saveNeed = true;
                                                    lastTableResult.Remove(row);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        // quantité
                        case global::ValvoNia.Base.Enums.Level.Exportation:
                            {
                                // Exportation records match on KEY_ID; for example, ID 31 builds
                                // "KEY_ID = 31", which can return several rows sharing that key.
                                DataRow[] qty = lastTableResult.SelectDataRows("KEY_ID = " + thisUpdateData.ID);
                                if (qty != null)
                                {
                                    //update les informations
                                    for (int x = 0; x < qty.Length; x++)
                                    {
                                        // récupère la row
                                        SP_DataRow item = qty[x] as SP_DataRow;
                                        if (item != null)
                                        {
                                            Select_Part_Row selectPartRow = item.Row as Select_Part_Row;
                                            //si row valide
                                            if (selectPartRow != null)
                                            {
                                                // NeedExport queues the row's LAN_ID once per
                                                // distinct value. No selection contract is built in
                                                // this case, so these rows reach AddToSelection only
                                                // through the Exportation contracts made after the
                                                // loop.
                                                if (thisUpdateData.NeedExport)
                                                {
                                                    if (bradavanExportIDToDelete.IndexOf(Convert.ToInt32(selectPartRow.LAN_ID)) == -1)
                                                        // on référence l'id pour faire la suppression
                                                        bradavanExportIDToDelete.Add(Convert.ToInt32(selectPartRow.LAN_ID));
                                                }

                                                // NeedExport and Remove both drop the row and count
                                                // it out. Only a record with neither flag rewrites
                                                // JOB_NAM in place.
                                                if (thisUpdateData.NeedExport || thisUpdateData.Remove)
                                                {
                                                    selctInfo.NbPartSelect--;
                                                    saveNeed = true;
                                                    //la retire de la sélection
                                                    lastTableResult.Remove(selectPartRow);
                                                }
                                                else
                                                {
                                                    // parcours les informations et mettre à jour les variables
                                                    for (int z = 0; z < thisUpdateData.BradavanProperty.Count; z++)
                                                    {
                                                        if (thisUpdateData.BradavanProperty[z].PropertyName == "JOB_NAM")
                                                            selectPartRow.JOB_NAM = thisUpdateData.BradavanProperty[z].Value.ToString();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            // End of the Exportation branch. Everything queued in
                            // bradavanExportIDToDelete is handled in the pass after the loop.
                            break;
                    }
                }

                //si il y a des données dans la liste de l'export, il faut retirer les parts persistant lié au nesting
                if (bradavanExportIDToDelete.Count > 0)
                {
                    // The table is walked backwards so that RemoveAt does not skip rows. A row is
                    // purged when its PRE_ID is not DBNull and equals any of the queued ids.
                    for (int y = lastTableResult.Count - 1; y >= 0; y--)
                    {
                        //si le pre process est exportable
                        if (lastTableResult[y].PRE_ID != DBNull.Value && bradavanExportIDToDelete.IndexOf(Convert.ToInt32(lastTableResult[y].PRE_ID)) >= 0)
                        {
                            //met la sortie à jours
                            saveNeed = true;
                            //supprime les informations
                            lastTableResult.RemoveAt(y);
                        }
                    }

                    // met à jour les compteurs
                    selctInfo.NbPartSelect = 0;

                    // One Exportation definition is built per queued id, in the order the ids were
                    // first queued. For example, queued ids 40 and 52 give two contracts, with
                    // export elements 40 and 52.
                    foreach (int id in bradavanExportIDToDelete)
                    {
                        //création d'un object contrat qui n'est pas utilisé, but d'économiser des tests 
                        ContractElement projectContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Null, -1, ProjectGuid.Null, "");
                        // The guide, detail and assembly slots use id -1 at Level.Project,
                        // Level.Operation and Level.Unknown. Only exportContract takes the queued
                        // id.
                        ContractElement guideContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Project, -1, ProjectGuid.Null, "");
                        ContractElement detailContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Operation, -1, ProjectGuid.Null, "");
                        ContractElement assemblyContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Unknown, -1, ProjectGuid.Null, "");
                        // info envoyé
                        ContractElement exportContract = new ContractElement(global::ValvoNia.Base.Enums.Level.Exportation, id, ProjectGuid.Null, "");

                        // Level.Exportation is passed as the definition's level, and the result
                        // joins the collection sent by the second AddToSelection call.
                        ContractElementDef odfContract = new ContractElementDef(projectContract, guideContract, detailContract, assemblyContract, exportContract, global::ValvoNia.Base.Enums.Level.Exportation, global::ValvoNia.Base.Enums.TopLevel.None);
                        bradavanSelectionContractSpeciale.Add(odfContract);
                    }
                }
            }


            //si il y a des valeurs à save
            if (saveNeed == true)
            {
                //sauvegarde la portion de la sélection des part
                lastTableResult.FactorySave(true);
            }

            //met a jour
            isRefreshing = true;
            // This runs after any FactorySave, so the bound controls reread the saved table;
            // ResetBindings(false) signals changed values without a schema change. isRefreshing is
            // true only for the duration of this call, so handlers fired by the rebind can check
            // it.
            this.bindingSource.ResetBindings(false);
            isRefreshing = false;

            // on envoi l'event de sélection
            if (bradavanSelectionContract.Count > 0 || bradavanSelectionContractSpeciale.Count > 0)
            {
                //envoi les sélections
                AddToSelection(bradavanSelectionContract);

                // Both collections are passed whenever either one is non-empty, so one call may
                // receive an empty collection. The ordinary selection contracts always go first.
                AddToSelection(bradavanSelectionContractSpeciale);
            }
            else
            {

                //vérifie que soit selectionne 
                if (ckbSelectAll.Checked)
                {
                    // With ckbSelectAll checked and nothing to re-select, RefreshSelectionGrid
                    // rebuilds the selection instead of copying the totals.
                    RefreshSelectionGrid();
                }
                else
                {
                    // Otherwise the current totals, including Poids and Surface as adjusted by any
                    // _DENSITY and _THICKNESS records, become the validated values before
                    // RefreshSummaryText shows them. None of this runs when contracts were sent.
                    selctInfo.Poids_Valide = selctInfo.Poids;
                    selctInfo.NbPartNonExportable_valide = selctInfo.NbPartNonExportable;
                    selctInfo.NbPartNestingImpossible_valide = selctInfo.NbPartNestingImpossible;
                    selctInfo.NbPartNoCut_valide = selctInfo.NbPartNoCut;
                    selctInfo.Surface_Valide = selctInfo.Surface;

                    //met a jour le control de la sélection
                    RefreshSummaryText();
                }
            }
        }


        #endregion
    }
}
