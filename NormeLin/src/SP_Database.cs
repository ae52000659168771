using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Transactions;
using ValvoNia.Base.Enums;
using System.Threading;
using ValvoNia.Base;

namespace NormeLin
{
	/// <summary>
	/// Défini une base de données MS SQL Server abstraite.
	/// </summary>
	public partial class SP_Database : IDisposable
	{
		/// <summary>
		/// Evénement levé lors d'une exception durant protant sur la sauvegarde de la base de données.
		/// </summary>
		public event SaveError OnSaveError;

		/// <summary>
		/// Evénement levé lors d'une sauvegarde de la base de données correctement effectuée.
		/// </summary>
		public event SaveOK OnSaveOK;

		/// <summary>
		/// Evénement levé lors d'une ajout d'une table à la base de données.
		/// </summary>
		public event AddTable OnAddTable;

		/// <summary>
		/// Evénement levé lors d'une retrait d'une table à la base de données.
		/// </summary>
		public event RemoveTable TableRemoved;

		/// <summary>
		/// Evénement levé avant le démarage de l'enregistrement des données.
		/// </summary>
		public event BeforeSaveEventHandler BeforeSave;

		/// <summary>
		/// Evénement levé avant l'annulation des modifications.
		/// </summary>
		public event BeforeCancelEventHandler BeforeCancel;

		/// <summary>
		/// Evénement levé après l'annulation des modifications.
		/// </summary>
		public event AfterCancelEventHandler AfterCancel;

		/// <summary>
		/// Evénement levé après l'insertion ou la mise à jour d'une donnée.
		/// </summary>
		public event EventHandler RowUpdated;

		/// <summary>
		/// Evénement levé afin de valider les données.
		/// </summary>
		public event ValidateEventHandler Validate;

		/// <summary>
		/// Evénement levé au moment de l'exécution d'une commande.
		/// </summary>
		public event ExecCommandEventHandler CommandRunning;

		/// <summary>
		/// Evénement levé au moment de la complétion du transaction scope.
		/// </summary>
		public event BeforeTransactionScopeCompletedEventHandler BeforeTransactionScopeCompleted;

		/// <summary>
		/// Définit une fonction pour gérer les exceptions lors de la sauvegarde de la base de données.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void SaveError(object sender, NormeLinBaseSaveErrorEventArgs e);

		/// <summary>
		/// Définit une fonction pour gérer la sauvegarde de la base de données effectuée avec succès.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void SaveOK(object sender, EventArgs e);

		/// <summary>
		/// Définit une fonction pour gérer l'ajout d'une table à la base de données.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void AddTable(object sender, SPDatabaseAddTableEventArgs e);

		/// <summary>
		/// Définit une fonction pour gérer le retir d'une table à la base de données.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void RemoveTable(object sender, SPDatabaseAddTableEventArgs e);

		/// <summary>
		/// Définit une fonction pour gérer l'évènement créer avant l'enregistrement d'une base de donnée.
		/// /// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void BeforeSaveEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Définit une fonction pour gérer l'évènement créer avant l'annulation des modifications d'une base de donnée.
		/// /// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void BeforeCancelEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Définit une fonction pour gérer l'évènement créer avant la complétion du transactionScope
		/// /// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void BeforeTransactionScopeCompletedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Définit une fonction pour gérer l'évènement créer après l'annulation des modifications d'une base de donnée.
		/// /// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void AfterCancelEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Défini la fonction chargeant d'exécuter les actions sur les objects SqlCommands après avoir enregistré la base de données dans le cas ou l'invoker a été défini.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public delegate void ExecAfterLastTableEventHandler(object sender, EventArgs e);


		private bool _canceling = false;
		/// <summary>
		/// Obtient une valuer indiquant si l'annulation des modification des données dans la DataBase est en cours.
		/// </summary>
		public bool Canceling { get { return _canceling; } }

		private List<ConnectionFlavorBase> _connections;
		private TableListByConnection _tables;

		private bool _tableSaveSucceeded = false;
		private List<DbCommand> _execBeforeFirstTable;
		private List<DbCommand> _execAfterLastTable;
		private Exception _firstSaveException;

		private Dictionary<ConnectionFlavorBase, DataSet> _dataSets;
		private SOLVEVAN_Table _currentTable;
		private int _rowsUpdatedCount;

		private bool _dataSetMode = false;
		private bool _dependenciesChanged = false;
		private TableListByConnection _rootTables;
		private TableListByConnection _leafTables;
		private TableListByConnection _intermediateTables;
		private TableListByConnection _independentTables;
		private bool _saveInProcess = false;
		private IDbTransactionManager _transactionManager = null;
		private bool _disposed = false;
		private bool _useListConnectionsForDbcExec = false;
		private bool _saveInTransactionScope = false;

		/// <summary>
		/// Obtient le transaction manager.
		/// </summary>
		public IDbTransactionManager TransactionManager { get { return _transactionManager; } }

		private bool _forwardOrder = true;

		/// <summary>
		/// Obtient la list des DbCommands à exécuter avant d'enregistré les tables de la base de données.
		/// </summary>
		public List<DbCommand> dbcExecBeforeFirstTable { get { return _execBeforeFirstTable; } }

		/// <summary>
		/// Obtient la list des DbCommands à exécuter après d'enregistré les tables de la base de données.
		/// </summary>
		public List<DbCommand> dbcExecAfterLastTable { get { return _execAfterLastTable; } }

		/// <summary>
		/// Obtient le nombre de tables définies pour la première connexion de la base de données.
		/// </summary>
		public int Count
		{
			get
			{
				if (_connections.Count > 0)
				{
					if (_tables.ContainsKey(_connections[0]))
					{
						if (_tables[_connections[0]] == null)
						{
							return 0;
						}
						return _tables[_connections[0]].Count;
					}
					return 0;
				}
				return 0;
			}
		}

		/// <summary>
		/// Obtient le nombre de lignes mises à jour lors du dernier enregistrement.
		/// </summary>
		public int RowsUpdatedCount { get { return _rowsUpdatedCount; } }

		/// <summary>
		/// Obtient une valeur indiquant si l'objet a été libéré.
		/// </summary>
		public bool IsDisposed { get { return _disposed; } }

		/// <summary>
		/// Initialise une nouvelle instance de SP_Database.
		/// </summary>
		public SP_Database(IDbTransactionManager transactionManager = null)
		{
			_dataSets = new Dictionary<ConnectionFlavorBase, DataSet>();
			_execAfterLastTable = new List<DbCommand>();
			_execBeforeFirstTable = new List<DbCommand>();
			_tables = new TableListByConnection();
			_transactionManager = transactionManager;
			_connections = new List<ConnectionFlavorBase>();
		}

