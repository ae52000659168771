/*
 * Prepares saves for the key-assembly table and follows them up afterwards. OnBeforeSave walks the
 * pending rows and fills a set of ids from deleted, added and changed rows, which becomes one
 * command run after the last table is saved. Depending on which of the revision table, the nesting
 * module and a NeedUpdateSelection handler are present, it also writes revision-history rows,
 * queues follow-up commands and builds the update list that Database_OnSaveOK passes to the
 * handler once the save succeeds. The insert and update command builders append type-table SQL to
 * the base commands. With the shipping module, ManageShipModification creates the interaction
 * manager during OnBeforeSave, and OnAfterSave updates and releases it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.EventClass;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.KeyAss_Rev;
using NormeLin.Plm.Ship.Interaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace NormeLin.Plm.KeyAss
{
    public class KeyAss_Table : Table<KeyAss_Row>
    {
        public const string Name = "KEYASS";
        // The part id column as another version's PartView pieces read it on part and key-assembly rows.
        public const string _KeyAss_PCE_ID = "PCE_ID";
        /// <summary>
        /// Holds the same column name as _KeyAss_PCE_ID.
        /// </summary>
        public const string _KeyAss_PCE_ID_fromParentQuote = "PCE_ID";

        /// <summary>
        /// When set, OnBeforeSave adds a history row here for each modified row whose stored
        /// revision differs from ComNbRev.
        /// </summary>
        public KeyAss_Rev_Table KeyAssRevTable { get; set; }
        /// <summary>
        /// Raised only after a successful save, through Database_OnSaveOK, with the list built by
        /// the latest OnBeforeSave.
        /// </summary>
        public event NeedSelectionUpdateHandler NeedUpdateSelection;
        /// <summary>
        /// Recreated at the start of each OnBeforeSave and read by Database_OnSaveOK, so the
        /// handler always reports the most recent save.
        /// </summary>
        List<UpdateData> ListUpdateData = null;
        /// <summary>
        /// Set by ManageShipModification during OnBeforeSave and consumed and cleared by
        /// OnAfterSave; stays null when the shipping module is absent.
        /// </summary>
        private ShipInteractionManager InteractionManager;

        public KeyAss_Table(SP_DataTable dt) : base(dt) { }

        public KeyAss_Table()
        { }

        /// <summary>
        /// Sets the table name, an empty id field, plain columns, key columns and standard columns
        /// through the base helpers.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = global::lm.iwe(82570);
            sChampId = "";
            CreateColumn(new[] { global::lm.iwe(82566), global::lm.iwe(82591) });
            CreateKey(new[] { global::lm.iwe(82546), global::lm.iwe(82505) });
            CreateStandardColumn(new[] { global::lm.iwe(82536), global::lm.iwe(82541), global::lm.iwe(82530), global::lm.iwe(82554), });
        }

        protected override void OnBeforeSave()
        {
            // Both per-row collections are cleared so that commands queued by an earlier save are
            // not run again.
            dbRowCommandExecAfterCollection.Clear();
            dbRowCommandExecBeforeCollection.Clear();
            // A HashSet, so an assembly id that several rows share ends up once in the final
            // command.
            HashSet<int> BradavanIdAss = new HashSet<int>();

            ListUpdateData = new List<UpdateData>();
            // Only one of the two branches runs. When the revision table or nesting is present,
            // the selection entries are gathered inside the first branch, and the else-if branch
            // covers the case where only a handler and a database exist.
            if (KeyAssRevTable != null || ModuleManager.Manager.HaveModule(Features.AnyNesting))
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (this[i].State == DataRowState.Modified)
                    {
                        if (NeedUpdateSelection != null && Database != null)
                        {
                            if (IsFieldUpdate(this[i].DataRow, global::lm.iwe(82496)))
                            {
                                UpdateData Update = new UpdateData();
                                Update.Level = Level.Production;
                                Update.ID = this[i].PCE_ID.ToInt32(0);
                                Update.NeedExport = true;
                                ListUpdateData.Add(Update);
                            }
                        }

                        if (KeyAssRevTable != null)
                        {
                            // For example, KEYR_REV 2 and ComNbRev 4 give a history row covering
                            // revisions 2 to 3, and the row's KEYR_REV then becomes 4.
                            if (Convert.ToInt32(this[i].KEYR_REV) != Convert.ToInt32(this[i].ComNbRev))
                            {
                                KeyAss_Rev.KeyAss_Rev_Row Row = new KeyAss_Rev.KeyAss_Rev_Row(KeyAssRevTable.GetTable(), this[i]);
                                Row.KEYR_REV_DEB = this[i].KEYR_REV;
                                Row.KEYR_REV_FIN = (object)(this[i].ComNbRev - 1);
                                KeyAssRevTable.NewRow(Row);
                                this[i].KEYR_REV = (object)this[i].ComNbRev;
                            }
                        }
                        if (ModuleManager.Manager.HaveModule(Features.AnyNesting))
                        {
                            //long verification en ce qui concerne la modification de pertie
                            int Qty = this[i].KEYR_QTY.ToInt32(0);
                            // This is the pre-edit value of the same column whose change triggers
                            // a selection entry above, compared with KEYR_QTY. For example, Qty 3
                            // with Init 5 queues the fabdet command and records the id, Qty 7 only
                            // records the id, and equal values do nothing.
                            int Init = GetColumnValue(this[i].DataRow, global::lm.iwe(82496), System.Data.DataRowVersion.Original).ToInt32(0);

                            if (Qty < Init)
                            {
                                DbRowCommand cmd = new DbRowCommand(Fabdet_Factory.GetCommandUpdateFabdetAssPce(this[i][global::lm.iwe(82521)].ToInt32(0), this[i][global::lm.iwe(82512)].ToInt32(0)), this[i]);
                                // The command is put in the after collection so it runs after this
                                // row's own command.
                                dbRowCommandExecAfterCollection.Add(cmd);
                                BradavanIdAss.Add(this[i][global::lm.iwe(82521)].ToInt32(0));
                            }
                            else if (Qty > Init)
                            {
                                BradavanIdAss.Add(this[i][global::lm.iwe(82521)].ToInt32(0));
                            }
                        }
                    }
                    else if (this[i].State == DataRowState.Added)
                    {
                        // With nesting, each added row feeds the id set; added rows without
                        // nesting are handled in the fallback below.
                        if (ModuleManager.Manager.HaveModule(Features.AnyNesting))
                        {
                            BradavanIdAss.Add(this[i][global::lm.iwe(82521)].ToInt32(0));
                        }
                    }
                }
            }
            //si mdification de la piece
            else if (NeedUpdateSelection is null == false && Database != null)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (this[i].State == DataRowState.Modified)
                    {
                        if (IsFieldUpdate(this[i].DataRow, global::lm.iwe(82496)))
                        {
                            UpdateData Update = new UpdateData();
                            Update.Level = Level.Production;
                            Update.ID = this[i].PCE_ID.ToInt32(0);
                            Update.NeedExport = true;
                            ListUpdateData.Add(Update);
                            // In this branch a changed row also feeds the id set. In the first
                            // branch only the nesting checks do that.
                            BradavanIdAss.Add(this[i][global::lm.iwe(82521)].ToInt32(0));
                        }
                    }
                }
            }

            if (Database != null)
            {
                // Used only when none of the three features is present. Because && binds tighter
                // than ||, every added row counts, but a modified row counts only if that column
                // changed.
                if (KeyAssRevTable == null && ModuleManager.Manager.HaveModule(Features.AnyNesting) == false && NeedUpdateSelection == null)
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        if (this[i].State == DataRowState.Added || this[i].State == DataRowState.Modified && IsFieldUpdate(this[i].DataRow, global::lm.iwe(82496)))
                        {
                            BradavanIdAss.Add(this[i][global::lm.iwe(82521)].ToInt32(0));
                        }
                    }
                }

                DataRow[] Rows = SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted);
                for (int i = 0; i < Rows.Length; i++)
                {
                    // A deleted row's values can only be read through the Original version;
                    // reading the Current version throws.
                    int Id = Rows[i][global::lm.iwe(82521), System.Data.DataRowVersion.Original].ToInt32(0);
                    BradavanIdAss.Add(Id);
                }
            }
            // TotID removes duplicates with IndexOf so that each assembly gets one Assembly-level
            // entry. For example, deleted ids 10 and 10 plus added ids 10 and 12 give entries for
            // 10 and 12.
            if (NeedUpdateSelection != null && Database != null)
            {
                List<int> TotID = new List<int>();
                DataRow[] Rows = SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted);
                for (int i = 0; i < Rows.Length; i++)
                {
                    int Id = Rows[i][global::lm.iwe(82521), System.Data.DataRowVersion.Original].ToInt32(0);
                    if (TotID.IndexOf(Id) == -1)
                        TotID.Add(Id);
                    BradavanIdAss.Add(Id);
                }

                Rows = SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Added);
                for (int i = 0; i < Rows.Length; i++)
                {
                    DataRow row = Rows[i];

                    if (TotID.IndexOf(row[global::lm.iwe(82521)].ToInt32(0)) == -1)
                    {
                        TotID.Add(row[global::lm.iwe(82521)].ToInt32(0));
                    }
                }

                for (int i = 0; i < TotID.Count; i++)
                {
                    UpdateData Update = new UpdateData();
                    Update.Level = Level.Assembly;
                    Update.NeedExport = true;
                    Update.ID = TotID[i];
                    ListUpdateData.Add(Update);
                }
            }

            if (ListUpdateData != null && ListUpdateData.Count > 0)
            {
                // The handler is attached only when there is something to report. It detaches
                // itself after running, and an attachment left by a failed save is removed first, so
                // it fires once per save.
                Database.OnSaveOK -= Database_OnSaveOK;
                Database.OnSaveOK += Database_OnSaveOK;
            }

            if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
            {
                ManageShipModification();
            }
            if (Database != null && BradavanIdAss.Count > 0)
            {
                // The command goes into the database's after-last-table list, so it runs once all
                // tables are saved. It is skipped when no id was collected.
                Database.dbcExecAfterLastTable.Add(Assembly_Factory.GetCommandToUpdateMefChkProd(BradavanIdAss, true));
            }

        }

        /// <summary>
        /// The manager is released and set to null so a later save without the shipping module
        /// cannot reuse it. The base step runs last.
        /// </summary>
        protected override void OnAfterSave()
        {
            if(InteractionManager is null == false)
            {
                InteractionManager.Update();
                InteractionManager.Dispose();
                InteractionManager = null;
            }
            base.OnAfterSave();
        }

        protected override void GoFactorySave()
        {

            KeyAss_Factory.Save(this);
        }

        /// <summary>
        /// Rows that are not KeyAss_Row keep the base command unchanged. For key-assembly rows, the
        /// type insert is added only when KPCE_TYP is positive, and the fixed statement is always
        /// appended.
        /// </summary>
        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            DbCommand Command = base.BuildInsertCommand(row);

            KeyAss_Row r = row.Row as KeyAss_Row;
            if (r != null)
            {
                string Text = Command.CommandText;

                if (r.KPCE_TYP.ToInt32(0) > 0)
                {
                    Text += KeyAss_Typ.KeyAss_Typ_Factory.sQueryInsertNew(r);
                }

                Text += global::lm.iwe(89577) + System.Environment.NewLine;

                Command.CommandText = Text;
            }
            return Command;
        }

        protected override DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            DbCommand Command = base.BuildUpdateCommand(row);


            KeyAss_Row r = row.Row as KeyAss_Row;
            if (r != null)
            {
                // The extra statement is appended only when that column changed in this row.
                if (IsFieldUpdate(row, global::lm.iwe(90259)))
                {
                    string Text = Command.CommandText;

                    Text += global::lm.iwe(90199) + System.Environment.NewLine;

                    Command.CommandText = Text;
                }
            }

            string QueryKeyTyp = "";
            if (r != null)
            {
                // If the first column changed and the type is now 0, the type record is deleted.
                // If that column or the second one changed and the type is nonzero, it is updated
                // instead.
                if (IsFieldUpdate(row, global::lm.iwe(91640)) && r.KPCE_TYP.ToInt32(0) == 0)
                {
                    QueryKeyTyp += KeyAss_Typ.KeyAss_Typ_Factory.sQueryDelete(r);
                }
                else if (IsFieldUpdate(row, global::lm.iwe(91640)) || IsFieldUpdate(row, global::lm.iwe(91633)))
                {
                    if (r.KPCE_TYP.ToInt32(0) != 0)
                    {
                        QueryKeyTyp += KeyAss_Typ.KeyAss_Typ_Factory.sQueryUpdate(r);
                    }
                }
            }

            // When the base builder produced no command, a new one is made on the main connection
            // from the type SQL alone, so a type-only change still reaches the database.
            if (Command.IsNullOrDbNull() == false)
            {
                Command.CommandText += QueryKeyTyp;
            }
            else if (QueryKeyTyp != string.Empty)
            {
                Command = ConnexionManager.PlmMain.GetCommand(QueryKeyTyp);
            }

            return Command;
        }

        /// <summary>
        /// Builds a filter expression by appending the id to a fixed prefix. Returns the first
        /// match, or null when no row matches.
        /// </summary>
        public KeyAss_Row FindPceID(int PCE_ID)
        {
            var dr = SelectDataRows(global::lm.iwe(91474) + PCE_ID.ToString());
            if (dr.Length > 0)
            {
                return dr[0].ToSpRow() as KeyAss_Row;
            }
            return null;
        }

        /// <summary>
        /// Scans the rows one by one and compares trimmed text. Returns null when the column is
        /// absent or no row matches.
        /// </summary>
        public KeyAss_Row FindPceNamForPartView(string PCE_NAM)
        {
            if (GetTable().Columns.Contains(global::lm.iwe(91377)))
            {
                foreach (KeyAss_Row item in this)
                {
                    if (item[global::lm.iwe(91377)].ToString().Trim() == PCE_NAM.Trim())
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Passes the list to the handler, then detaches itself so that a later save only calls it
        /// again if OnBeforeSave attaches it anew.
        /// </summary>
        private void Database_OnSaveOK(object sender, EventArgs e)
        {
            if (ListUpdateData != null && ListUpdateData.Count > 0)
            {
                //on met à jour les données de la selection window
                OnNeedUpdateSelection(ListUpdateData);
            }
            Database.OnSaveOK -= Database_OnSaveOK;
        }


        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void OnNeedUpdateSelection(List<UpdateData> BradavanUpdataData)
        {
            if (NeedUpdateSelection is null == false)
            {
                NeedUpdateSelection.Invoke(this, new NeedSelectionUpdateEventArgs(BradavanUpdataData));
            }
        }

        /// <summary>
        /// Deletions and quantity changes are queued and pushed by the Update call in the middle.
        /// Added rows are queued after that call, so only the Update in OnAfterSave can pass them
        /// on.
        /// </summary>
        private void ManageShipModification()
        {
            InteractionManager = new ShipInteractionManager(Level.Production);
            //supprimé
            DataRow[] RowsToDelete = SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted);
            for (int i = 0; i < RowsToDelete.Length; i++)
            {
                DataRow R = RowsToDelete[i];

                UpdateData updateDataTmp;
                updateDataTmp = new UpdateData();
                updateDataTmp.Level = Level.Production;
                // Both values come from the Original version because the row is deleted.
                updateDataTmp.IDParent = R[global::lm.iwe(91268), System.Data.DataRowVersion.Original].ToInt32(0);
                updateDataTmp.ID = R[global::lm.iwe(91252), System.Data.DataRowVersion.Original].ToInt32(0);
                InteractionManager.DeletedData.Add(updateDataTmp);
            }

            //Modification de la quantité
            for (int i = 0; i < Items.Count; i++)
            {
                if (this[i].State == DataRowState.Modified)
                {
                    if (IsFieldUpdate(this[i].DataRow, global::lm.iwe(91211)))
                    {
                        UpdateData updateDataTmp = new UpdateData();
                        updateDataTmp.Level = Level.Production;
                        updateDataTmp.IDParent = this[i][global::lm.iwe(91268)].ToInt32(0);
                        // The ID and the new quantity are set only when the quantity dropped, for
                        // example 5 to 3 gives a property holding 3. An increase leaves only
                        // IDParent filled.
                        if (this[i].KEYR_QTY.ToInt32(0) < GetColumnValue(this[i].DataRow, global::lm.iwe(91211), System.Data.DataRowVersion.Original).ToInt32(0))
                        {
                            updateDataTmp.BradavanProperty = new List<PropertyData>();
                            updateDataTmp.BradavanProperty.Add(new PropertyData(global::lm.iwe(91211), this[i].KEYR_QTY.ToInt32(0)));
                            updateDataTmp.ID = this[i][global::lm.iwe(91252)].ToInt32(0);
                        }
                        InteractionManager.UpdatedQtyData.Add(updateDataTmp);
                    }
                }
            }

            InteractionManager.Update();

            //ajouté
            DataRow[] RowsToAdd = SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Added);
            for (int i = 0; i < RowsToAdd.Length; i++)
            {
                DataRow R = RowsToAdd[i];

                UpdateData updateDataTmp;
                updateDataTmp = new UpdateData();
                updateDataTmp.Level = Level.Production;
                // For an added row, ID takes the column that serves as IDParent for deleted and
                // modified rows.
                updateDataTmp.ID = R[global::lm.iwe(91268)].ToInt32(0);
                InteractionManager.AddedData.Add(updateDataTmp);
            }
        }
    }
}
