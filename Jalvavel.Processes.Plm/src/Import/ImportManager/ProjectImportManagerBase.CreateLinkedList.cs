/*
 * Builds the staging drawing and drawing-item tables for one import by walking every imported
 * project, each of its drawings and each drawing's child items. It resolves database ids for each
 * drawing, then either creates new staging rows or compares the import with the existing rows and
 * records whether each one is new, changed, unchanged or left over. While it does this, it fills
 * the compare tree with assembly nodes when comparison is on. After the loops it can queue
 * quantity decreases for shipping. It bulk-saves both staging tables before building ship data.
 * The method depends on fields of the partial class being filled beforehand, such as noImport,
 * importFillingManager, assemblyTable and bridadorAssemblyTable.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Import.Bridador_Assembly;
using NormeLin.Plm.Import.Bridador_KeyDwg;
using NormeLin.Plm.Import.Bridador_KeyDwg_Item;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Ship.Interaction;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        #region Private methods

        /// <summary>
        /// Returns the existing drawing-item table loaded for noImport, not the staging table. The
        /// staging results are left in the bridadorKeyDwgTable and bridadorKeyDwgItemTable fields
        /// and saved to the database before returning, so callers read those fields for what was
        /// staged.
        /// </summary>
        private KeyDwg_Item_Table CreateLinkedList()
        {
            Log.WriteLog(LogEventType.INFORMATION, "Importation Liasse start", "PLM", "");

            Object[] key = new Object[2];
            KeyDwg_Row keyDwgRow = null;
            Bridador_KeyDwg_Row bridadorKeyDwgRow = null;
            ICompareNode nodeAssemblyCompare = null;

            // Three-slot key for lookups in bridadorAssemblyTable: project name, assembly name and
            // bolt flag, in that order; the last two slots are refilled just before each lookup.
            Object[] key1 = new Object[3];
            key1[1] = String.Empty;

            // Loads the existing drawings for this import and keys them so the update branch can
            // find a row from its two ids.
            KeyDwg_Table   tblKeyDwgs                = KeyDwg_Factory.GetForImport(noImport);
            tblKeyDwgs.SetPrimaryKey(C_KeyDwg.C_COM_ID, C_Assembly.C_ASS_ID);
            // Existing items are keyed by their item id; per-drawing subsets are taken from this
            // table later in the update branch.
            KeyDwg_Item_Table tblKeyDwgItems         = KeyDwg_Item_Factory.GetForImport(noImport);
            tblKeyDwgItems.SetPrimaryKey(C_KeyDwgItem.KEYDI_ID);
            // A fresh empty staging item table; every row added below goes into it, and it is
            // bulk-saved at the end.
            bridadorKeyDwgItemTable                                      = Bridador_KeyDwg_Item_Factory.GetTblEmpty();

            if (tblKeyDwgs == null)
                throw new Exception($"Error instance in Import");

            // Staging drawings are keyed by project, drawing, assembly name and bolt flag, which
            // identifies one imported drawing line.
            bridadorKeyDwgTable = Bridador_KeyDwg_Factory.GetTblEmpty();
            bridadorKeyDwgTable.SetPrimaryKey(
                C_Bridador_KeyDwg.COM_NAM, C_Bridador_KeyDwg.DWG_NAM,
                C_Bridador_KeyDwg.ASS_NAM, C_Bridador_KeyDwg.BOO_BOLT);

            Int32 comId;

            Int32 keyDwgId;
            Int32 assyId;

            comId = 0;
            keyDwgId = 0;
            assyId = 0;

            BeginStep("Importation Liasse");

            foreach (Project_Import projectImport in importFillingManager.BradavanProject)
            {
                // The project slot of key1 is only refreshed when comparison is enabled.
                if (CompareEnable)
                    key1[0] = projectImport.COM_NAM;

                Boolean isAdd = projectImport.BOO_ADD == 1;
                
                foreach (KeyDwg_Import keyDwg in projectImport.BradavanKeyDwg)
                {
                    // Ids are reset for each drawing so that a value resolved for the previous
                    // drawing cannot leak in; 0 means unresolved throughout.
                    keyDwgId = 0;
                    assyId = 0;

                    comId = projectImport.COM_ID;

                    // A project without a positive id leaves both ids at 0, which forces the
                    // create branch and keeps the ids off the staged rows.
                    if (comId > 0)
                    {
                        keyDwgId = RecupDWGId(comId, keyDwg.DWG_NAM);

                        // Ordinary drawings resolve their assembly by name. Bolt drawings take the
                        // first assembly described as 'PRODUIT FINI PSR' that already has a
                        // drawing row, and remember that id by assembly name in
                        // boltDrawingAssemblyIds; if none matches, assyId stays 0.
                        if (keyDwg.BOO_BOLT == 0)
                        {
                            assyId = RecupAssemblyId(comId, keyDwg.ASS_NAM);
                        }
                        else
                        {
                            DataRow[] foundRows = assemblyTable.SelectDataRows(C_Assembly.C_ASS_DES + " = 'PRODUIT FINI PSR'");

                            foreach (DataRow row in foundRows)
                            {

                                if (tblKeyDwgs.Select(C_KeyDwg.COM_ID + "=" + keyDwgId + " AND " + C_KeyDwg.ASS_ID + "=" + row[C_Assembly.C_ASS_ID]).Length != 0)
                                {
                                    assyId = row[C_Assembly.C_ASS_ID].ToInt32(0);
                                    boltDrawingAssemblyIds[keyDwg.ASS_NAM] = assyId;
                                    break;
                                }
                            }

                        }
                    }

                    // An existing row is only searched for when all three ids are positive. For
                    // example, comId 12 with keyDwgId 0 gives a null row, so a new staging drawing
                    // is created.
                    if (isAdd == false && comId > 0 && keyDwgId > 0 && assyId > 0)
                    {
                        key[0] = keyDwgId;
                        key[1] = assyId;

                        keyDwgRow = tblKeyDwgs.FindPrimaryKey(key);
                    }
                    else
                        keyDwgRow = null;

                    // create KeyDwg
                    if (keyDwgRow == null)
                    {
                        // Create branch: the staging row is filled from the import, marked with
                        // BOO_ADD 1 and counted in counter1.
                        bridadorKeyDwgRow = new Bridador_KeyDwg_Row(bridadorKeyDwgTable.GetTable());

                        Fill(keyDwg, bridadorKeyDwgTable, bridadorKeyDwgRow);

                        ApplyKeyDwgValues(keyDwg, bridadorKeyDwgRow, keyDwgId, assyId);

                        bridadorKeyDwgRow.BOO_ADD = 1;
                        counter1++;

                        // The assembly node is only added when the drawing's compare node exists
                        // and already has an attached element.
                        ICompareNode nodeKeyDwgCompare = GetCompareNodePLM(projectImport.COM_NAM, keyDwg.DWG_NAM, string.Empty, string.Empty, false);

                        if (nodeKeyDwgCompare != null)
                        {
                            if (nodeKeyDwgCompare.ElementAttached != null)
                            {
                                // The node's tag follows the staging assembly row: no row or
                                // BOO_ADD 2 gives NewQty, 0 gives NewQtyUpdateData, and 1 gives
                                // NewDataQty; any other value leaves Tag unset.
                                nodeAssemblyCompare = GetNewCompareNode(keyDwg.ASS_NAM, assyId, Level.Assembly, keyDwg.ASS_NAM == string.Empty);

                                key1[1] = keyDwg.ASS_NAM;
                                key1[2] = keyDwg.BOO_BOLT;

                                Bridador_Assembly_Row assembly = bridadorAssemblyTable.FindPrimaryKey(key1);

                                nodeAssemblyCompare.CreateStringCell("Quantité", keyDwg.ASS_QTY.ToString(), null);

                                nodeAssemblyCompare.StateNode = StateNode.Add;

                                if (assembly == null)
                                {
                                    nodeAssemblyCompare.Tag = StateTagNode.NewQty;
                                }
                                else
                                {
                                    if (Convert.ToInt32(assembly.BOO_ADD) == 0)
                                    {
                                        nodeAssemblyCompare.Tag = StateTagNode.NewQtyUpdateData;
                                    }
                                    else if (Convert.ToInt32(assembly.BOO_ADD) == 1)
                                    {
                                        nodeAssemblyCompare.Tag = StateTagNode.NewDataQty;
                                    }
                                    else if (Convert.ToInt32(assembly.BOO_ADD) == 2)
                                    {
                                        nodeAssemblyCompare.Tag = StateTagNode.NewQty;
                                    }
                                }

                                // Bolt drawings mark their assembly node as a product.
                                if (keyDwg.BOO_BOLT == 1)
                                    nodeAssemblyCompare.SetIsProduct();

                                AddCompareNodeToNode(nodeKeyDwgCompare, Level.Assembly, nodeAssemblyCompare);
                            }
                        }
                        // In the create branch each child becomes a new staging item with BOO_ADD
                        // 1, and no attempt is made to match it to existing items.
                        foreach (KeyDwg_Item_Import child in projectImport.GetKeyDwgItemImport(keyDwg))
                        {
                            Bridador_KeyDwg_Item_Row  childrenBridadorKeyDwgItemRow = new Bridador_KeyDwg_Item_Row(bridadorKeyDwgItemTable.GetTable());

                            childrenBridadorKeyDwgItemRow.BRIDADOR_ID = noImport;

                            childrenBridadorKeyDwgItemRow.COM_NAM = child.COM_NAM;
                            childrenBridadorKeyDwgItemRow.DWG_NAM = child.DWG_NAM;
                            childrenBridadorKeyDwgItemRow.ASS_NAM = child.ASS_NAM;

                            childrenBridadorKeyDwgItemRow.BOO_BOLT = child.BOO_BOLT;

                            // The external GUID is copied only when it is non-null and non-empty;
                            // otherwise the column keeps its default.
                            if (child.ASS_GUID_EXT != null)
                            {
                                if (child.ASS_GUID_EXT != "")
                                {
                                    childrenBridadorKeyDwgItemRow.KEYDI_GUID_EXT = child.ASS_GUID_EXT;
                                }
                            }

                            // Ids are set only when resolved, so unresolved drawings stage items
                            // without DWG_ID or ASS_ID.
                            if (keyDwgId > 0)
                                childrenBridadorKeyDwgItemRow.DWG_ID = keyDwgId;

                            if (assyId > 0)
                                childrenBridadorKeyDwgItemRow.ASS_ID = assyId;

                            // The matrix goes through the same steps as in the update branch: it
                            // is serialized, converted to bytes and zipped.
                            if (child.MAT != null)
                                childrenBridadorKeyDwgItemRow.KEYDI_MAT = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(Matrix.Serialize(child.MAT)));

                            childrenBridadorKeyDwgItemRow.BOO_ADD = 1;

                            counter1++;

                            bridadorKeyDwgItemTable.NewRow(childrenBridadorKeyDwgItemRow);

                            IgnoreData_Import_ValidRowEvent("Liasse identifiée");
                        }
                    }
                    else
                    {
                        keyDwg.SetInRow(keyDwgRow);

                        ApplyKeyDwgValues(keyDwg, keyDwgRow, keyDwgId, assyId);

                        // The assembly node is created only when comparison is enabled; every
                        // later use of it in this branch is also behind CompareEnable.
                        if (CompareEnable)
                        {
                            nodeAssemblyCompare = GetNewCompareNode(keyDwg.ASS_NAM, assyId, Level.Assembly, keyDwg.ASS_NAM == string.Empty);
                            nodeAssemblyCompare.CreateStringCell("Quantité", keyDwg.ASS_QTY.ToString(), null);
                        }

                        // Only a changed drawing gets a staging row. It is marked BOO_ADD 0 and
                        // keeps the existing revision. An unchanged drawing stages no drawing row,
                        // but its items are still processed below.
                        if (HasChanged(keyDwgRow))
                        {
                            bridadorKeyDwgRow = new Bridador_KeyDwg_Row(bridadorKeyDwgTable.GetTable());

                            Fill(keyDwg, bridadorKeyDwgTable, bridadorKeyDwgRow);

                            ApplyKeyDwgValues(keyDwg, bridadorKeyDwgRow, keyDwgId, assyId);

                            bridadorKeyDwgRow.KEYD_REV = keyDwgRow.KEYD_REV;
                            bridadorKeyDwgRow.BOO_ADD = 0;

                            if (CompareEnable)
                            {    
                                nodeAssemblyCompare.StateNode = StateNode.Update;
                            }
                        }

                        if (CompareEnable)
                        {
                            // Finds the drawing's compare node, including assembly name and bolt
                            // flag, to which the assembly node is attached at the end.
                            ICompareNode childNodePLM = GetCompareNodePLM(keyDwg.COM_NAM, keyDwg.DWG_NAM, keyDwg.ASS_NAM, string.Empty, keyDwg.BOO_BOLT.ToBoolean(false));

                            if (childNodePLM != null)
                            {
                                key1[1] = keyDwg.ASS_NAM;
                                key1[2] = keyDwg.BOO_BOLT;

                                Bridador_Assembly_Row currentBridadorAssemblyRow = bridadorAssemblyTable.FindPrimaryKey(key1);

                                // The tag depends on the staging assembly row. With no row, an
                                // updated node gets UpdateQty. With BOO_ADD 0, an updated node
                                // gets UpdateDataQty, and any other node gets UpdateData and is
                                // promoted to Update. With BOO_ADD 2, an updated node gets
                                // UpdateQty. BOO_ADD 1 leaves the tag as it was.
                                if(currentBridadorAssemblyRow == null)
                                {
                                    if (nodeAssemblyCompare.StateNode == StateNode.Update)
                                        nodeAssemblyCompare.Tag = StateTagNode.UpdateQty;
                                }
                                else if (Convert.ToInt32(currentBridadorAssemblyRow.BOO_ADD) == 0)
                                {
                                    if (nodeAssemblyCompare.StateNode == StateNode.Update)
                                    {
                                        nodeAssemblyCompare.Tag = StateTagNode.UpdateDataQty;
                                    }
                                    else
                                    {
                                        nodeAssemblyCompare.Tag = StateTagNode.UpdateData;
                                        nodeAssemblyCompare.StateNode = StateNode.Update;
                                    }
                                }
                                else if (Convert.ToInt32(currentBridadorAssemblyRow.BOO_ADD) == 2)
                                {
                                    if (nodeAssemblyCompare.StateNode == StateNode.Update)
                                    {
                                        nodeAssemblyCompare.Tag = StateTagNode.UpdateQty;
                                    }
                                }

                                if (nodeAssemblyCompare.StateNode == StateNode.Same)
                                {
                                    if (currentBridadorAssemblyRow != null)
                                    {
                                        if (Convert.ToInt32(currentBridadorAssemblyRow.BOO_ADD) == 0)
                                        {
                                            nodeAssemblyCompare.StateNode = StateNode.Update;
                                        }
                                    }
                                }

                                // An updated assembly also marks the drawing node as updated and
                                // logs the quantity match.
                                if (nodeAssemblyCompare.StateNode == StateNode.Update)
                                {
                                    childNodePLM.StateNode = StateNode.Update;

                                    LogMatchingResultEvent(childNodePLM, nodeAssemblyCompare, "Quantité");
                                }

                                childNodePLM.ElementAttached = nodeAssemblyCompare;
                            }
                        }

                        // Existing items of this drawing and assembly are the candidates for
                        // matching each imported child.
                        List<KeyDwg_Item_Import> bradavanChildrenKeyDwgItemImport = projectImport.GetKeyDwgItemImport(keyDwg);

                        DataTable existDwgItems = __getKeyDwg_Item(tblKeyDwgItems, keyDwgId, assyId);

                        foreach (KeyDwg_Item_Import child in bradavanChildrenKeyDwgItemImport)
                        {
                            // The serialized matrix string is used for matching, and its zipped
                            // bytes are what gets stored; both stay empty or null when the child
                            // has no matrix.
                            String childMatrixString = string.Empty;

                            byte[] bMatrixChild = null;

                            if (child.MAT != null)
                            {
                                childMatrixString = Matrix.Serialize(child.MAT);
                                bMatrixChild = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(childMatrixString));
                            }

                            DataRow currrentChilRow = null;

                            // identify by guidext
                            if (currrentChilRow == null)
                            {
                                // Matching tries three rules in order: external GUID, then
                                // serialized matrix, then a fallback. In each rule the first
                                // matching existing row wins.
                                if (child.ASS_GUID_EXT.IsNullOrDbNull() == false)
                                {
                                    DataRow[] dwgItemRows = existDwgItems.Select(C_KeyDwgItem.KEYDI_GUID_EXT + " IS NOT NULL AND " + C_KeyDwgItem.KEYDI_GUID_EXT + " <> ''");
                                    foreach (DataRow dwgItemRow in dwgItemRows)
                                    {
                                        // GUIDs are compared as strings, among existing items
                                        // whose GUID is neither null nor empty.
                                        if (dwgItemRow[C_KeyDwgItem.KEYDI_GUID_EXT].ToString() == child.ASS_GUID_EXT.ToString())
                                        {
                                            currrentChilRow = dwgItemRow;
                                            break;
                                        }
                                    }
                                }
                            }

                            // identify by matrix
                            if (currrentChilRow == null)
                            {
                                if (child.MAT.IsNullOrDbNull() == false)
                                {
                                    DataRow[] dwgItemRows = existDwgItems.Select(C_KeyDwgItem.KEYDI_MAT + " IS NOT NULL");
                                    foreach (DataRow dwgItemRow in dwgItemRows)
                                    {
                                        // The stored matrix column is compared through its
                                        // ToString value against the child's serialized matrix.
                                        if (dwgItemRow[C_KeyDwgItem.KEYDI_MAT].ToString() == childMatrixString)
                                        {
                                            currrentChilRow = dwgItemRow;
                                            break;
                                        }
                                    }
                                }
                            }

                            // default identify
                            if (currrentChilRow == null)
                            {
                                // Fallback: the first existing item without an external GUID, if
                                // any, is taken as the match.
                                DataRow[] dwgItemRows = existDwgItems.Select(C_KeyDwgItem.KEYDI_GUID_EXT + " IS NULL");

                                if (dwgItemRows.Length > 0)
                                    currrentChilRow = dwgItemRows[0];
                            }

                            // The staging item is built the same way whether or not a match was
                            // found; here the GUID is copied as it stands, even when null.
                            Bridador_KeyDwg_Item_Row childBridadorKeyDwgItem = new Bridador_KeyDwg_Item_Row(bridadorKeyDwgItemTable.GetTable());

                            childBridadorKeyDwgItem.BRIDADOR_ID = noImport;

                            childBridadorKeyDwgItem.COM_NAM = child.COM_NAM;
                            childBridadorKeyDwgItem.DWG_NAM = child.DWG_NAM;
                            childBridadorKeyDwgItem.ASS_NAM = child.ASS_NAM;
                            childBridadorKeyDwgItem.BOO_BOLT = child.BOO_BOLT;

                            if (keyDwgId > 0)
                            {
                                childBridadorKeyDwgItem.DWG_ID = keyDwgId;
                            }

                            if (assyId > 0)
                            {
                                childBridadorKeyDwgItem.ASS_ID = assyId;
                            }

                            if (child.MAT != null)
                            {
                                childBridadorKeyDwgItem.KEYDI_MAT = bMatrixChild;
                            }

                            childBridadorKeyDwgItem.KEYDI_GUID_EXT = child.ASS_GUID_EXT;

                            // With no match, the child is new: BOO_ADD 1, counted in counter1.
                            if (currrentChilRow == null)
                            {
                                childBridadorKeyDwgItem.BOO_ADD = 1;

                                counter1++;
                            }
                            else
                            {
                                // With a match, the existing item id is reused. The loaded row
                                // gets its GUID cleared and the new matrix bytes before
                                // HasChanged: a change gives BOO_ADD 0 and is counted in counter2,
                                // and no change gives BOO_ADD 2.
                                KeyDwg_Item_Row row = currrentChilRow.ToSpRow<KeyDwg_Item_Row>();

                                childBridadorKeyDwgItem.KEYDI_ID = row.KEYDI_ID;
                                row[C_KeyDwgItem.KEYDI_GUID_EXT] = DBNull.Value;
                                row.KEYDI_MAT = bMatrixChild;

                                if (HasChanged(row))
                                {
                                    childBridadorKeyDwgItem.BOO_ADD = 0;
                                    
                                    counter2++;
                                }
                                else
                                {
                                    childBridadorKeyDwgItem.BOO_ADD = 2;
                                }

                                // The matched existing row is marked with decision_0 in its
                                // decision column.
                                currrentChilRow[C_Decision.decision] = C_Decision.decision_0;
                            }

                            bridadorKeyDwgItemTable.NewRow(childBridadorKeyDwgItem);
                            IgnoreData_Import_ValidRowEvent("Liasse identifiée");
                        }

                        // insert to delete the old bolt remains

                        DataRow[] dwgItemRows1 = existDwgItems.Select(C_KeyDwgItem.KEYDI_GUID_EXT + " IS NULL");


                        // This selection runs after all children have been matched. Each existing
                        // item without a GUID gets a staging row with BOO_ADD 3 that carries its
                        // item id. Its names come from the drawing, not from a child.
                        foreach (DataRow dr in dwgItemRows1)
                        {
                            Bridador_KeyDwg_Item_Row childBridadorKeyDwgItem = new Bridador_KeyDwg_Item_Row(bridadorKeyDwgItemTable.GetTable());

                            childBridadorKeyDwgItem.BRIDADOR_ID = noImport;

                            childBridadorKeyDwgItem.COM_NAM = keyDwg.COM_NAM;
                            childBridadorKeyDwgItem.DWG_NAM = keyDwg.DWG_NAM;
                            childBridadorKeyDwgItem.ASS_NAM = keyDwg.ASS_NAM;
                            childBridadorKeyDwgItem.BOO_BOLT = keyDwg.BOO_BOLT;

                            childBridadorKeyDwgItem.KEYDI_ID = dr[C_KeyDwgItem.KEYDI_ID];

                            if (keyDwgId > 0)
                            {
                                childBridadorKeyDwgItem.DWG_ID = keyDwgId;
                            }

                            if (assyId > 0)
                            {
                                childBridadorKeyDwgItem.ASS_ID = assyId;
                            }

                            childBridadorKeyDwgItem.KEYDI_GUID_EXT = dr[C_KeyDwgItem.KEYDI_GUID_EXT];

                            // The stored matrix is carried over only when its string form is
                            // non-empty.
                            if (dr[C_KeyDwgItem.KEYDI_MAT].ToString() != string.Empty)

                                childBridadorKeyDwgItem.KEYDI_MAT = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(dr[C_KeyDwgItem.KEYDI_MAT].ToString()));

                            childBridadorKeyDwgItem.BOO_ADD = 3;

                            bridadorKeyDwgItemTable.NewRow(childBridadorKeyDwgItem);
                        }
                    }

                    // This event is raised once for every drawing, after either branch.
                    IgnoreData_Import_ValidRowEvent("Liasse pas identifiée");
                }
            }

            // With shipping management enabled, a drawing row in Modified state whose quantity
            // field was updated downward is queued as a member-level quantity update. For example,
            // an original quantity of 5 and a current one of 3 queues 3, while 5 to 7 queues
            // nothing.
            if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
            {
                for (int i = 0; i < tblKeyDwgs.Count; i++)
                {
                    if (tblKeyDwgs[i].State == DataRowState.Modified)
                    {
                        if (tblKeyDwgs.IsFieldUpdate(tblKeyDwgs[i].DataRow, C_KeyDwg.C_KEYD_QTY))
                        {
                            if (tblKeyDwgs[i].KEYD_QTY.ToInt32(0) < tblKeyDwgs[i].DataRow[C_KeyDwg.C_KEYD_QTY, DataRowVersion.Original].ToInt32(0)) // change on decrease
                            {
                                UpdateData updatedQty = new UpdateData();
                                // The queued update carries the assembly id as ID, the project id
                                // as parent and the new quantity as its single property.
                                updatedQty.ID = tblKeyDwgs[i][C_Assembly.C_ASS_ID].ToInt32(0);
                                updatedQty.IDParent = tblKeyDwgs[i][C_KeyDwg.C_COM_ID].ToInt32(0);
                                updatedQty.BradavanProperty = new List<PropertyData>();
                                updatedQty.BradavanProperty.Add(new PropertyData(C_KeyDwg.C_KEYD_QTY, tblKeyDwgs[i].KEYD_QTY.ToInt32(0)));
                                updatedQty.Level = Level.Member;

                                // The ship interaction manager is created lazily on the first
                                // decrease and reused for the rest of the scan.
                                if (shipInteractionManager3 == null)
                                    shipInteractionManager3 = new ShipInteractionManager(Level.Member);

                                shipInteractionManager3.UpdatedQtyData.Add(updatedQty);
                            }
                        }
                    }
                }
            }

            // Both staging tables are bulk-saved, drawings first, before CreateShipData runs.
            ConnexionManager.PlmMain.SaveBulk(bridadorKeyDwgTable, C_Bridador_KeyDwg.table, false);
            ConnexionManager.PlmMain.SaveBulk(bridadorKeyDwgItemTable, C_Bridador_KeyDwg_Item.table, false);

            CreateShipData();

            Log.WriteLog(LogEventType.INFORMATION, "Importation Liasse end", "PLM", "");

            // The returned table is the one loaded at the start; the only change this method makes
            // to its rows directly is the decision mark on matched items.
            return tblKeyDwgItems;
        }

        #endregion
    }
}
