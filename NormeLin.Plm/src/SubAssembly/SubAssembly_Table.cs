/*
 * Maps the LS_PREASS sub-assembly lines to rows keyed by PREASS_ID, PCE_ID and SPCE_ID, and adds
 * extra work around saving them. Insert and update commands get KeyAss_Typ_Factory SQL appended,
 * chosen by the value of SPCE_TYP. Deletes go through the SP_P_SP_DEL_SPCE_PCE stored procedure.
 * Before the base save, OnBeforeSave archives changed revisions into the attached
 * SubAssembly_Rev_Table, collects UpdateData entries for listeners and queues Fabdet commands when
 * quantities drop. It then subscribes to Database.OnSaveOK, so NeedUpdateSelection is raised with
 * the collected list only when that event fires.
 */
using System;
using System.Data.Common;


namespace NormeLin.Plm.SubAssembly
{
    public class SubAssembly_Table : Table<SubAssembly_Row>
    {
        // The sub-assembly's part id column as another version's PartView_Table piece reads it.
        public const string SubAssembly_KEY_ASS_PCE_ID = "PCE_ID";
        /// <summary>
        /// Optional revision table; when it is set, OnBeforeSave writes archived revisions into it
        /// and reports every line, not only modified ones.
        /// </summary>
        NormeLin.Plm.SubAssembly_Rev.SubAssembly_Rev_Table subAssemblyRevTable;
        /// <summary>
        /// Rebuilt at each OnBeforeSave and read again in Database_OnSaveOK, so it carries the
        /// entries of the latest save only.
        /// </summary>
        System.Collections.Generic.List<NormeLin.Base.EventClass.UpdateData> updateDataList;
        bool deleteItem;

        public NormeLin.Plm.SubAssembly_Rev.SubAssembly_Rev_Table SubAssemblyRevTable { get => subAssemblyRevTable; set => subAssemblyRevTable = value; }
        public bool DeleteItem { get => deleteItem; set => deleteItem = value; }

        public SubAssembly_Table(SP_DataTable dt) : base(dt) { sChampId = ""; }
        public SubAssembly_Table() { sChampId = ""; }

		/// <summary>
		/// Fonction générique 
		/// </summary>
		protected override System.Data.Common.DbCommand BuildInsertCommand(SP_DataRow row)
        {
			// The type-specific SQL is appended to the base command text, so the base insert and
			// the extra query run as one command.
			DbCommand p_command = base.BuildInsertCommand(row);

		    SubAssembly_Row assRow = row.Row as SubAssembly_Row;

		    if (assRow != null)
			{
				string str = p_command.CommandText;
				// Extra SQL is added only when SPCE_TYP converts to a positive number; 0 is the
				// fallback passed to ToInt32, so such a value adds nothing.
				if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(assRow.SPCE_TYP, 0) > 0)
				{
					str += NormeLin.Plm.KeyAss_Typ.KeyAss_Typ_Factory.sQueryInsertNew(AssId, assRow);
				}

				str += "" + System.Environment.NewLine;

				p_command.CommandText = str;
			}// endif

			return p_command;
		}

		/// <summary>
		/// Fonction générique 
		/// </summary>
		protected override System.Data.Common.DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            DbCommand p_command = base.BuildUpdateCommand(row);
            SubAssembly_Row assRow = row.Row as SubAssembly_Row;
            if (assRow != null)
            {
                if (IsFieldUpdate(row, "SPCE_TYP") && p_command != null)
                {
                    string str = p_command.CommandText;
                    str += "" + System.Environment.NewLine;

                    p_command.CommandText = str;
                }
            }

            // Collects the extra SQL for the update; for example, SPCE_TYP going from 2 to 0
            // appends sQueryDelete, while going from 0 to 3, or SPCE_ID changing while SPCE_TYP is
            // 3, appends sQueryUpdate.
            string cmd = "";

