using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.MetaData;



namespace NormeLin
{
    public partial class Table<T> : SortableBindingList<T>, IMetaDataTable,
        SOLVEVAN_Table, GridTable where T : Row
    {
        #region Base de donnees

        #region Save/SaveBase


        public void FactorySave(IDataBaseInvoker invoker, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                // The invoker is kept only for the duration of the save so that the row-updated
                // handlers can use it; the finally block always clears it, even when the save
                // throws.
                _DataBase = invoker;

                
                // Before-commands run after BeginSave and before the changes are collected and
                // sent; after-commands run once the changes are sent and before EndSave.
                BeginSave();

                // Premier
                foreach (var cmd in dbRowCommandExecBeforeCollection)
                {
                    cmd.ExecuteNonQuery(cnxObject);
                }


                //Si saveId : on envoit null
                _viewDataTable = GetChanges(_IgnoreDeleteRows ? Database?.DataSetMode == true : false); // Get les changements

                // When there are no changes the before and after commands still run, and EndSave
                // still clears PendingChanges.
                if (_viewDataTable != null)
                {
                    // Without a connection object the default save path is used; with one the
                    // changes go through that connection's adapter.
                    if (cnxObject == null)
                    {
                        GoFactorySave();
                    }
                    else
                    {
                        checkIfCnxObjectNeedChange(cnxObject);

                        cnxObject.SaveTable(DbDataAdapter, this);

                        Log.WriteLog(LogEventType.Debug, "Xml Db connection", "", "");
                    }
                }
                else Log.WriteLog(LogEventType.Debug, "kz=null", "", "");

                // dernier
                foreach (var cmd in dbRowCommandExecAfterCollection)
                {
                    cmd.ExecuteNonQuery(cnxObject);
                }

                EndSave();
            }
            finally
            {
                _DataBase = null;
            }
        }


        public void FactorySave(DataRelation selfRelation)
        {
            FactorySave(selfRelation, null, null);
        }