		/// <summary>
		/// Obtient une valeur indiquant si la table defini par paramètre est défini dans la DataBase.
		/// </summary>
		/// <param name="tbl">Table à rechercher.</param>
		/// <returns>Renvoi True si la table à été trouvé dans la DataBase dans le cas contraire la méthode renvoi False.</returns>
		public bool Contains(SOLVEVAN_Table tbl)
		{
			CheckDisposed();
			if (tbl != null)
			{
				if (_tables.ContainsKey(tbl.ConnectionObject))
				{
					if (_tables[tbl.ConnectionObject] != null)
					{
						return _tables[tbl.ConnectionObject].Contains(tbl);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Ajoute une table à la base de données avant d'enregistré les modifications la données seront envoyées au serveur.
		/// </summary>
		/// <param name="tbl">Table à ajouter dans la DataBase.</param>
		public void Add(SOLVEVAN_Table tbl)
		{
			CheckDisposed();
			if (tbl == null)
			{
				throw new ArgumentNullException(q.rw(37081));
			}
			if (_tables.ContainsKey(tbl.ConnectionObject))
			{
				int index = 0;
				if (_tables[tbl.ConnectionObject] != null)
				{
					index = _tables[tbl.ConnectionObject].Count;
				}
				Insert(tbl, index);
				if (_transactionManager != null)
				{
					tbl.ConnectionObject = _transactionManager.Connection;
				}
			}
			else
			{
				Insert(tbl, 0);
			}
		}

		/// <summary>
		/// Insert une table dans la base de données.
		/// </summary>
		/// <param name="tbl">Table à ajouter dans la DataBase.</param>
		/// <param name="index">La position ou la table est ajouter.</param>
		public void Insert(SOLVEVAN_Table tbl, int index)
		{
			CheckDisposed();
			if (_tables.ContainsKey(tbl.ConnectionObject))
			{
				if (_tables[tbl.ConnectionObject] == null)
				{
					_tables[tbl.ConnectionObject] = new List<SOLVEVAN_Table>();
				}
				_tables[tbl.ConnectionObject].Insert(index, tbl);
			}
			else
			{
				_connections.Add(tbl.ConnectionObject);
				List<SOLVEVAN_Table> l;
				l = new List<SOLVEVAN_Table>();
				l.Add(tbl);
				_tables.Add(tbl.ConnectionObject, l);
			}
			tbl.Database = this;
			if (_dataSetMode)
			{
				if (tbl.GetTable().DataSet != null)
				{
					throw new InvalidOperationException(q.rw(36865));
				}
				if (_dataSets.ContainsKey(tbl.ConnectionObject))
				{
					_dataSets[tbl.ConnectionObject].Tables.Add(tbl.GetTable());
				}
				else
				{
					DataSet ds = new DataSet();
					ds.Tables.Add(tbl.GetTable());
					_dataSets.Add(tbl.ConnectionObject, ds);
				}
				if (_saveInProcess)
				{
					if (_independentTables.ContainsKey(tbl.ConnectionObject))
					{
						_independentTables[tbl.ConnectionObject].Add(tbl);
					}
					else
					{
						List<SOLVEVAN_Table> l;
						l = new List<SOLVEVAN_Table>();
						l.Add(tbl);
						_independentTables.Add(tbl.ConnectionObject, l);
					}
				}
				else
				{
					_dependenciesChanged = true;
				}
			}
			NotifyAddTable(tbl);
		}

		/// <summary>
		/// Insert une table dans la base de données avant une table specifié.
		/// </summary>
		/// <param name="tbl">Table à ajouter à la base de données.</param>
		/// <param name="tblFirst">Table specifié avant laquelle tbl sera ajouté.</param>
		public void Insert(SOLVEVAN_Table tbl, SOLVEVAN_Table tblFirst)
		{
			CheckDisposed();
			int index = _tables[tbl.ConnectionObject].IndexOf(tblFirst);
			if (index < 0)
			{
				Add(tbl);
				return;
			}
			Insert(tbl, index);
		}

		/// <summary>
		/// Retire une table à la base de données courante.
		/// </summary>
		/// <param name="tbl">Table à retirer de la base de données.</param>
		public void Remove(SOLVEVAN_Table tbl)
		{
			CheckDisposed();
			if (_dataSets != null)
			{
				if (_dataSets.ContainsKey(tbl.ConnectionObject))
				{
					_dataSets[tbl.ConnectionObject].DeleteTable(tbl.GetTable());
					if (_dataSetMode)
					{
						_dependenciesChanged = true;
					}
				}
			}
			tbl.Database = null;
			if (_tables.ContainsKey(tbl.ConnectionObject))
			{
				if (_tables[tbl.ConnectionObject] != null)
				{
					_tables[tbl.ConnectionObject].Remove(tbl);
				}
			}
			OnTableRemoved(tbl);
		}

		/// <summary>
		/// Efface toutes les données passées à la propriété Tables ainsi que les propriétés des PrimaryKeys et des Relations.
		/// </summary>
		public void Clear()
		{
			CheckDisposed();
			for (int z = _connections.Count - 1; z >= 0; z--)
			{
				if (_tables[_connections[z]] != null)
				{
					for (int i = _tables[_connections[z]].Count - 1; i >= 0; i--)
					{
						Remove(_tables[_connections[z]][i]);
					}
					_tables[_connections[z]].Clear();
					_tables[_connections[z]] = new List<SOLVEVAN_Table>();
				}
			}
		}

		/// <summary>
		/// The one-column form the NormeLin.Plm tables call: hands on to the column-array form.
		/// </summary>
		public void AddDependency(SOLVEVAN_Table linkedTable, string linkedCol, SOLVEVAN_Table referenceTable, string referenceCol, string name = "")
		{
			AddDependency(linkedTable, new string[] { linkedCol }, referenceTable, new string[] { referenceCol }, name);
		}

		/// <summary>
		/// Ajoute une dépendance entre deux colonnes définit dans deux tables passées en paramètres à la base de données courante.
		/// </summary>
		/// <param name="linkedTable">Tables dépendante.</param>
		/// <param name="linkedCols">Colonnes dépendantes.</param>
		/// <param name="referenceTable">Table référente.</param>
		/// <param name="referenceCols">Colonnes réferentes.</param>
		/// <param name="name">Nom de la dépendance.</param>
		public void AddDependency(SOLVEVAN_Table linkedTable, string[] linkedCols, SOLVEVAN_Table referenceTable, string[] referenceCols, string name = "")
		{
			CheckDisposed();
			if (linkedTable.ConnectionObject != referenceTable.ConnectionObject)
			{
				throw new Exception(q.rw(37428));
			}
			Dictionary<DataColumn, DataColumn> pairs = new Dictionary<DataColumn, DataColumn>();
			ConnectionFlavorBase cnn = linkedTable.ConnectionObject;
			if (!_tables.ContainsKey(cnn))
			{
				throw new Exception(q.rw(38292));
			}
			if (!_tables[cnn].Contains(linkedTable))
			{
				throw new Exception(q.rw(37930));
			}
			if (!_tables[cnn].Contains(referenceTable))
			{
				throw new Exception(q.rw(38872));
			}
			int li = _tables[cnn].IndexOf(linkedTable);
			int ri;
			// Keeps the referenced table ahead of the linked table in the per-connection list, so
			// a forward-order save writes the referenced table first. When the referenced table
			// already comes first, nothing moves.
			if (li < (ri = _tables[cnn].IndexOf(referenceTable)))
			{
				_tables[cnn].Remove(referenceTable);
				_tables[cnn].Insert(li, referenceTable);
			}
			if (linkedCols.Length != referenceCols.Length)
			{
				throw new Exception(q.rw(38796));
			}
			for (int i = 0; i < linkedCols.Length; i++)
			{
				DataColumn l = linkedTable.GetTable().Columns[linkedCols[i]];
				if (l == null)
				{
					throw new Exception(string.Format(q.rw(38689), linkedCols[i], linkedTable.GetTable().TableName));
				}
				DataColumn r = referenceTable.GetTable().Columns[referenceCols[i]];
				if (r == null)
				{
					throw new Exception(string.Format(q.rw(38582), referenceCols[i], referenceTable.GetTable().TableName));
				}
				// Keyed by the referenced column and mapped to the linked column. A column named
				// twice in referenceCols throws here, before any DataSet is touched.
				pairs.Add(r, l);
			}
			DataSet ds = null;
			if (!_dataSets.ContainsKey(cnn))
			{
				ds = new DataSet();
				_dataSets.Add(cnn, ds);
			}
			else
			{
				ds = _dataSets[cnn];
				if (ds == null)
				{
					ds = new DataSet();
					_dataSets[cnn] = ds;
				}
			}
			if (ds.Tables[linkedTable.GetTable().TableName] == null)
			{
				ds.Tables.Add(linkedTable.GetTable());
			}
			if (ds.Tables[referenceTable.GetTable().TableName] == null)
			{
				ds.Tables.Add(referenceTable.GetTable());
			}
			// The key columns become "child" and the values become "parent" in the Relations.Add
			// call below. So the DataRelation's parent is the linked table and its child is the
			// referenced table.
			DataColumn[] child = new DataColumn[pairs.Count];
			pairs.Keys.CopyTo(child, 0);
			DataColumn[] parent = new DataColumn[pairs.Count];
			pairs.Values.CopyTo(parent, 0);

			if (name == string.Empty)
			{
				name = string.Format(q.rw(39413), linkedTable.GetTable().TableName, referenceTable.GetTable().TableName);
			}
			try
			{
				// The final true also creates the constraints. AcceptRejectRule.None stops
				// AcceptChanges or RejectChanges on one table from cascading into the other, since
				// each table is accepted or rejected on its own elsewhere.
				ds.Relations.Add(name, child, parent, true).ChildKeyConstraint.AcceptRejectRule = AcceptRejectRule.None;
			}
			catch(Exception r) 
			{
				// Diagnostics run only for single-column relations at the IO debug level. Any
				// failure inside them is swallowed, so the original exception below is always the
				// one rethrown.
				if (child.Count() == 1)
				{
					if (Variables.DebugLevel == DebugLevel.IO)
					{
						try
						{
							List<DataRow> duprows = new List<DataRow>();
							List<string> duprows_id = new List<string>();
							foreach (DataRow drl in linkedTable.GetTable().Rows)
							{
								bool found = false;
								foreach (DataRow drr in referenceTable.GetTable().Rows)
								{
									if (drr.RowState != DataRowState.Deleted && drr.RowState != DataRowState.Detached)
									{
										if (drl[parent[0].ColumnName].ToString() == drr[child[0].ColumnName].ToString())
										{
											found = true;
											break;
										}
									}
								}
								if (!found)
								{
									duprows.Add(drl);
									duprows_id.Add(drl[parent[0].ColumnName].ToString());
								}
							}
							if (duprows.Count > 0)
							{
								string msg = child[0].ColumnName + q.rw(39378) + string.Join(q.rw(39344), duprows_id) + q.rw(40702);
								Log.WriteLog(LogEventType.Error, msg, "", "");
							}
						}
						catch { }
					}
				}
				// Rethrowing with "throw r" restarts the stack trace at this line.
				throw r;
			}
			// Outside DataSetMode the relation is still added to the DataSet, but the
			// root/intermediate/leaf grouping is only recomputed in DataSetMode.
			if(_dataSetMode) 
			{
				_dependenciesChanged = true;
			}
		}

		/// <summary>
		/// Save la DataBase
		/// </summary>
		public void Save(IDataBaseInvoker invoker = null)
		{
			// In scope mode every table is saved through one freshly opened connection inside a
			// Serializable TransactionScope with a 2-minute timeout. Complete is reached only when
			// PrivateSaveWithCnn returns without throwing; otherwise disposing the scope rolls the
			// work back.
			if (SaveInTransactionScope)
			{
				try
				{
					TransactionOptions tro = new TransactionOptions();
					tro.Timeout = TimeSpan.FromMinutes(2);
					tro.IsolationLevel = System.Transactions.IsolationLevel.Serializable;
					using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, tro))
					{
						using (ParametredConnectionMsSql cnn = new ParametredConnectionMsSql(ConnexionManager.Default.ServerName, ConnexionManager.Default.DbName, ConnexionManager.Default.Username, ConnexionManager.Default.Password, -1, CurrentUser.ID))
						{
							PrivateSaveWithCnn(cnn, invoker);
						}
						// Complete is called after the connection is disposed, so the connection's
						// work has already been enlisted when the scope is marked complete.
						transactionScope.Complete();
					}
					NotifySaveOK();
					return;
				}
				catch(Exception ex)
				{
					NotifySaveError(ex);
					throw;
				}
				finally
				{
					// Runs on success and on failure so every table gets its own connection back
					// after being pointed at the shared one.
					EndResetValues();
				}
			}
			// Reached only when SaveInTransactionScope is false, because the scope branch always
			// returns or throws.
			PrivateSave(invoker);
		}

		private void EndResetValues()
		{
			foreach (KeyValuePair<ConnectionFlavorBase, List<SOLVEVAN_Table>> kv in _tables)
			{
				foreach (SOLVEVAN_Table t in kv.Value)
				{
					t.RevertConnection();
				}
			}
		}

		/// <summary>
		/// Saves every connection in its own transaction unless a transaction manager owns the
		/// transactions. All tables must either commit together or be rolled back and have their
		/// pending changes cancelled.
		/// </summary>
		private void PrivateSave(IDataBaseInvoker invoker = null)
		{
			CheckDisposed();
			// Resets the cancel flag a previous CancelSave may have left set; Table_Fill and
			// SaveRow_On check it before each table.
			ConnexionManager.CancelCurrentSaveAction = false;
			_rowsUpdatedCount = 0;
			_firstSaveException = null;
			_saveInProcess = true;

			try
			{
				if (_transactionManager == null)
				{
					ConnexionManager.DateModif = DateTime.Now;
					Log.WriteLog(LogEventType.DbCommand, q.rw(41323), "", "");
					foreach (ConnectionFlavorBase cnn in _connections)
					{
						// Every transaction is opened before any command runs, so a failure on a
						// later connection can still roll back the earlier ones.
						cnn.DebuteTransaction();
						cnn.StartSelectOnSavingConnexion();
					}
				}

				OnBeforeSave();

				for (int z = 0; z < _execBeforeFirstTable.Count; z++)
				{
					ConnectionFlavorBase oThe = GetConnection(_execBeforeFirstTable[z]);
					if (oThe != null)
					{
						Log.WriteLog(LogEventType.DbCommand, q.rw(41273) + _execBeforeFirstTable[z].CommandText, "", "");
						oThe.ExecDbCommandNonQuery(_execBeforeFirstTable[z], true);
					}
					else
					{
						Log.WriteLog(LogEventType.DbCommand, q.rw(41207) + _execBeforeFirstTable[z].CommandText, "", "");
						throw new Exception(q.rw(41036));
					}
				}
				foreach (ConnectionFlavorBase cnn in _connections)
				{
					if (!_dataSetMode)
					{
						_forwardOrder = true;
						PrivateTableSave(_tables[cnn], invoker);
						// First attempt failed in forward order. With more than one table the
						// whole connection is rolled back, the pre-save commands for that
						// connection are replayed, and the tables are tried again in reverse
						// order. A single table has no other order to try; PrivateTableSave has
						// already thrown in that case.
						if (!_tableSaveSucceeded)
						{
							if (_tables[cnn].Count > 1)
							{
								cnn.RollBackTransaction();
								cnn.DebuteTransaction();
								for (int z = 0; z < _execBeforeFirstTable.Count; z++)
								{
									if (cnn == GetConnection(_execBeforeFirstTable[z]))
									{
										ExecCommand(cnn, _execBeforeFirstTable[z]);
									}
								}
								// In the reverse pass PrivateTableSave rethrows the exception from
								// the forward pass, not the one from the reverse pass.
								_forwardOrder = false;
								PrivateTableSave(_tables[cnn], invoker);
							}
						}
					}
					else
					{
						if (_dependenciesChanged)
						{
							// The groupings are rebuilt lazily, only when tables or relations
							// changed since the last build.
							UpdateTableDictionaries();
						}
						// Insert and update pass runs roots, then intermediates, then leaves. The
						// delete pass then runs intermediates and roots through SaveRow in reverse
						// list order, so rows are deleted bottom-up. UpdateTableDictionaries marks
						// roots and intermediates with SetIgnoreDelete(true), which keeps their
						// deletes out of the first pass.
						if (_rootTables.ContainsKey(cnn))
						{
							PrivateTableSave(_rootTables[cnn], invoker);
						}
						if (_intermediateTables.ContainsKey(cnn))
						{
							PrivateTableSave(_intermediateTables[cnn], invoker);
						}
						if (_leafTables.ContainsKey(cnn))
						{
							PrivateTableSave(_leafTables[cnn], invoker);
						}
						if (_intermediateTables.ContainsKey(cnn))
						{
							SaveRow(_intermediateTables[cnn]);
						}
						if (_rootTables.ContainsKey(cnn))
						{
							SaveRow(_rootTables[cnn]);
						}
						if (_independentTables.ContainsKey(cnn))
						{
							PrivateTableSave(_independentTables[cnn], invoker);
						}
					}
				}
				for (int i = 0; i < _execAfterLastTable.Count; i++)
				{
					ConnectionFlavorBase oThe = GetConnection(_execAfterLastTable[i]);
					if (oThe != null)
					{
						Log.WriteLog(LogEventType.DbCommand, q.rw(40972) + _execAfterLastTable[i].CommandText, "", "");
						ExecCommand(oThe, _execAfterLastTable[i]);
					}
					else
					{
						Log.WriteLog(LogEventType.Error, q.rw(41944) + _execAfterLastTable[i].CommandText, "", "");
						throw new Exception(q.rw(41036));
					}
				}
				// Integrity checks and Validate run before commit, so a throwing handler still
				// rolls everything back.
				CallIntegrityCheck();

				ValidateEventArgs ea = new ValidateEventArgs();
				OnValidate(ea);

				if (_transactionManager == null)
				{
					Log.WriteLog(LogEventType.DbCommand, q.rw(41824), "", "");
					foreach (ConnectionFlavorBase cnn in _connections)
					{
						cnn.CommitTransaction();
						cnn.StopSelectOnSavingConnexion();
					}
				}

				NotifySaveOK();


				// Changes are accepted only after every commit, so a failed commit leaves the rows
				// pending for a retry.
				foreach (ConnectionFlavorBase cnn in _connections)
				{
					for (int z = 0; z < _tables[cnn].Count; z++)
					{
						_tables[cnn][z].AcceptChanges();
					}
				}
				return;
			}
			catch (Exception ex)
			{
				if (_transactionManager == null)
				{
					Log.WriteLog(LogEventType.Error, q.rw(41785), "", "");
					foreach (ConnectionFlavorBase cnn in _connections)
					{
						cnn.RollBackTransaction();
						cnn.StopSelectOnSavingConnexion();
					}
				}
				else
				{
					_transactionManager.SetError(this);
				}

				// On failure pending table edits are cancelled even under an external transaction
				// manager, which is only told through SetError.
				foreach (ConnectionFlavorBase cnn in _connections)
				{
					for (int z = 0; z < _tables[cnn].Count; z++)
					{
						_tables[cnn][z].CancelDataTableChanges();
					}
				}

				NotifySaveError(ex);
				throw;
			}
			finally
			{
				if (_transactionManager == null)
				{
					ConnexionManager.DateModif = DateTime.MinValue;
				}
				_saveInProcess = false;
			}
		}

		/// <summary>
		/// Same flow as PrivateSave, but every command and table goes through the single given
		/// connection. Pre and post commands are therefore not routed by GetConnection.
		/// </summary>
		private void PrivateSaveWithCnn(ConnectionFlavorBase cnn, IDataBaseInvoker invoker = null)
		{
			if (cnn == null)
			{
				throw new ArgumentNullException(q.rw(43458));
			}

			CheckDisposed();
			ConnexionManager.CancelCurrentSaveAction = false;
			_rowsUpdatedCount = 0;
			_firstSaveException = null;
			_saveInProcess = true;
			try
			{
				if (_transactionManager == null)
				{
					ConnexionManager.DateModif = DateTime.Now;
					Log.WriteLog(LogEventType.DbCommand, q.rw(43386), "", "");
					cnn.DebuteTransaction();
				}

				OnBeforeSave();

				for (int z = 0; z < _execBeforeFirstTable.Count; z++)
				{
					Log.WriteLog(LogEventType.DbCommand, q.rw(43328) + _execBeforeFirstTable[z].CommandText, "", "");
					cnn.ExecDbCommandNonQuery(_execBeforeFirstTable[z], true);
				}
				foreach (ConnectionFlavorBase c in _connections)
				{
					if (!_dataSetMode)
					{
						_forwardOrder = true;
						PrivateTableSave(_tables[c], invoker, cnn);
						if (!_tableSaveSucceeded)
						{
							if (_tables[c].Count > 1)
							{
								// The retry rolls back and reopens the shared connection's
								// transaction, which would also lose work already done for
								// earlier connections in this loop, so it is only tried for the
								// first connection.
								if (_connections.IndexOf(c) > 0)
								{
									throw _firstSaveException;
								}
								cnn.RollBackTransaction();
								cnn.DebuteTransaction();
								for (int z = 0; z < _execBeforeFirstTable.Count; z++)
								{
									ExecCommand(cnn, _execBeforeFirstTable[z]);
								}
								_forwardOrder = false;
								PrivateTableSave(_tables[c], invoker, cnn);
							}
						}
					}
					else
					{
						if (_dependenciesChanged)
						{
							UpdateTableDictionaries();
						}
						if (_rootTables.ContainsKey(c))
						{
							PrivateTableSave(_rootTables[c], invoker, cnn);
						}
						if (_intermediateTables.ContainsKey(c))
						{
							PrivateTableSave(_intermediateTables[c], invoker, cnn);
						}
						if (_leafTables.ContainsKey(c))
						{
							PrivateTableSave(_leafTables[c], invoker, cnn);
						}
						if (_intermediateTables.ContainsKey(c))
						{
							SaveRow(_intermediateTables[c], cnn);
						}
						if (_rootTables.ContainsKey(c))
						{
							SaveRow(_rootTables[c], cnn);
						}
						if (_independentTables.ContainsKey(c))
						{
							PrivateTableSave(_independentTables[c], invoker, cnn);
						}
					}
				}
				for (int i = 0; i < _execAfterLastTable.Count; i++)
				{
					ExecCommand(cnn, _execAfterLastTable[i]);
				}
				CallIntegrityCheck();

				ValidateEventArgs ea = new ValidateEventArgs();
				OnValidate(ea);

				if (_transactionManager == null)
				{
					Log.WriteLog(LogEventType.DbCommand, q.rw(44659), "", "");
					cnn.CommitTransaction();
				}

				// Raised after the local commit but before the caller completes the
				// TransactionScope, so handlers can still make the scope fail.
				if (BeforeTransactionScopeCompleted != null)
				{
					BeforeTransactionScopeCompleted.Invoke(this, new EventArgs());
				}

				foreach (ConnectionFlavorBase c in _connections)
				{
					for (int z = 0; z < _tables[c].Count; z++)
					{
						_tables[c][z].AcceptChanges();
					}
				}
				return;
			}
			catch
			{
				if (_transactionManager == null)
				{
					Log.WriteLog(LogEventType.Error, q.rw(45453), "", "");
					cnn.RollBackTransaction();
				}
				else
				{
					_transactionManager.SetError(this);
				}
				foreach (ConnectionFlavorBase c in _connections)
				{
					for (int z = 0; z < _tables[c].Count; z++)
					{
						_tables[c][z].CancelDataTableChanges();
					}
				}
				throw;
			}
			finally
			{
				if (_transactionManager == null)
				{
					ConnexionManager.DateModif = DateTime.MinValue;
				}
				_saveInProcess = false;
			}
		}

		/// <summary>
		/// Annule toutes les modifications qui ont été effectuées dans les dataTable<para/>
		/// L'exécution de cette méthode entraine le déclanchement des deux événements <see cref="AfterCancel"/> et <see cref="BeforeCancel"/><para/>
		/// </summary>
		public void Cancel()
		{
			_canceling = true;
			try
			{
				CheckDisposed();
				List<DataSet> dss = new List<DataSet>();
				int rriC;
				int reC;
				OnBeforeCancel();

				// Constraints are switched off for every DataSet involved while RejectChanges
				// runs, since rejecting tables one at a time can break relations in between. Only
				// DataSets that had constraints on are switched back on.
				bool dreEval = EnforceConstraints;
				EnforceConstraints = false;

				for (rriC = _connections.Count - 1; rriC >= 0; rriC--)
				{
					for (reC = _tables[_connections[rriC]].Count - 1; reC >= 0; reC--)
					{
						DataSet ds = _tables[_connections[rriC]][reC].GetTable().DataSet;
						if (ds != null)
						{
							if (!dss.Contains(ds))
							{
								if(ds.EnforceConstraints)
								{
									dss.Add(ds);
									ds.EnforceConstraints = false;
								}
							}
						}
					}
				}
				// Tables are rejected in reverse of their saved order, connection by connection.
				for (rriC = _connections.Count - 1; rriC >= 0; rriC--)
				{
					for (reC = _tables[_connections[rriC]].Count - 1; reC >= 0; reC--)
					{
						_tables[_connections[rriC]][reC].RejectChanges();
					}
				}
				foreach(DataSet ds in dss)
				{
					ds.EnforceConstraints = true;
				}

				if (dreEval)
				{
					EnforceConstraints = true;
				}
			}
			finally
			{
				_canceling = false;
			}
			// Raised outside the finally block, so it does not fire when the cancel throws.
			OnAfterCancel();
		}

		/// <summary>
		/// Libère les ressources occupées par l'objet SP_Database.
		/// </summary>
		public void Dispose()
		{
			if (!_disposed)
			{
				if (_tables != null)
				{
					this.Clear();
					_tables = null;
				}
				if (_dataSets != null)
				{
					foreach (KeyValuePair<ConnectionFlavorBase, DataSet> dataset in _dataSets)
					{
						dataset.Value.Dispose();
					}
					_dataSets = null;
				}

				_rootTables = null;
				_leafTables = null;
				_intermediateTables = null;
				_independentTables = null;
				_currentTable = null;
				_execBeforeFirstTable = null;
				_execAfterLastTable = null;
				_connections = null;
				_disposed = true;
			}
		}

		/// <summary>
		/// Obtient le nombre de lignes des différentes table dans la base de données courante.
		/// </summary>
		/// <returns>Le nombre de ligne des différentes table.</returns>
		public int GetRowsChangedCount()
		{
			CheckDisposed();
			int count = 0;

			foreach (ConnectionFlavorBase cnn in _connections)
			{
				for (int y = 0; y < _tables[cnn].Count; y++)
				{
					// A modified row counts once and is not double-counted with Added or Deleted.
					// An empty filter and sort select every row in those states.
					DataRow[] drc = _tables[cnn][y].SelectDataRows("", "", DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted | DataViewRowState.Added);
					count += drc.Length;
				}
			}
			return count;
		}

		/// <summary>
		/// Annule l'enregistrement des données dans le cas ou la DataBase a été passée en mode DataSetMode
		/// </summary>
		public void CancelSave()
		{
			CheckDisposed();
			ConnexionManager.CancelCurrentSaveAction = true;
		}

		/// <summary>
		/// Lève l'événement OnSaveOK.
		/// </summary>
		protected virtual void NotifySaveOK()
		{
			if (OnSaveOK != null)
			{
				OnSaveOK(this, new EventArgs());
			}
		}

		/// <summary>
		/// Lève l'événement OnSaveError.
		/// </summary>
		/// <param name="ex">Exception survenue lors de l'enregistrement.</param>
		protected virtual void NotifySaveError(Exception ex)
		{
			if (OnSaveError != null)
			{
				Log.WriteLog(LogEventType.Exception, q.rw(56679) + ex.Message, "", "");
				OnSaveError(this, new NormeLinBaseSaveErrorEventArgs(ex));
			}
		}

		/// <summary>
		/// Lève l'événement OnAddTable.
		/// </summary>
		/// <param name="tbl">Table ajoutée.</param>
		protected virtual void NotifyAddTable(SOLVEVAN_Table tbl)
		{
			if (OnAddTable != null)
			{
				OnAddTable(this, new SPDatabaseAddTableEventArgs(tbl));
			}
		}

		/// <summary>
		/// Lève l'événement RowUpdated.
		/// </summary>
		protected virtual void OnRowUpdated()
		{
			if (RowUpdated != null)
			{
				RowUpdated(this, new EventArgs());
			}
		}

		/// <summary>
		/// Lève l'événement TableRemoved.
		/// </summary>
		/// <param name="tbl">Table retirée.</param>
		protected virtual void OnTableRemoved(SOLVEVAN_Table tbl)
		{
			if (TableRemoved != null)
			{
				TableRemoved(this, new SPDatabaseAddTableEventArgs(tbl));
			}
		}

		/// <summary>
		/// Lève l'événement BeforeSave.
		/// </summary>
		protected virtual void OnBeforeSave()
		{
			if (BeforeSave != null)
			{
				BeforeSave(this, new EventArgs());
			}
		}

		/// <summary>
		/// Lève l'événement BeforeCancel.
		/// </summary>
		protected virtual void OnBeforeCancel()
		{
			if (BeforeCancel != null)
			{
				BeforeCancel(this, new EventArgs());
			}
		}

		/// <summary>
		/// Lève l'événement AfterCancel.
		/// </summary>
		protected virtual void OnAfterCancel()
		{
			if (AfterCancel != null)
			{
				AfterCancel(this, new EventArgs());
			}
		}

		/// <summary>
		/// Lève l'événement Validate.
		/// </summary>
		/// <param name="e">Arguments de validation.</param>
		protected virtual void OnValidate(ValidateEventArgs e)
		{
			if (Validate != null)
			{
				Validate(this, e);
			}
		}

		/// <summary>
		/// Obtient ou défini une valeur indiquant si la DataBase doit passée en mode DataSetMode, dans ce mode les différentes tables définis dans la DataBase sont enregistrés en fonction de leur dépendance, pour chaque table est générée un DataTable avec les données correspondance. lors de l'enregistrement la DataBase utilisera les méthodes Update des DataAdapter qui sont assigné aux DataTable.
		/// </summary>
		public bool DataSetMode
		{
			get
			{
				return _dataSetMode;
			}
			set
			{
				CheckDisposed();
				_dataSetMode = value;
				if (value)
				{
					// Turning the mode on replaces the DataSet map with an empty one, so relations
					// added earlier are dropped. Turning it off keeps the map.
					_dataSets = new Dictionary<ConnectionFlavorBase, DataSet>();
					_dependenciesChanged = true;
				}
			}
		}

		/// <summary>
		/// Obtient ou défini une valeur indiquant si les Constraintes sont activé lors de l'enregistrement en mode DataSetMode.
		/// </summary>
		public bool EnforceConstraints
		{
			get
			{
				if (_dataSetMode)
				{
					bool ret = false;
					foreach (KeyValuePair<ConnectionFlavorBase, DataSet> kv in _dataSets)
					{
						// Reads true if any DataSet enforces constraints; outside DataSetMode it
						// is always false.
						ret = ret || kv.Value.EnforceConstraints;
					}
					return ret;
				}
				return false;
			}
			set
			{
				CheckDisposed();
				if (_dataSetMode)
				{
					foreach (KeyValuePair<ConnectionFlavorBase, DataSet> kv in _dataSets)
					{
						kv.Value.EnforceConstraints = value;
					}
				}
			}
		}

		/// <summary>
		/// Obtient ou défini une valeur indiquant s'il faut ou non utilisé les connections paramétrées comme éttant transactable pour les requetes effectuées via les objecs DBC sinon la connection utiliser sera celle de la table concernausSql.
		/// </summary>
		public bool UseListConnectionsForDbcExec
		{
			get
			{
				return _useListConnectionsForDbcExec;
			}
			set
			{
				CheckDisposed();
				_useListConnectionsForDbcExec = value;
			}
		}

		private void ExecCommand(ExecCommandEventArgs e)
		{
			if (CommandRunning != null)
			{
				CommandRunning(this, e);
			}
		}

		private void CallIntegrityCheck()
		{
			foreach (KeyValuePair<ConnectionFlavorBase, List<SOLVEVAN_Table>> kv in _tables)
			{
				foreach (SOLVEVAN_Table t in kv.Value)
				{
					t.IntegrityCheck(_tables);
				}
			}
		}

		/// <summary>
		/// Sorts each connection's tables into four groups by role in that connection's DataSet
		/// relations. A table that is only a parent is a root, both parent and child is
		/// intermediate, only a child is a leaf, and neither is independent. With no relations at
		/// all, every table is independent.
		/// </summary>
		private void UpdateTableDictionaries()
		{
			List<DataTable> dts = new List<DataTable>();
			if (_independentTables == null)
			{
				_independentTables = new TableListByConnection();
			}
			else
			{
				_independentTables.DeepClear();
			}
			if (_leafTables == null)
			{
				_leafTables = new TableListByConnection();
			}
			else
			{
				_leafTables.DeepClear();
			}
			if (_rootTables == null)
			{
				_rootTables = new TableListByConnection();
			}
			else
			{
				_rootTables.DeepClear();
			}
			if (_intermediateTables == null)
			{
				_intermediateTables = new TableListByConnection();
			}
			else
			{
				_intermediateTables.DeepClear();
			}
			foreach (ConnectionFlavorBase c in _connections)
			{
				// A connection without a DataSet, such as one whose tables were added before
				// DataSetMode was turned on, is treated as having no relations.
				if (!_dataSets.ContainsKey(c) || _dataSets[c].Relations.Count == 0)
				{
					for (int i = 0; i < _tables[c].Count; i++)
					{
						if (!_independentTables.ContainsKey(c))
						{
							_independentTables.Add(c, new List<SOLVEVAN_Table>());
						}
						if (_independentTables[c] == null)
						{
							_independentTables[c] = new List<SOLVEVAN_Table>();
						}
						_independentTables[c].Add(_tables[c][i]);
					}
					continue;
				}
				for (int i = 0; i < _tables[c].Count; i++)
				{
					bool isParent = false;
					bool isChild = false;
					dts.Clear();
					for (int rel = 0; rel < _dataSets[c].Relations.Count; rel++)
					{
						if (_tables[c][i].GetTable() == _dataSets[c].Relations[rel].ParentTable)
						{
							isParent = true;
							dts.Add(_dataSets[c].Relations[rel].ChildTable);
						}
						if (!isChild)
						{
							isChild = _tables[c][i].GetTable() == _dataSets[c].Relations[rel].ChildTable;
						}
					}
					if (isParent)
					{
						if (!isChild)
						{
							_tables[c][i].SetIgnoreDelete(true);
							if (!_rootTables.ContainsKey(c))
							{
								_rootTables.Add(c, new List<SOLVEVAN_Table>());
							}
							if (_rootTables[c] == null)
							{
								_rootTables[c] = new List<SOLVEVAN_Table>();
							}
							_rootTables[c].Add(_tables[c][i]);
						}
						else
						{
							if (!_intermediateTables.ContainsKey(c))
							{
								_intermediateTables.Add(c, new List<SOLVEVAN_Table>());
							}
							if (_intermediateTables[c] == null)
							{
								_intermediateTables[c] = new List<SOLVEVAN_Table>();
							}
							// ctn ends as the position of the first child table found in the list,
							// or the list count otherwise. The table is still appended at the end,
							// so ctn does not affect the order.
							int ctn = _intermediateTables[c].Count;
							for (int w = 0; w < dts.Count && ctn == _intermediateTables[c].Count; w++)
							{
								for (int cur = 0; cur < _intermediateTables[c].Count; cur++)
								{
									if (dts[w] == _intermediateTables[c][cur])
									{
										ctn = cur;
										break;
									}
								}
							}
							_tables[c][i].SetIgnoreDelete(true);
							_intermediateTables[c].Add(_tables[c][i]);
						}
						continue;
					}
					if (!_leafTables.ContainsKey(c))
					{
						_leafTables.Add(c, new List<SOLVEVAN_Table>());
					}
					if (_leafTables[c] == null)
					{
						_leafTables[c] = new List<SOLVEVAN_Table>();
					}
					if (!_independentTables.ContainsKey(c))
					{
						_independentTables.Add(c, new List<SOLVEVAN_Table>());
					}
					if (_independentTables[c] == null)
					{
						_independentTables[c] = new List<SOLVEVAN_Table>();
					}
					// Only leaves and independents delete their rows during the first pass; other
					// tables wait for SaveRow.
					_tables[c][i].SetIgnoreDelete(false);
					if (isChild)
					{
						_leafTables[c].Add(_tables[c][i]);
					}
					else
					{
						_independentTables[c].Add(_tables[c][i]);
					}
				}
			}
		}


		/// <summary>
		/// Deletes are applied in reverse list order so later tables go before earlier ones. The
		/// RowUpdated handler is detached on failure so it is never left hooked to a table.
		/// </summary>
		private void SaveRow(List<SOLVEVAN_Table> tbls, ConnectionFlavorBase cnn = null)
		{
			_currentTable = null;
			try
			{
				for (int i = tbls.Count - 1; i >= 0; i--)
				{
					string.Concat(q.rw(46743), tbls[i].TableName);
					SaveRow_On(tbls[i], cnn);
				}
			}
			catch (Exception e)
			{
				if (_currentTable != null)
				{
					_currentTable.RowUpdated -= RowUpdateHandler;
					_currentTable = null;
				}
				throw e;
			}
		}

		private void SaveRow_On(SOLVEVAN_Table tbl, ConnectionFlavorBase cnn = null)
		{
			if (tbl == null)
			{
				throw new ArgumentNullException();
			}
			if (ConnexionManager.CancelCurrentSaveAction)
			{
				throw new OperationCanceledException();
			}
			DataRelation dr = null;
			string name = tbl.GetTable().TableName;
			_currentTable = tbl;
			_currentTable.RowUpdated += RowUpdateHandler;
			if (_dataSets != null)
			{
				if (_dataSets.ContainsKey(tbl.ConnectionObject))
				{
					// The relation looked up by this name joins a table to itself. When there is
					// no such relation, the plain DeleteSave overload is used.
					dr = _dataSets[tbl.ConnectionObject].Relations[string.Format(q.rw(46691), name, name)];
				}
			}
			if (dr != null)
			{
				_currentTable.DeleteSave(dr, cnn);
			}
			else
			{
				_currentTable.DeleteSave(cnn);
			}
			_currentTable.RowUpdated -= RowUpdateHandler;
			_currentTable = null;
		}

		/// <summary>
		/// In forward order a failure with several tables is recorded and swallowed, with
		/// _tableSaveSucceeded cleared so the caller can retry in reverse. It throws at once in
		/// reverse order, in DataSetMode, or with one table, preferring the first recorded
		/// exception.
		/// </summary>
		private void PrivateTableSave(List<SOLVEVAN_Table> tbls, IDataBaseInvoker invoker, ConnectionFlavorBase cnn = null)
		{
			CheckDisposed();
			_currentTable = null;
			_tableSaveSucceeded = true;
			try
			{
				if (_forwardOrder)
				{
					for (int i = 0; i < tbls.Count; i++)
					{
						string msg = q.rw(47525) + tbls[i].TableName;
						Log.WriteLog(LogEventType.DbCommand, msg, "", "");
						Table_Fill(tbls[i], invoker, cnn);
					}
				}
				else
				{
					for (int i = tbls.Count - 1; i >= 0; i--)
					{
						string msg = q.rw(48128) + tbls[i].TableName;
						Log.WriteLog(LogEventType.DbCommand, msg, "", "");
						Table_Fill(tbls[i], invoker, cnn);
					}
				}
			}
			catch (Exception e)
			{
				if (_currentTable != null)
				{
					_currentTable.RowUpdated -= RowUpdateHandler;
					_currentTable = null;
				}
				if (_forwardOrder)
				{
					_firstSaveException = e;
				}
				_tableSaveSucceeded = false;
				// A reverse-order failure rethrows the forward-pass exception because
				// _firstSaveException is only set in forward order.
				if (!_forwardOrder || _dataSetMode || tbls.Count == 1)
				{
					if (_firstSaveException != null)
					{
						Log.WriteLog(_firstSaveException, string.Empty, string.Empty, false);
						throw _firstSaveException;
					}
					Log.WriteLog(e, string.Empty, string.Empty, false);
					throw e;
				}
			}
		}

		private void Table_Fill(SOLVEVAN_Table tbl, IDataBaseInvoker invoker, ConnectionFlavorBase cnn = null)
		{
			try
			{
				if (tbl == null)
				{
					throw new ArgumentNullException();
				}
				if (ConnexionManager.CancelCurrentSaveAction)
				{
					throw new OperationCanceledException();
				}
				string name = tbl.GetTable().TableName;
				_currentTable = tbl;
				_currentTable.RowUpdated += RowUpdateHandler;
				DataRelation dr = null;
				if (_dataSets != null)
				{
					if (_dataSets.ContainsKey(tbl.ConnectionObject))
					{
						dr = _dataSets[tbl.ConnectionObject].Relations[string.Format(q.rw(51007), name, name)];
					}
				}
				if (dr != null)
				{
					_currentTable.FactorySave(dr, invoker, cnn);
				}
				else
				{
					_currentTable.FactorySave(invoker, cnn);
				}
				// The handler is detached only on success; on failure the catch in
				// PrivateTableSave does it through _currentTable.
				_currentTable.RowUpdated -= RowUpdateHandler;
				_currentTable = null;
			}
			catch (DBConcurrencyException dbce)
			{
				Log.WriteLine(q.rw(50982) + tbl.TableName + q.rw(50931));
				if (dbce.Row != null)
				{
					if (dbce.Row.Table != null)
					{
						if (dbce.Row.Table.Columns != null)
						{
							foreach (DataColumn dc in dbce.Row.Table.Columns)
							{
								if (dc != null)
								{
									string val = string.Empty;
									try
									{
										val = dbce.Row[dc].ToString();
									}
									catch { val = q.rw(50908); }
									Log.WriteLine(q.rw(50895) + dc.ColumnName + q.rw(50699) + val);
								}
							}
						}
					}
				}
				throw dbce;
			}
		}

		private void RowUpdateHandler(object sender, EventArgs e)
		{
			_rowsUpdatedCount++;
			OnRowUpdated();
		}

		private ConnectionFlavorBase GetConnection(DbCommand dbc)
		{
			// With the option on, a command whose connection matches a listed connection runs on
			// it. Otherwise the connection is taken from the command itself, which may return
			// null.
			if (UseListConnectionsForDbcExec)
			{
				foreach (ConnectionFlavorBase cnn in _connections)
				{
					if (cnn.IsConnection(dbc.Connection))
					{
						return cnn;
					}
				}
			}
			return ConnexionManager.ExtractConnectionObject(dbc);
		}

		private void CheckDisposed()
		{
			if (_disposed)
			{
				throw new ObjectDisposedException(q.rw(51421));
			}
		}

		/// <summary>
		/// Renvoyer une valeur indiquant si la Database est en cours d'enregistrement.
		/// </summary>
		public bool SaveInProcess { get { return _saveInProcess; } }

		/// <summary>
		/// Obtient ou défini une valeur indiquant si la Database doit être enregistrée dans un transactionscope.
		/// </summary>
		public bool SaveInTransactionScope { get { return _saveInTransactionScope; } set { _saveInTransactionScope = value; } }

		/// <summary>
		/// Obtient le token d'idendification de plusieurs base de données appartenant à la même instance de transaction.
		/// </summary>
		public byte[] TransactionScopeToken { get { byte[] token = null; if (System.Transactions.Transaction.Current != null) { token = System.Transactions.TransactionInterop.GetTransmitterPropagationToken(System.Transactions.Transaction.Current); } return token; } }

		/// <summary>
		/// When a CommandRunning handler supplies a result table, the command is bound to the
		/// saving connection and its transaction and fills that table. Otherwise it runs as a
		/// non-query and the affected row count is logged.
		/// </summary>
		private void ExecCommand(ConnectionFlavorBase cnn, DbCommand DBC)
		{
			ExecCommandEventArgs e = new ExecCommandEventArgs(DBC);
			ExecCommand(e);
			SP_DataTable dt = null;
			if (e.ResultDataTable != null)
			{
				dt = e.ResultDataTable;
				DBC.Connection = cnn.GetSavingConnection();
				DBC.Transaction = cnn.GetDbTransaction();
				cnn.GetSPTableEtDataAdapter(DBC, ref dt, false, false);
			}
			else
			{
				int aff = cnn.ExecDbCommandNonQuery(DBC, true);
				Log.WriteLog(LogEventType.DbCommand, q.rw(54542) + aff.ToString(), "", "");
			}
		}
	}
}