            if (assRow != null)
            {
                if (IsFieldUpdate(row, "SPCE_TYP"))
                {
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(assRow.SPCE_TYP, 0) == 0)
                    {
                        cmd += NormeLin.Plm.KeyAss_Typ.KeyAss_Typ_Factory.sQueryDelete(AssId, assRow);
                    }
                }
            }
            if (assRow != null)
            {
                if (IsFieldUpdate(row, "SPCE_TYP") || IsFieldUpdate(row, "SPCE_ID"))
                {
                    // This test is the opposite of the one above, so at most one of sQueryDelete
                    // and sQueryUpdate is appended for a row.
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(assRow.SPCE_TYP, 0) != 0)
                    {
                        cmd += NormeLin.Plm.KeyAss_Typ.KeyAss_Typ_Factory.sQueryUpdate(AssId, assRow);
                    }
                }
            }
            // When the base built no command but extra SQL exists, that SQL becomes a command of
            // its own; when neither exists, whatever the base returned is passed on.
            if (!ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(p_command))
            {
                p_command.CommandText += cmd;
            }
            else if (cmd != String.Empty)
            {
                p_command = ConnexionManager.PlmMain.GetCommand(cmd);
            }
            return p_command;
        }

        /// <summary>
        /// Fonction générique 
        /// </summary>
        protected override System.Data.Common.DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            base.BuildDeleteCommand(row);
            // The stored procedure command is the one returned, and it carries all the delete
            // parameters.
            DbCommand command = ConnexionManager.PlmMain.GetCommand("SP_P_SP_DEL_SPCE_PCE");
            command.CommandType = System.Data.CommandType.StoredProcedure;
            // Values come from the Original row version because a deleted DataRow has no current
            // values to read.
            connectionObject.AddInputParameter(command, "@SPID", "SPCE_ID", GetColumnValue(row, "SPCE_ID", System.Data.DataRowVersion.Original), System.Data.DataRowVersion.Original);
            connectionObject.AddInputParameter(command, "@PCE_IdDel", "PCE_ID", GetColumnValue(row, "PCE_ID", System.Data.DataRowVersion.Original), System.Data.DataRowVersion.Original);
            connectionObject.AddInputParameter(command, "@PRE_IdDel", "PREASS_ID", GetColumnValue(row, "PREASS_ID", System.Data.DataRowVersion.Original), System.Data.DataRowVersion.Original);
            // @UpdSpCut is always sent as 0, and @RevisionEnable follows the global
            // GestionRevision setting.
            ConnexionManager.PlmMain.AddParameter(command, "@UpdSpCut", System.Data.DbType.Int32, 0);
            ConnexionManager.PlmMain.AddBooleanParameter(command, "@RevisionEnable", ValvoNia.Base.Param.GestionRevision);
            ConnexionManager.PlmMain.AddParameter(command, "@UserID", System.Data.DbType.Int32, ValvoNia.Base.CurrentUser.ID);
            ConnexionManager.PlmMain.AddBooleanParameter(command, "@IsTest", deleteItem);
            return command;
        }

        protected override void SetDescription()
        {
            // Rows map to LS_PREASS, with SPID as the id field and the three-column key declared
            // below.
            nomTable = "LS_PREASS";
            sChampId = "SPID";
            CreateStandardColumn("PREASS_QTE", "PCE_TYPE_LINE", "PCE_POSITION_LINE", "PREASS_CMT");
            CreateKey("PREASS_ID", "PCE_ID", "SPCE_ID");
            CreateColumn("SPCE_TYP", "PREASS_REV", "COM_NB_REV");
        }

        protected override void GoFactorySave()
        {
            SubAssembly_Factory.Save(this);
        }


        /// <summary>
        /// -1 until a caller sets it; the value is passed to every KeyAss_Typ_Factory query builder
        /// used here.
        /// </summary>
        private int assId = -1;

        public int AssId
        {
            get
            {
                return assId;
            }
            set
            {
                assId = value;
            }
        }

        /// <summary>
        /// The event stores its handlers in this field, so the null checks below tell whether
        /// anyone is listening.
        /// </summary>
        private NormeLin.Base.EventClass.NeedSelectionUpdateHandler needUpdateSelection;

        public event NormeLin.Base.EventClass.NeedSelectionUpdateHandler NeedUpdateSelection
        {
            add
            {
                needUpdateSelection += value;
            }

            remove
            {
                needUpdateSelection -= value;
            }
        }
        /// <summary>
        /// Methode qui permet de gerer les revisions d'un sous ensemble
        /// les revisions ne sont pas soumise a un principe chainable donc la 
        /// gestion est differentes entre les deux tables LS_PREASS_REV et LS_PREASS
        /// </summary>
        protected override void OnBeforeSave()
        {
            // A new list on each save, so entries from an earlier save are never raised again.
            updateDataList = new System.Collections.Generic.List<NormeLin.Base.EventClass.UpdateData>();
            if (subAssemblyRevTable != null)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // UpdateData entries are built only when a listener exists, but the revision
                    // archiving below runs either way.
                    if (needUpdateSelection != null)
                    {
                        NormeLin.Base.EventClass.UpdateData upd = new NormeLin.Base.EventClass.UpdateData();
                        upd.IDParent = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this[i]["PREASS_ID"],0);
                        upd.Level = ValvoNia.Base.Enums.Level.KeyAss;
                        upd.NeedExport = true;
                        upd.ID = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this[i]["SPID"],0);
                        updateDataList.Add(upd);
                    }
                    // A modified row whose PREASS_REV differs from ComNbRev closes its old
                    // revision; for example, PREASS_REV 2 and ComNbRev 5 give an archived row with
                    // DEB 2 and FIN 4, then PREASS_REV becomes 5. A DBNull in either value makes
                    // Convert.ToInt32 throw.
                    if (this[i].State == System.Data.DataRowState.Modified && System.Convert.ToInt32(this[i].PREASS_REV) != System.Convert.ToInt32(this[i].ComNbRev))
                    {
                        SubAssembly_Rev.SubAssembly_Rev_Row subAssemblyRevRow = new NormeLin.Plm.SubAssembly_Rev.SubAssembly_Rev_Row(subAssemblyRevTable.GetTable(), this[i]); //chargement infos subAssembly
                        subAssemblyRevRow.PREASS_REV_DEB = this[i].PREASS_REV;
                        subAssemblyRevRow.PREASS_REV_FIN = this[i].ComNbRev-1;
                        subAssemblyRevTable.NewRow(subAssemblyRevRow); //création new rev

                        // This runs before base.OnBeforeSave, so the save writes the new revision
                        // number.
                        this[i].PREASS_REV = this[i].ComNbRev;//modif ligne TABLE
                    }
                }
            }
            else
            {
                if (needUpdateSelection != null)
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        // Without a revision table, only modified rows are reported.
                        if (this[i].State == System.Data.DataRowState.Modified)
                        {
                            NormeLin.Base.EventClass.UpdateData upd = new NormeLin.Base.EventClass.UpdateData();
                            upd.IDParent = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this[i]["PREASS_ID"],0);
                            upd.Level = ValvoNia.Base.Enums.Level.KeyAss;
                            upd.NeedExport = true;
                            upd.ID = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this[i]["SPID"],0);
                            updateDataList.Add(upd);
                        }
                    }
                }
            }

            if (needUpdateSelection != null)
            {
                if (base.Database != null)
                {
                    // Deleted rows do not appear in Items, so they are fetched by row state and
                    // read through their Original values.
                    System.Data.DataRow[] deletedRow = base.SelectDataRows(string.Empty, string.Empty, System.Data.DataViewRowState.Deleted);

                    for (int i = 0; i < deletedRow.Length; i++)
                    {
                        System.Data.DataRow row = deletedRow[i];

                        NormeLin.Base.EventClass.UpdateData upd = new NormeLin.Base.EventClass.UpdateData();
                        upd.IDParent = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["PREASS_ID", System.Data.DataRowVersion.Original],0);
                        upd.Level = ValvoNia.Base.Enums.Level.KeyAss;
                        upd.ID = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["SPID", System.Data.DataRowVersion.Original],0);
                        // Remove is set instead of NeedExport, so listeners can tell deleted lines
                        // from changed ones.
                        upd.Remove = true;

                        updateDataList.Add(upd);
                    }
                }
            }

            if (updateDataList != null)
            {
                if (updateDataList.Count > 0)
                {
                    // The handler is removed before it is added, so repeated saves never subscribe
                    // it twice.
                    base.Database.OnSaveOK -= new SP_Database.SaveOK(this.Database_OnSaveOK);
                    base.Database.OnSaveOK += new SP_Database.SaveOK(this.Database_OnSaveOK);
                }
            }

            // Only when the AnyNesting module is present, a lowered quantity (for example, 10
            // originally and 6 now) queues a Fabdet update for that PREASS_ID and SPID in
            // dbRowCommandExecAfterCollection.
            for (int i = 0; i < base.Items.Count; i++)
            {
                if (this[i].State == System.Data.DataRowState.Modified)
                {
                    if(ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.AnyNesting))
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this[i].PREASS_QTE,0) <
                        ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(base.GetColumnValue(this[i].DataRow, "PREASS_QTE", System.Data.DataRowVersion.Original), 0))
                    {
                        DbRowCommand dbcmd = new DbRowCommand(NormeLin.Plm.Fabdet.Fabdet_Factory.GetCommandUpdateFabdetPrePce(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this[i]["PREASS_ID"],0),ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this[i]["SPID"],0)), this[i]);
                        dbRowCommandExecAfterCollection.Add(dbcmd);
                    }
                }
            }

            // Called last so the base save sees the revision changes and queued commands made
            // above.
            base.OnBeforeSave();
        }

        private void Database_OnSaveOK(object sender, System.EventArgs e)
        {
            if (updateDataList != null)
            {
                if (updateDataList.Count > 0)
                {
                    // Listeners get the list only when OnSaveOK fires, after the rows have been
                    // sent to the database.
                    RaiseNeedUpdateSelectionEvent(updateDataList);
                }
            }
            // Unsubscribes at once, so each save raises the event at most one time.
            base.Database.OnSaveOK -= new SP_Database.SaveOK(this.Database_OnSaveOK);
        }

        private void RaiseNeedUpdateSelectionEvent(System.Collections.Generic.List<NormeLin.Base.EventClass.UpdateData> list)
        {
            if (needUpdateSelection != null)
            {
                needUpdateSelection(this, new NormeLin.Base.EventClass.NeedSelectionUpdateEventArgs(list));
            }
        }

        public SubAssembly_Row FindPreID(int PRE_ID)
        {
            // The filter is built from an integer, so no quoting is needed; when several rows
            // match, the first one is returned, and null when none match.
            System.Data.DataRow[] row = SelectDataRows("PREASS_ID = " + PRE_ID.ToString());

            if (row.Length > 0)
                return row[0].ToSpRow() as SubAssembly_Row;
            else
                return null;
        }
        public SubAssembly_Row FindPceID(int PCE_ID)
        {
            System.Data.DataRow[] row = SelectDataRows("PCE_ID = " + PCE_ID.ToString());

            if (row.Length > 0)
                return row[0].ToSpRow() as SubAssembly_Row;
            else
                return null;
        }
        public SubAssembly_Row Find(int PRE_ID, int PCE_ID)
        {
            // Matches one line by its assembly and part ids together; when several rows match, the
            // first one is returned, and null when none match.
            System.Data.DataRow[] row = SelectDataRows(String.Format("PREASS_ID = {0} and PCE_ID = {1}", PRE_ID, PCE_ID));

            if (row.Length > 0)
                return row[0].ToSpRow() as SubAssembly_Row;
            else
                return null;
        }
    } // endclass
} // end namespace