        public void FactorySave(DataRelation selfRelation, IDataBaseInvoker invoker, ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                _DataBase = invoker;

                // comme ça sauve en cascade

                // Premier
                BeginSave();

                _viewDataTable = GetChanges(selfRelation, _IgnoreDeleteRows ? Database?.DataSetMode == true : false);
                // The relation is stored before the save so that the save path can use it to write
                // parent and child rows in order.
                viewDataRelationWithController = selfRelation;
                if (_viewDataTable != null)
                {
                    if (cnxObject == null)
                    {
                        GoFactorySave();
                    }
                    else
                    {
                        checkIfCnxObjectNeedChange(cnxObject);

                        cnxObject.SaveTable(DbDataAdapter, this);
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Debug, "kz = null", "", "");
                }

                // Unlike the overload without a relation, this one calls nd after saving and runs
                // no before or after commands.
                ResetPendingChanges();
                
                EndSave();
                
            }
            finally
            {
                _DataBase = null;
            }


        }

       
        // Save avec relection de la table au cas ou , par exemple lors d'un append auto incrément ou clé multiple, cette option doit être utilisée ce qui induit un recalcul d'index
        // BUT : comme cette fonction est aussi appelée dans la classe du plm dataaccess mais pas dans les classes filles, on peut mettre en place une surcharge.
        public void FactorySave(bool bAcceptChanges)
        {
            FactorySave();
            // Changes are accepted only after the save has returned; if it throws, the rows keep
            // their pending state.
            if (bAcceptChanges) AcceptChanges();
        }

      
        #endregion
        #endregion

        #region SaveElements + utilitaire pour les sauvegardes generiques

        //Execute apres l'update
        public virtual void TableRowUpdated(object sender, RowUpdatedEventArgs e)
        {
            if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
            {
                

				// Fix it retrieve id auto incrément
				if (sChampId.Trim() != "")
                {
                    int iChampId = -1;

                    // The generated id is read differently per provider: for Firebird it comes
                    // from the first command parameter, otherwise from the row itself after the
                    // insert.
                    if (ConnectionObject.ConnectionType == typeof(System.Data.SqlClient.SqlConnection))
                    {
                        iChampId = e.Row[sChampId].ToInt32();
                    }
                    else
                    {
                        if (ConnectionObject.ConnectionType == typeof(FirebirdSql.Data.FirebirdClient.FbConnection))
                        {
                            iChampId = ((FirebirdSql.Data.FirebirdClient.FbParameter)e.Command.Parameters[0]).Value.ToInt32();
                        }
                        else
                        {
                            iChampId = e.Row[sChampId].ToInt32();
                        }
                    }


                    // mettre ici la modif de la rowid lors de la sauvegarde
                    bool bReadOnly = e.Row.Table.Columns[sChampId].ReadOnly;

                    SP_DataRow d = e.Row as SP_DataRow;
                    if (d != null)
                    {
                        // The id column may be read-only; it is unlocked just long enough to write
                        // the id back, then restored to its earlier ReadOnly state.
                        d.Row.DataRow.Table.Columns[sChampId].ReadOnly = false;

                        // useful for remote database for example : there are so tasks that sets Id to blank value
                        if (_DataBase != null)
                        {
                            // When an invoker was passed to FactorySave, the write goes through it
                            // so that it runs where the invoker decides rather than on the
                            // adapter's calling thread.
                            _DataBase.Invok(() => d.Row.DataRow[sChampId] = iChampId);
                        }
                        else
                        {
                            d.Row.DataRow[sChampId] = iChampId;
                        }

                        d.Row.DataRow.Table.Columns[sChampId].ReadOnly = bReadOnly;
                        // Listeners are told of the new id only after the column's ReadOnly flag
                        // is restored.
                        if (_DataBase != null)
                        {
                            _DataBase.Invok(() => d.Row.NotifyDataColumnChanged(sChampId, iChampId));
                        }
                        else
                        {
                            d.Row.NotifyDataColumnChanged(sChampId, iChampId);
                        }
                    }
                }
                


                // Output parameters are copied back for both inserts and updates, but only inserts
                // raise the after-insert notification.
                SetValueParameters(e);

                NotifyAfterInsertRowInDatabase(e);
            }
            else if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Update)
            {
                SetValueParameters(e);
            }

            // Raised for every row event, including skipped or failed rows and deletes.
            OnRowUpdated();
        }


        /// <summary>
        /// Copies each output parameter bound to a source column from the adapter row into the row
        /// the table exposes, unlocking a read-only column for the write and restoring it after.
        /// </summary>
        private void SetValueParameters(System.Data.Common.RowUpdatedEventArgs e)
		{
		    foreach (System.Data.Common.DbParameter parameter in e.Command.Parameters)
		    {
			    if (!string.IsNullOrWhiteSpace(parameter.SourceColumn) && parameter.Direction == System.Data.ParameterDirection.Output)
			    {
				    SP_DataRow spRow = e.Row as SP_DataRow;
				    if (spRow != null)
				    {
					    object value = e.Row[parameter.SourceColumn];
					    bool bReadOnly = e.Row.Table.Columns[parameter.SourceColumn].ReadOnly;

					    spRow.Row.DataRow.Table.Columns[parameter.SourceColumn].ReadOnly = false;

					    // useful for remote database for example : there are so tasks that sets Id to blank value
					    if (_DataBase != null)
					    {
						    _DataBase.Invok(() => spRow.Row.DataRow[parameter.SourceColumn] = value);
					    }
					    else
					    {
						    spRow.Row.DataRow[parameter.SourceColumn] = value;
					    }

					    spRow.Row.DataRow.Table.Columns[parameter.SourceColumn].ReadOnly = bReadOnly;

					    // useful for remote database for example : there are so tasks that sets Id to blank value
					    if (_DataBase != null)
					    {
						    _DataBase.Invok(() => spRow.Row.NotifyDataColumnChanged(parameter.SourceColumn, value));
					    }
					    else
					    {
						    spRow.Row.NotifyDataColumnChanged(parameter.SourceColumn, value);
					    }

				    }

			    }
		    }
		}

	  
		public void TableRowUpdating(object sender, System.Data.Common.RowUpdatingEventArgs e)
		{
			// Once a save is cancelled on the connection, this and every later row are skipped;
			// rows already sent are not undone here.
			if (connectionObject.cancelCurrentSaveAction)
			{
				e.Status = System.Data.UpdateStatus.SkipAllRemainingRows;
				return;
			}

			SP_DataRow spRow = e.Row as SP_DataRow;
			if (spRow != null)
			{
				if (spRow.Row != null)
				{
					// A row flagged SkipSaving is left out of this save only; InitSkipSaving
					// clears the flags after accept or reject.
					if (spRow.Row.SkipSaving)
					{
						e.Status = System.Data.UpdateStatus.SkipCurrentRow;
						return;
					}
				}
			}

		    // Commands are built per row only when a column list exists and the adapter has no
		    // fixed command; with a fixed insert or update command its parameters are filled for
		    // the row instead.
		    if ((bradavanColumn != null))
			{
				System.Data.Common.DbDataAdapter adapter = sender as System.Data.Common.DbDataAdapter;
				if (adapter != null)
				{
					switch (e.StatementType)
					{
						case StatementType.Insert:
							if (adapter.InsertCommand == null)
							e.Command = BuildInsertCommand(e.Row as SP_DataRow);
							else FillCommandParameters(e.Row as SP_DataRow, adapter.InsertCommand);
							break;
						case StatementType.Update:
							if (adapter.UpdateCommand == null)
							{
								e.Command = BuildUpdateCommand(e.Row as SP_DataRow);
								// A null update command means there is nothing to write for this
								// row, so it is skipped rather than sent.
								if (e.Command == null)
								e.Status = System.Data.UpdateStatus.SkipCurrentRow;
							}
							else FillCommandParameters(e.Row as SP_DataRow, adapter.UpdateCommand);
							break;
						case StatementType.Delete:
							if (adapter.DeleteCommand == null)
							e.Command = BuildDeleteCommand(e.Row as SP_DataRow);
							break;
					}
				}
			}


			if (e.Command != null)
			{
				// Every command, built or fixed, is bound to the saving connection and transaction
				// so all rows of one save share them.
				e.Command.Connection = connectionObject.GetSavingConnection();
				e.Command.Transaction = connectionObject.GetDbTransaction();
			}

		}

        public void BeginSave()
        {
            OnBeforeSave();

            // The modification date is set once, by the first save after it was cleared, so every
            // table saved in that pass gets the same stamp.
            if (connectionObject.dtDateModif == DateTime.MinValue)
                connectionObject.dtDateModif = DateTime.Now;
        }

        public void EndSave()
        {
            PendingChanges = false;
            OnAfterSave();
        }

        #endregion

        #region GetTable

        /// <summary>
        /// Return the core SP_Datatable : it's present to ensure compatibility with old api
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable()
        {
            return _DataTableForFilterColumn;
        }

        public SP_DataTable GetTable()
        {
            return _DataTableForFilterColumn;
        }

        public DataTable GetTableChanges()
        {
            // Falls back to the full table when no change set has been taken yet or the last save
            // found none.
            return _viewDataTable ?? _DataTableForFilterColumn;
        }

        #endregion

       
        #region IMetaDataTable Members


        /// <summary>
        /// SetTable est appelé après un select et une preparation spéciale dans la couche DAL
        /// </summary>
        /// <param name="dt"></param>
        public void SetTable(SP_DataTable dt)
        {
           FillFromDataTable(dt);
        }


        /// <summary>
        /// synchronise avec la table en cours (on suppose que la table a été modifiée ailleurs)
        /// </summary>
        public void SynchronizeWithInnerTable()
        {
            FillFromList();
        }


        #endregion

        #region Reconciliation des données

        /// <summary>
        /// Reconcilie les modificaitons : (supprime l'etat modifiée des lignes)
        /// </summary>
        public virtual void AcceptChanges()
        {
            if (_DataTableForFilterColumn != null)
            {
                _DataTableForFilterColumn.AcceptChanges();

                ResetPendingChanges();
            }

            // Accepting also drops queued before and after commands, so they never run again in a
            // later save.
            dbRowCommandExecAfterCollection.Clear();

            dbRowCommandExecBeforeCollection.Clear();
            InitSkipSaving();
            ClearHisto();
        }

        /// <summary>
        /// Cancel changes and reload the table
        /// </summary>
        public virtual void RejectChanges()
        {
            // The flag is set for the whole cancel and the finally block always resets it, even on
            // failure.
            _isRejectChanges = true;
            try
            {
                OnBeforeCancel();

                bool bEC = false;
                if (_DataTableForFilterColumn.DataSet != null)
                {
                    bEC = _DataTableForFilterColumn.DataSet.EnforceConstraints;
                    // Constraints are suspended while rows are rolled back, because undoing rows
                    // one at a time can leave the data briefly inconsistent.
                    _DataTableForFilterColumn.DataSet.EnforceConstraints = false;
                }

                // this fix delete the temporary new entity if automatic Id is 0 
                DataRow[] rows = _DataTableForFilterColumn.Select(string.Empty, string.Empty, DataViewRowState.Added);
                // Added rows are rejected from last to first before the table-wide reject, so each
                // one leaves the table with a rollback of its own.
                for (int i = (rows.Length - 1); i >= 0; i--)
                {
                    rows[i].RejectChanges();
                }

                _DataTableForFilterColumn.RejectChanges();

                if (_DataTableForFilterColumn.DataSet != null)
                {
                    _DataTableForFilterColumn.DataSet.EnforceConstraints = bEC;
                }


                dbRowCommandExecAfterCollection.Clear();

			   dbRowCommandExecBeforeCollection.Clear();

                PendingChanges = false;

                OnAfterCancel();

                // Reapplies the filter and sort, since rejected rows may have been added, removed
                // or changed.
                DoFilterAndSort(); // Rafraichit le Individual property 

				InitSkipSaving();
               
            }
            finally
            {
                _isRejectChanges = false;
            }

        }



        public virtual void CancelDataTableChanges()
        {
            ResetPendingChanges();
        }
        #endregion


        #region Skip saving
		public void InitSkipSaving()
        {

			if (_DataTableForFilterColumn != null)
			{
				int indexRow = 0;
				SP_DataRow spRow = null; 
				while (indexRow < _DataTableForFilterColumn.Rows.Count)
				{
					spRow = _DataTableForFilterColumn.Rows[indexRow] as SP_DataRow;
					if (spRow != null)
					{
						if (spRow.Row != null)
						{
							spRow.Row.SkipSaving = false;
						}
					}
					indexRow++;
				}

			}
        }

        #endregion

        #region Changement de viewDataRelationWithController ligne courante

        /// <summary>
        /// indique si la table est vide (pas un seul enregistrement)
        /// </summary>
        public bool IsEmpty()
        {
            return Items.Count == 0;
        }


        /// <summary>
        /// Suppression de la ligne courante.
        /// </summary>
        public void DeleteRowCourant()
        {
            RemoveItem(_originalCount);
            OnDataRowChange(null, DataRowAction.Delete);
        }

        /// <summary>
        /// on indique que l'on rajoute une ligne
        /// </summary>
        /// <param name="row"></param>
        /// <param name="bAddInTable"> true = la ligne sera rajoutée dans la table sinon c'est pas le cas</param>
        public virtual void NewRow(Row row, bool bAddInTable)
        {
            NewRow( row,  bAddInTable, -1);
        }

        public virtual void NewRow(Row row, bool bAddInTable, int index)
        {

			// Manage sChampId does not depend of the database technologie
			if (sChampId.Trim() != "")
			{
				row.DataRow.Table.Columns[sChampId].ReadOnly = false;

				// The id is negated so that a new row holds a temporary negative id that cannot
				// clash with ids from the database; for example 5 becomes -5 until the insert
				// writes the real id back. A zero id stays zero.
				row[sChampId] = -(int)row[sChampId];

				// The column is always left read-only after this, whatever its state was before.
				row.DataRow.Table.Columns[sChampId].ReadOnly = true;

			}

			row.Table = this;

            // default things
            row.bCreationRow = true;
            row.SetDefaultValue();
            // bCreationRow is true only while the default values are set.
            row.bCreationRow = false;

            AddRowAt(row.DataRow, index);

            // ajout de l'indication de persistance
            SP_DataRow normeLinRow = row.DataRow as SP_DataRow;
            if (normeLinRow != null)
            {
                normeLinRow.Row = row;
            }

            // jouter cette ligne dans la table
            if (bAddInTable)
            {
                CreerRowTable(row, index);
            }
            else
            {
                // A row not put into the table is still followed for column changes.
                row.DataColumnChange += OnRowDataColumnChanged;
            }

            OnDataRowChange(row.DataRow, DataRowAction.Add);

        }

        public virtual void NewRow(Row row)
        {
            NewRow(row, true);
        }

        public virtual void NewRowExistant(Row row)
        {
            try
            {
                // on va tester si la ligne à deja un contenu et si c'est le cas
                // il faudra appeler OnDataRowChange(row.DataRow, DataRowAction.Add); pour signaordlers ecran qui referencent la ligne;
                AddRowAt(row.DataRow, -1);

                // ajout de l'indication de persistance
                SP_DataRow normeLinRow = row.DataRow as SP_DataRow;
                if (normeLinRow != null)
                {
                    normeLinRow.Row = row;
                }

                CreerRowTable(row, -1);

                OnDataRowChange(row.DataRow, DataRowAction.Add);
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }



   

}
