/*
 * Imports a project into the PLM database in two transactional phases and runs the strict product
 * and tooling passes. OnFillProject first runs a fixed chain of add-or-update steps inside one
 * transaction on ConnexionManager.PlmMain, committing only if every step succeeds. After a commit
 * it builds and compares the imported data, fills the key tables, queues shipping deletions and
 * prunes the revision list. It then runs the import stored procedure and the ship-interaction
 * updates in a second transaction. The strict-list helpers wrap their managers between
 * StartSelectOnSavingConnexion and StopSelectOnSavingConnexion and record the number of added
 * items in counter1, while progress events are relayed as flat-standard change messages.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base.EventClass;
using NormeLin.Base.Product;
using NormeLin.Base.Profile;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Import.Bridador_Drawing;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Ship.Interaction;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.NotchTool.Macros;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    /// <summary>
    /// Manager d'importation projet
    /// </summary>
    /// <summary xml:lang="en">
    ///  Import project manager
    /// </summary>
    public partial class ProjectImportManagerBase
    {
        #region Protected Member

        #endregion // Protected Member

        #region Product Strict
        /// <summary>
        /// Products the strict.
        /// </summary>
        /// <param name="bradavanBindingList">The BRADAVAN binding list.</param>
        /// <returns></returns>
        private bool OnProductStrictList(SortableBindingList<Product_Strict> bradavanBindingList)
        {
            // Start and stop of the select-on-saving connection are paired through the finally
            // block, so the stop runs even when the manager constructor or OnProductStrict throws;
            // exceptions are not caught here and reach the caller.
            ProductStrictManager pManager = null;
            bool bReturn = false;
            try
            {
                ConnexionManager.Default.StartSelectOnSavingConnexion();

                pManager = new ProductStrictManager(productTable, productKeys, bradavanBindingList);

                // The method's result is exactly what OnProductStrict returns for this manager.
                bReturn = OnProductStrict(pManager);

                if (bReturn)
                {
                    // counter1 is a shared field that is overwritten only on success, so after a
                    // failed pass it keeps whatever value it held before.
                    counter1 = pManager.NbAdd;

                    bReturn = true;
                }
            }
            finally
            {
                ConnexionManager.Default.StopSelectOnSavingConnexion();
            }

            return bReturn;
        }
        #endregion

        #region Tooling strict 
        /// <summary>
            /// Toolings the strict.
            /// </summary>
            /// <param name="bradavanBindingList">The BRADAVAN binding list.</param>
            /// <returns></returns>
        private bool OnToolingStrictList(SortableBindingList<Tooling_Strict> bradavanBindingList)
        {
            // bReturn starts true and nothing assigns it again, so the value of OnToolingStrict is
            // not consulted: the method returns true and sets counter1 whenever no exception
            // escapes.
            ToolingStrictManager sManager = null;
            bool bReturn = true;
            try
            {
                ConnexionManager.Default.StartSelectOnSavingConnexion();

                // The manager receives the tooling table held by importFillingManager, the tooling
                // keys and the set of tool names to ignore, along with the incoming list.
                sManager = new ToolingStrictManager(importFillingManager.ToolingTable, toolingKeys, ignoredToolNames, bradavanBindingList);
                OnToolingStrict(sManager);
                if (bReturn)
                {
                    counter1 = sManager.NbAdd;
                }
            }
            finally
            {
                ConnexionManager.Default.StopSelectOnSavingConnexion();
            }

            return bReturn;
        }
        #endregion

        #region Profile flat standard

        /// <summary>
        /// Called when [profile flat standard required].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ProfileFlatStdPlatRequiredEventArgs"/> instance containing the event data.</param> 
        private void OnProfileFlatStdRequired(object sender, ProfileFlatStdPlatRequiredEventArgs e)
        {
            // The flat standard profile row is fetched or built on the first request, using
            // Param.StandardFlatsPrefix. While profileRow stays non-null, later requests reuse it
            // without touching profileTable again.
            if (profileRow == null)
            {
                profileRow = Profile_Factory.GetOrBuildFlatStdProfileAuto(profileTable, Param.StandardFlatsPrefix);
            }

            // The handler answers through the event arguments, so whoever raised the event reads
            // e.ProfileRowFlatStd once the handlers have returned.
            e.ProfileRowFlatStd = profileRow;
        }
        /// <summary>
        /// Sends the profile flat standard changed message.
        /// </summary>
        /// <param name="progressPercentage">The progress percentage.</param>
        /// <param name="message">The message.</param>

        private void SendProfileFlatStdChangedMessage(int progressPercentage, string message)
        {
            OnProfileFlatStdChanged(progressPercentage, message);
        }



        #endregion

        #region Private Method

        /// <summary>
        /// Handles the import progress change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void Import_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {



            // The text is the same on every call and only the percentage taken from the event
            // changes, so the progress of this operation is reported through the flat-standard
            // change channel.
            string strMessage = string.Format(ConstStr.ADD_PRODUCT_PROCESS, Traduction.TradWord(ConstStr.ProductListTitle));

            SendProfileFlatStdChangedMessage(e.ProgressPercentage, strMessage);
        }
        /// <summary>
        /// Fills the project.
        /// </summary>
        /// <returns></returns>
        private bool OnFillProject()
        {
            // Phase one runs the add-or-update steps in a fixed order. Each step runs only if all
            // earlier steps returned true, so the first false skips the rest and leads to a
            // rollback.
            bool bReturn = true;

            // A missing manager, a missing project list or an empty one returns false before
            // import errors are cleared or any transaction is opened.
            if (importFillingManager == null || importFillingManager.BradavanProject == null || importFillingManager.BradavanProject.Count == 0)
            {
                return false;
            }
            OnClearImportErrors();
            // Everything from here to the commit or rollback shares one transaction, so a failure
            // in any step, including the product import, undoes the project, tool, option, welding
            // and extra-data writes.
            ConnexionManager.PlmMain.DebuteTransaction();
            try
            {
                bReturn = OnAddOrUpdateProject();

                if (bReturn)
                {
                   bReturn = OnAddOrUpdateMachineParameter();
                }

                if (bReturn)
                {
                    bReturn = ImportToolings();
                }

                if (bReturn)
                {
                    bReturn = OnAddOrUpdateTool();
                }

                if (bReturn)
                {
                    bReturn = OnAddOrUpdateOption();
                }

                if (bReturn)
                {
                    bReturn = OnAddOrUpdateWelding();
                }

                if (bReturn)
                {
                    bReturn = OnAddOrUpdateWeldingParameter();
                }

                if (bReturn)
                {
                    bReturn = OnAddOrUpdateExtraData();
                }

                // Products are imported only when Param.GestionProduit is set; when it is not,
                // bReturn passes through unchanged.
                if (Param.GestionProduit && bReturn)
                {
                    bReturn = ImportProducts();
                }


                if (bReturn)
                {
                    
                    // ImportProfiles runs inside the same transaction before the commit, and its
                    // return value does not affect the outcome.
                    ImportProfiles();
                    ConnexionManager.PlmMain.CommitTransaction();
                }
                else
                {
                    // On a false result the transaction is rolled back and an interruption is
                    // logged; bReturn stays false, so the whole second phase is skipped.
                    ConnexionManager.PlmMain.RollBackTransaction();
                    OnLogMessageAdded(Traduction.TradWord(ConstStr.PROJECT_IMPORT_INTERRUPT) + Environment.NewLine);
                }
            }
            catch (Exception e)
            {
                // Any exception in phase one logs the error text and an interruption, rolls back
                // and forces false, so phase two is skipped here as well.
                OnLogMessageAdded(Traduction.TradWord(ConstStr.PROJECT_IMPORT_ERROR) + ConstStr.Colon + e.Message + Environment.NewLine);
                OnLogMessageAdded(Traduction.TradWord(ConstStr.PROJECT_IMPORT_INTERRUPT) + Environment.NewLine);
                ConnexionManager.PlmMain.RollBackTransaction();
                bReturn = false;
            }

            if (bReturn)
            {
                try
                {
                    if (Param.GestionRevision)
                    {
                        // The two update lists are replaced with empty ones only when revision
                        // management is on; the pruning loop further down uses
                        // bradavanProjectUpdate under the same flag.
                        bradavanProjectUpdate = new List<string>();
                        bradavanPartProjectUpdate = new List<string>();
                    }

                    OnBuildCompareTree();
                    OnRefreshImportedData();

                    // If the refresh leaves no project rows, the method returns false here without
                    // logging, and at this point no transaction is open.
                    if (!(importFillingManager.BradavanProject.Count > 0))
                    {
                        return false;

                    }

                    OnUpdateProjectCompareToProject();

                    OnPrepareProjectData();
                    OnPrepareProductData();
                    OnPreparePartData();
                    OnPrepareAssemblyData();

                    // The table is keyed on the drawing id and level columns before it is handed
                    // to both the recursive key-item insert and the fill that links drawing items
                    // to assembly items.
                    KeyAss_Guid_Table keyAssGuidTable = KeyAss_Guid_Factory.GetForImport(noImport);

                    keyAssGuidTable.SetPrimaryKey(ConstStr.BRIDADOR_DWG_ID, ConstStr.O_LEVEL);

                    KeyDwg_Item_Table keyDwgItemTable = CreateLinkedList();
                    KeyAss_Item_Table keyAssItemTable = InsertKeyAssItemForRecursivityProject(keyAssGuidTable);
                    FillBridadorKeyAssGuid(keyDwgItemTable, keyAssItemTable, keyAssGuidTable);

                    
                    // Assembly counts are built only when welds are enabled and the current
                    // company has at least one tooling matching the Roller machining type.
                    if (Param.Welds && Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Roller) > 0)
                    {
                        OnCreateListAssemblyCount();
                    }

                    Log.WriteLog(LogEventType.Information, ConstStr.START_P, "", "");
                    // The part comparison must succeed before the general comparison runs, and the
                    // result of CompareDisplay decides whether the database update below takes
                    // place.
                    bReturn = PartCompareDisplay();
                    Log.WriteLog(LogEventType.Information, ConstStr.END_P, "", "");
                    if (bReturn)
                    {
                        Log.WriteLog(LogEventType.Information, ConstStr.START_C, "", "");
                        bReturn = CompareDisplay();
                        Log.WriteLog(LogEventType.Information, ConstStr.END_C, "", "");
                        if (CompareEnable)
                        {
                            if (Param.GestionAssemblage3D)
                            {
                                if (!needRefresh3D)
                                {
                                    // needRefresh3D only turns on here and never off: once it is
                                    // true, this selection is skipped, and it turns true when the
                                    // selection on bridadorKeyAssTable returns at least one row.
                                    DataRow[] rows = bridadorKeyAssTable.SelectDataRows(ConstStr.EMPTY);
                                    needRefresh3D = (rows.Length != 0);
                                }
                            }
                        }
                    }

                    if (bReturn)
                    {


                        // With shipping management, each of the three tables queues deletions in
                        // its own ShipInteractionManager. A manager is created lazily on its first
                        // row, so a table that yields no rows leaves its manager null and its
                        // Update call is skipped later.
                        if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
                        {
                            DataRow[] dataRows = bridadorDrawingTable.SelectDataRows(ConstStr.EMPTY);
                            for (int i = 0; i < dataRows.Length; i++)
                            {
                                DataRow dataRow = dataRows[i];
                                var pUpdateData = new UpdateData();

                                pUpdateData.Level = Level.DwgPart;


                                // Drawing-level entries are identified by the product instance id
                                // alone.
                                pUpdateData.ID = dataRow[ConstStr.Product_Instance_ID].ToInt32();

                                if (shipInteractionManager2 == null)
                                {
                                    shipInteractionManager2 = new ShipInteractionManager(Level.DwgPart);
                                }

                                shipInteractionManager2.DeletedData.Add(pUpdateData);
                            }

                            dataRows = bridadorKeyDwgTable.SelectDataRows(ConstStr.EMPTY);
                            for (int i = 0; i < dataRows.Length; i++)
                            {
                                DataRow dataRow = dataRows[i];
                                var pUpdateData = new UpdateData();

                                pUpdateData.Level = Level.Member;


                                // Member entries carry the key item id with the product instance
                                // id as parent, linking each member to its drawing.
                                pUpdateData.ID = dataRow[ConstStr.KEY_ITEM_ID].ToInt32();

                                pUpdateData.IDParent = dataRow[ConstStr.Product_Instance_ID].ToInt32();

                                if (shipInteractionManager3 == null)
                                {
                                    shipInteractionManager3 = new ShipInteractionManager(Level.Member);
                                }

                                shipInteractionManager3.DeletedData.Add(pUpdateData);
                            }

                            dataRows = bridadorKeyAssTable.SelectDataRows(ConstStr.EMPTY);
                            for (int i = 0; i < dataRows.Length; i++)
                            {
                                DataRow dataRow = dataRows[i];
                                var pUpdateData = new UpdateData();

                                pUpdateData.Level = Level.Part;


                                // Part entries read the Original row version, so the values can
                                // still be read for rows in the Deleted state, whose Current
                                // version ADO.NET does not allow reading; the parent is the key
                                // item id, which links each part to its member.
                                pUpdateData.ID = dataRow[ConstStr.ID_SEC, DataRowVersion.Original].ToInt32();

                                pUpdateData.IDParent = dataRow[ConstStr.KEY_ITEM_ID, DataRowVersion.Original].ToInt32();

                                if (shipInteractionManager1 == null)
                                {
                                    shipInteractionManager1 = new ShipInteractionManager(Level.Part);
                                }

                                shipInteractionManager1.DeletedData.Add(pUpdateData);
                            }
                        }
                        if (Param.GestionRevision)
                        {
                            // The loop runs backwards so that removing an entry never shifts
                            // entries that are still to be visited. For example, with [A, S, B],
                            // where S equals Param.ProjectNameSubBar, B is checked first, then S
                            // is removed, then A is checked.
                            for (int i = bradavanProjectUpdate.Count - 1; i >= 0; i--)
                            {
                                if (bradavanProjectUpdate[i] == Param.ProjectNameSubBar)
                                {
                                    bradavanProjectUpdate.Remove(bradavanProjectUpdate[i]);
                                    continue;
                                }
                                var keyRow = importFillingManager.BridadorProjectTable.FindPrimaryKey(bradavanProjectUpdate[i]);
                                // Projects whose project row has BOO_ADD equal to 1 are dropped,
                                // and OnSelectRevision runs only if at least one name is left
                                // afterwards.
                                if (keyRow != null && keyRow.BOO_ADD.ToInt32() == 1)
                                {
                                    bradavanProjectUpdate.Remove(bradavanProjectUpdate[i]);
                                }
                            }
                            if (bradavanProjectUpdate.Count > 0)
                            {
                                OnSelectRevision();
                            }
                        }
                        // With Param.bPhase, serial parameters and the project and group drawing
                        // deletions are added before the stored procedure runs.
                        if (Param.bPhase)
                        {
                            OnAddSerialParameter();
                            OnAddProjectDrawingDelete();
                            OnAddGroupDrawingDelete();
                        }

                        // A percentage of -1 is sent together with the comparison message before
                        // the long stored-procedure step starts.
                        SendProfileFlatStdChangedMessage(-1, string.Format(ConstStr.ComparisonProcess, Traduction.TradWord(ConstStr.ProductListTitle)));

                        Log.WriteLog(LogEventType.Information, ConstStr.START_UPDATE, "", "");
                        Log.WriteLog(LogEventType.Information, ConstStr.START_PS, "", "");

                        // The import procedure gets a 600-second timeout and receives the import
                        // number, user, company and the phase, nesting, part-checking, GUID and
                        // revision flags as parameters.
                        DbCommand command = ConnexionManager.PlmMain.GetCommand(ConstStr.PS_PROJECT_IMPORT);
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 600;
                        ConnexionManager.PlmMain.AddParameter(command, ConstStr.PARAM_BAR_TO_RELEASE, DbType.Int32, noImport);
                        ConnexionManager.PlmMain.AddParameter(command, ConstStr.PARAM_USER_ID, DbType.Int32, CurrentUser.ID);
                        ConnexionManager.PlmMain.AddParameter(command, ConstStr.PARAM_COMPANY_ID, DbType.Int32, CurrentCompany.ID);
                        ConnexionManager.PlmMain.AddBooleanParameter(command, ConstStr.PARAM_PHASE, Param.bPhase);
                        ConnexionManager.PlmMain.AddBooleanParameter(command, ConstStr.PARAM_NESTING, ModuleManager.Manager.HaveModule(Features.AnyNesting));
                        ConnexionManager.PlmMain.AddBooleanParameter(command, ConstStr.PARAM_PART_CHECKING, Param.PartChecking);
                        ConnexionManager.PlmMain.AddBooleanParameter(command, ConstStr.PARAM_GUID, Param.GestionGuid);
                        ConnexionManager.PlmMain.AddBooleanParameter(command, ConstStr.PARAM_REVISION, Param.GestionRevision);

                        try
                        {
                            try
                            {
                                // The second transaction covers the stored procedure and the ship
                                // updates, applied in the order drawing, member, part, so that all
                                // of them commit together.
                                ConnexionManager.PlmMain.DebuteTransaction();
                                ConnexionManager.PlmMain.ExecDbCommandNonQuery(command, true);

                                if (shipInteractionManager2 != null)
                                {
                                    shipInteractionManager2.Update();
                                }

                                if (shipInteractionManager3 != null)
                                {
                                    shipInteractionManager3.Update();
                                }

                                if (shipInteractionManager1 != null)
                                {
                                    shipInteractionManager1.Update();
                                }

                                ConnexionManager.PlmMain.CommitTransaction();
                            }
                            catch (DbException dbException)
                            {
                                // A DbException is wrapped in SP_SQLDatabaseException so the outer
                                // handler can log its MessageDetail; that handler also performs
                                // the rollback, since this inner block has none.
                                throw new SP_SQLDatabaseException(dbException);
                            }
                        }
                        finally
                        {
                            // The 100 percent message is sent whether the procedure succeeds or
                            // throws, so the progress display always finishes.
                            SendProfileFlatStdChangedMessage(100, Traduction.TradWord(ConstStr.ProductListTitle));
                        }

                        Log.WriteLog(LogEventType.Information, ConstStr.END_PS, "", "");
                    }
                    else
                    {
                        // A failed comparison only logs an interruption and clears needRefresh3D,
                        // without running the procedure.
                        OnLogMessageAdded(Traduction.TradWord(ConstStr.PROJECT_IMPORT_INTERRUPT) + Environment.NewLine);
                        needRefresh3D = false;
                    }
                }
                catch (SP_SQLDatabaseException sqlex)
                {
                    // Both handlers clear needRefresh3D, roll back and log. They also catch
                    // exceptions thrown by the compare and prepare steps, not only by the
                    // procedure, and the database handler appends MessageDetail only when it is
                    // not empty.
                    needRefresh3D = false;
                    ConnexionManager.PlmMain.RollBackTransaction();
                    OnLogMessageAdded(Traduction.TradWord(ConstStr.PROJECT_IMPORT_ERROR) + ConstStr.Colon + sqlex.Message +
                                      (string.IsNullOrEmpty(sqlex.MessageDetail) ? "" : ConstStr.ReturnCharacter + sqlex.MessageDetail + ConstStr.ReturnCharacter) + Environment.NewLine);
                    Log.WriteLog(sqlex, sqlex.MessageDetail, "", false);
                }
                catch (Exception exception)
                {
                    needRefresh3D = false;
                    ConnexionManager.PlmMain.RollBackTransaction();
                    // The message of the inner exception is appended on its own line only when an
                    // inner exception exists.
                    OnLogMessageAdded(Traduction.TradWord(ConstStr.PROJECT_IMPORT_ERROR) + ConstStr.Colon + exception.Message +
                           ((exception.InnerException != null) ? ConstStr.ReturnCharacter + exception.InnerException.Message + ConstStr.ReturnCharacter : "") + Environment.NewLine);
                    Log.WriteLog(exception, ConstStr.PROJECT_PROCESS_ERROR, "", false);
                }
            }

            return bReturn;
        }
        

        #endregion
    }

}
