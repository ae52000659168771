/*
 * Keeps a sortable, bindable list of view rows, one per workstation-path row, over three tables:
 * paths, path-to-group links and groups. The constructor joins them in one DataSet, linked on
 * WSP_ID and GRP_ID, hooks database cancel events so the list is rebuilt after a cancel, and fills
 * the list. Removing a view row also removes its group links and its path row. VerifyWay finds the
 * groups whose links changed and rebuilds their way rows through ReorderLinkPathPriority and the
 * recursive InsertWay. In preview mode it then records added and deleted path keys; in save mode
 * it replaces the company's stored way rows in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cn;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WorkshopDisplay;
using NormeLin.Plm.WsPath;
using NormeLin.Plm.WsPathGrp;
using NormeLin;
using System.Linq;
using NormeLin.Plm.Ws;

namespace NormeLin.Plm.WsPathViewView
{
    public partial class WsPathViewTable : SortableBindingList<WsPathViewRow>
    {
        #region PROPERTIES
        /// <summary>
        /// Connection types for the company, loaded once when the table is created.
        /// </summary>
        private ConnectionTypeCollection _connectionTypeCollection = ConnectionTypeCollection.GetAll();
        public ConnectionTypeCollection ConnectionTypeCollection
        {
            get
            {
                return _connectionTypeCollection;
            }
        }

        /// <summary>
        /// Databases this table has been registered with. It keeps cancel handlers from being
        /// attached twice, and VerifyWay adds the way table to its first entry.
        /// </summary>
        private List<SP_Database> _bradavanDataBase = new List<SP_Database>();

        private GrpFab_Row _grpFabFilter = null;
        /// <summary>
        /// A new value is pushed to every current row, and AddNew copies it into new rows, so all
        /// rows share one filter; setting the same value again does nothing.
        /// </summary>
        public GrpFab_Row GrpFabFilter
        {
            get { return _grpFabFilter; }
            set
            {
                if (_grpFabFilter != value)
                {
                    _grpFabFilter = value;
                    foreach (WsPathViewRow row in this)
                    {
                        row.GrpFabFilter = _grpFabFilter;
                    }
                }
            }
        }
		
		/// <summary>
		/// Parent id that Remove hands to RemoveItem for priority reordering; it is -1 outside a
		/// Remove call.
		/// </summary>
		private int _checkWspIdDeletion = -1;

		public WsPath_Table WsPathTable
        {
            get { return _wsPathTable; }
        }

        public WsPathGrp_Table WsPathGrpTable
        {
            get { return _wsPathGrpTable; }
        }

        public GrpFab_Table GrpFabTable
        {
            get { return _grpFabTable; }
        }

        /// <summary>
        /// Linear search by reference on the wrapped path row; returns null when no view row wraps
        /// it.
        /// </summary>
        public WsPathViewRow this[WsPath_Row wsPathRow]
        {
            get
            {
                WsPathViewRow foundRow = null;
                
                foreach (WsPathViewRow row in this)
                {
                    if (row.WsPathRow == wsPathRow)
                    {
                        foundRow = row;
                        break;
                    }
                }
                return foundRow;
            }
        }
		/// <summary>
		/// Always false unless the table was built company-wide. Selects the paths that share this
		/// row's WS1_ID and whose WS_PID matches that of the row's start workstation (a missing
		/// start or parent gives "is null"). The result is false only when more than one such path
		/// exists and more than one path also ends at this row's WS2_ID. Example: two paths leave
		/// workstation 5 and two paths end at 8, so the result is false; with one path from 5 it is
		/// true.
		/// </summary>
		public bool CanSetWspObl(WsPathViewRow row)
		{
			if (_wsPathLoadAllForCpy)
			{
				DataRow ws1Data = row.WsPathRow.DataRow.GetParentRow("WS_PATH_WS1_WSID");
				Ws_Row ws1Row = ws1Data == null ? null : (Ws_Row)ws1Data.ToSpRow();

				string filterWS1 = null;
                if (ws1Row == null || ObjectExtensions.IsNullOrDbNull(ws1Row.WS_PID))
                {
                    filterWS1 = "WS_PID is null";
                }
				else
                {
                    filterWS1 = string.Format("WS_PID = {0}", ws1Row.WS_PID);
                }
				

				string filterWS2 = null;
                if (ObjectExtensions.IsNullOrDbNull(row.WS1_ID))
                {
                    filterWS2 = "WS1_ID is null";
                }
				else
                {
                    filterWS2 = string.Format("WS1_ID = {0}", row.WS1_ID);
                }
				DataRow[] datasWsPath = _wsPathTableData.Select(string.Format("{0} and {1}", filterWS2, filterWS1));
                if (datasWsPath != null && datasWsPath.Length > 1)
				{
					var foundDatas = _wsPathTableData.Select("WS2_ID = " + row.WS2_ID);
					if (foundDatas != null && foundDatas.Length > 1)
					{
						return false;
					}
					else
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}

		public Ws_Table WsTable { get { return _wsTable; } set { _wsTable = value; } }

		/// <summary>
		/// Rebuilt on each read: deleted keys are kept only when no added key matches them by
		/// IsSameWay, so a way removed and then added again is not reported as deleted.
		/// </summary>
		public List<WsPathGroupKeyUtil> BradavanGrpFabDeleted
		{
			get
			{
				List<WsPathGroupKeyUtil> bradavanRes = new List<WsPathGroupKeyUtil>();

				foreach (WsPathGroupKeyUtil del in _bradavanGrpFabDel)
				{
					if (!_bradavanGrpFabAdd.Any(add => add.IsSameWay(del)))
					{
						bradavanRes.Add(del);
					}
				}

				return bradavanRes;
			}
		}

		#endregion PROPERTIES

		#region FIELDS
		private WsPath_Table _wsPathTable;
        private WsPathGrp_Table _wsPathGrpTable;
        private GrpFab_Table _grpFabTable;
		private Grp_Ws_Way_Table _grpWaysTable;
		/// <summary>
		/// Raw ADO.NET tables behind the three wrappers; every Select in the walk runs against
		/// these.
		/// </summary>
		private DataTable _wsPathTableData;
		private DataTable _wsPathGrpTableData;
        private DataTable _grpFabTableData;
		private DataSet _wsPathDataSet;
		private DataRelation _dataRelationWsPathWsPathGrpWspId;
		private DataRelation _dataRelationWsPathGrpGrpFabGrpId;

		/// <summary>
		/// Set once by the constructor; CanSetWspObl returns false unless it is true.
		/// </summary>
		private bool _wsPathLoadAllForCpy = false;

		internal DataRelation DataRelationWsPathWsPathGrpWspId { get { return _dataRelationWsPathWsPathGrpWspId; } }
		internal DataRelation DataRelationWsPathGrpGrpFabGrpId { get { return _dataRelationWsPathGrpGrpFabGrpId; } }

		private Ws_Table _wsTable;

		/// <summary>
		/// Ids gathered by VerifyWay from changed link rows; DeleteBradavanGrpFab leaves this list
		/// untouched, so it grows across calls.
		/// </summary>
		private List<int> _bradavanGrpFabModified = new List<int>();
		/// <summary>
		/// Keys recorded by VerifyWay in preview mode, each link key expanded with keys for
		/// neighbouring workstations by AddWSWaysGroupDictionary.
		/// </summary>
		private List<WsPathGroupKeyUtil> _bradavanGrpFabDel = new List<WsPathGroupKeyUtil>();
		private List<WsPathGroupKeyUtil> _bradavanGrpFabAdd = new List<WsPathGroupKeyUtil>(); 
		#endregion FIELDS

		/// <summary>
		/// Same as the full constructor with company-wide loading off.
		/// </summary>
		public WsPathViewTable(WsPath_Table wsPathTable, WsPathGrp_Table wsPathGrpTable, GrpFab_Table grpFabTable)
            : this(wsPathTable, wsPathGrpTable, grpFabTable, false)
        {
        }

        public WsPathViewTable(WsPath_Table wsPathTable, WsPathGrp_Table wsPathGrpTable, GrpFab_Table grpFabTable, bool loadAllForCompany)
        {
			_wsPathLoadAllForCpy = loadAllForCompany;
			_wsPathGrpTable = wsPathGrpTable;
            _wsPathTable = wsPathTable;
            _grpFabTable = grpFabTable;
            _wsPathTableData = wsPathTable.GetTable();
			_wsPathGrpTableData = wsPathGrpTable.GetTable();
            _grpFabTableData = grpFabTable.GetTable();
			// When the path table belongs to no DataSet, a new one is built holding all three
			// tables. It gets two relations: path to link on WSP_ID and group to link on GRP_ID.
			if (_wsPathTableData.DataSet == null)
			{
				_wsPathDataSet = new DataSet();
				_wsPathDataSet.Tables.Add(_wsPathTableData);
				_wsPathDataSet.Tables.Add(_wsPathGrpTableData);
                _wsPathDataSet.Tables.Add(_grpFabTableData);

                _dataRelationWsPathWsPathGrpWspId = new DataRelation("WsPathWsPathGrpWspId", _wsPathTableData.Columns["WSP_ID"], _wsPathGrpTableData.Columns["WSP_ID"]);
				_dataRelationWsPathGrpGrpFabGrpId = new DataRelation("WsPathGrpGrpFabGrpId", _grpFabTableData.Columns["GRP_ID"], _wsPathGrpTableData.Columns["GRP_ID"]);
				_wsPathDataSet.Relations.Add(_dataRelationWsPathGrpGrpFabGrpId);
				_wsPathDataSet.Relations.Add(_dataRelationWsPathWsPathGrpWspId);
			}
			else
			{
				// Otherwise the existing DataSet and its relations are reused by name. Cancel
				// handlers are attached only when the path table reports a database; with no
				// database, the relation fields stay null.
				SP_Database dataBase = wsPathTable.Database;
				if (dataBase != null)
				{
					_wsPathDataSet = _wsPathTableData.DataSet;
					_dataRelationWsPathWsPathGrpWspId = _wsPathDataSet.Relations["WsPathWsPathGrpWspId"];
					_dataRelationWsPathGrpGrpFabGrpId = _wsPathDataSet.Relations["WsPathGrpGrpFabGrpId"];

					if (!_bradavanDataBase.Contains(dataBase))
					{
						dataBase.BeforeCancel += ReloadTableRowsBeforeCancel;
						dataBase.AfterCancel += ReloadTableRowsAftercCancel;
						_bradavanDataBase.Add(dataBase);
					}
				}
            }
            // Rows are built only after the DataSet and relations exist, since view rows read
            // through them.
            ReloadTableRows();
        }

        #region METHODS
        /// <summary>
        /// List events are off during the rebuild, so bound controls get one reset rather than one
        /// event per row. Old view rows are disposed before the list is cleared.
        /// </summary>
        private void ReloadTableRows()
        {
            RaiseListChangedEvents = false;
            DisposeRows();
            this.Clear();
            foreach (WsPath_Row wsPathRow in _wsPathTable)
            {
                WsPathViewRow wsPathViewRow = new WsPathViewRow(this, wsPathRow);
                this.Add(wsPathViewRow);
            }
            RaiseListChangedEvents = true;
            ResetBindings();
        }

        /// <summary>
        /// RemoveItem, called by the base Remove, reads the parent id. The id is set back to -1
        /// afterwards, so removals made any other way reorder with -1.
        /// </summary>
        public bool Remove(WsPathViewRow wsPathRow, int parentId = -1)
		{
			_checkWspIdDeletion = parentId;
			var ret = base.Remove(wsPathRow);
			_checkWspIdDeletion = -1;
			return ret;
		}

		/// <summary>
		/// Links are removed back to front so indices stay valid while the collection shrinks.
		/// Priorities are reordered while the path row still exists, and the view row is disposed
		/// only after it has left the list.
		/// </summary>
		protected override void RemoveItem(int index)
		{
            WsPathViewRow wsPathViewRow = this[index];
			for (int i = wsPathViewRow.GrpFabLinkCollection.Count - 1; i >= 0; i--)
			{
                wsPathViewRow.GrpFabLinkCollection.Remove(wsPathViewRow.GrpFabLinkCollection[i]);
			}

			wsPathViewRow.ReorderAllPriority(_checkWspIdDeletion);
            _wsPathTable.Remove(wsPathViewRow.WsPathRow);
            base.RemoveItem(index);
            wsPathViewRow.Dispose();
        }

		#region CROSS REF DATABASE
		/// <summary>
		/// Constraints are suspended during a cancel, so rows in the linked tables can be restored
		/// in any order without relation checks failing.
		/// </summary>
		private void ReloadTableRowsBeforeCancel(object sender, System.EventArgs e)
		{
			_wsPathDataSet.EnforceConstraints = false;
		}

		/// <summary>
		/// After the cancel, constraints are checked again and the list is rebuilt, because view
		/// rows wrap rows the cancel may have restored or dropped.
		/// </summary>
		private void ReloadTableRowsAftercCancel(object sender, System.EventArgs e)
		{
			_wsPathDataSet.EnforceConstraints = true;
			ReloadTableRows();
		}
		#endregion CROSS REF DATABASE
		#region MANAGE OBLIGATORY
		/// <summary>
		/// Builds the way rows for one group. Candidate paths come from QuerySelectForGrp formatted
		/// with -1. For levels 1, 2, 3 and so on, it takes the first candidate with exactly one
		/// link in this group at that level, writes a level-0 start row for its start workstation,
		/// and lets InsertWay walk on from there. It stops at the first level with no match.
		/// Example: links at levels 1 and 2 start ways 1 and 2; level 3 finds nothing and ends the
		/// loop.
		/// </summary>
		private void ReorderLinkPathPriority(Grp_Ws_Way_Table ways, int grpId)
		{
			int way = 1;
			int startLevel = 0;
			int lev = 1;
			int wsFrom = 0;
			UsiWorkflow usi = UsiWorkflow.NotUseAnywhere;
			bool found = true;
			bool isFromInsideWs = false;
			WsPathGrp_Row wayRow = null;
			List<int> bradavanWsUseFirst = new List<int>();
			var query = QuerySelectForGrp;

			DataRow[] ownPaths = _wsPathTableData.Select(string.Format(query, -1));

			while (found)
			{
				wayRow = null;
				foreach (DataRow dr in ownPaths)
				{
					var wsPath = _wsPathGrpTableData.Select(string.Format("GRP_ID = {0} AND WSP_ID = {1} AND WSG_LEVEL = {2}", grpId, dr[GrpFab_Table.Col.WSP_ID_COL], lev));
					if (wsPath != null && wsPath.Length == 1)
					{
						wayRow = wsPath[0].ToSpRow<WsPathGrp_Row>();
						wsFrom = ObjectExtensions.ToInt32(dr[WsPath_Table.Col.WS1_ID_COL], 0);
						isFromInsideWs = ObjectExtensions.ToInt32(dr[WsPath_Table.Col.WS1_INSIDE_COL], 0) == 1;
						usi = (UsiWorkflow)ObjectExtensions.ToInt32(wsPath[0][WsPathGrp_Table.Col.WSG_USI_COL], 0);
						break;
					}
				}
				found = wayRow != null;
				if (found)
				{
					Grp_Ws_Way_Row newRow = new Grp_Ws_Way_Row(ways.GetTable());
					newRow.GRP_ID = grpId;
					newRow.GWW_LEVEL = startLevel;
					newRow.GWW_WAY = way;
					newRow.WS_ID = wsFrom;

					// The start row is obligatory when the path leaves from inside its workstation
					// or the workstation passes isWOSorTRANSFERT.
					if (isFromInsideWs || isWOSorTRANSFERT(wsFrom))
					{
						newRow.GWW_OBL = 1;
					}
					// A use-first-only start is recorded so that later visits in InsertWay get
					// NotUseAnywhere; the start itself stores NothingSelected.
					if (usi == UsiWorkflow.UseFirstOnly)
					{
						bradavanWsUseFirst.Add(wsFrom);
						usi = UsiWorkflow.NothingSelected;
					}
					newRow.GWW_USI = (int)usi;

					// Starts that pass isWsIdComposantOrSemiComposant are not added to the table,
					// but InsertWay still walks from them, with the start as nextWs.
					if (!isWsIdComposantOrSemiComposant(wsFrom))
					{
						ways.NewRow(newRow);
						InsertWay(ways, newRow, -1, bradavanWsUseFirst, ref way, -1, -1);
					}
					else
					{
						InsertWay(ways, newRow, -1, bradavanWsUseFirst, ref way, wsFrom, -1);
					}

					// The way number moves on only when rows were written under it, so a start
					// that produced nothing leaves the number for the next level.
					DataRow[] rows = ways.SelectDataRows("GRP_ID = " + grpId.ToString() + " AND GWW_WAY = " + way.ToString());
					if (rows != null && rows.Length != 0)
					{
						way++;
					}
					lev++;
				}
			}
		}

		/// <summary>
		/// Depth-first walk from fromRow's workstation (or parentWs when positive) along paths
		/// linked to the group, adding a row for each workstation reached. The shared ref way gives
		/// every fork a new number. loopWs names a workstation left from inside; when the walk
		/// returns to it, only paths with a destination count and their lowest link level is used
		/// first. nextWs makes the walk take paths leaving that workstation while rows still follow
		/// fromRow.
		/// </summary>
		private void InsertWay(Grp_Ws_Way_Table ways, Grp_Ws_Way_Row fromRow, int loopWs, List<int> bradavanWsUseFirst, ref int way, int nextWs, int parentWs)
		{
			int wsId = ObjectExtensions.ToInt32(fromRow.WS_ID, 0);
			if (parentWs > 0)
			{
				wsId = parentWs;
			}
			// Outside loop mode, finding the same workstation at the same level in the current way
			// means the walk has circled. It then throws, with the workstation id as the parameter
			// name.
			if (loopWs == -1)
			{
				if (ways.SelectDataRows(string.Format("GRP_ID = {0} AND GWW_WAY = {1} AND WS_ID = {2} AND GWW_LEVEL = {3}", fromRow.GRP_ID, way, wsId, fromRow.GWW_LEVEL)).Length != 0)
				{
					throw new ArgumentException(Traduction.TradWord("Workstation already used in this way"), wsId.ToString());
				}
			}

			int lev = 1;
			int wsTo = 0;
			bool found = true;
			bool isToInsideWs = false;
			bool pathToLast = true;
			UsiWorkflow usi = UsiWorkflow.NotUseAnywhere;
			bool noPathFound = true;
			int minLevel = -1;
			DataRow[] paths = null;
			string filterFrom = string.Format("WS1_ID = {0}", wsId);

			if (loopWs == wsId)
			{
				// Loop mode is used once here, by clearing loopWs, so deeper calls check for
				// duplicates again.
				paths = _wsPathTableData.Select(filterFrom + " AND WS2_ID IS NOT NULL");
				loopWs = -1;
				foreach (DataRow path in paths)
				{
					DataRow[] grpPaths = _wsPathGrpTableData.Select(string.Format("GRP_ID = {0} AND WSP_ID = {1}", fromRow.GRP_ID, path["WSP_ID"]));
					if (grpPaths != null && grpPaths.Length == 1)
					{
						if (minLevel < 0 || ObjectExtensions.ToInt32(grpPaths[0]["WSG_LEVEL"], 0) < minLevel)
						{
							minLevel = ObjectExtensions.ToInt32(grpPaths[0]["WSG_LEVEL"], 0);
						}
					}
				}
			}
			else if (nextWs > -1)
			{
				paths = _wsPathTableData.Select(string.Format("WS1_ID = {0}", nextWs));
			}
			else
			{
				paths = _wsPathTableData.Select(filterFrom);
			}

			// Levels are tried from 1 upward; at each level the first path with exactly one link
			// is taken. At the first level with no match, the scan jumps once to level 99.
			// pathToLast records whether lower levels matched, so a level-99 path forks only after
			// an earlier branch. Example: links at 1 and 99 mean level 1 extends the way, level 2
			// fails, and the 99 path forks a new way. With only a 99 link, it extends the current
			// way.
			while (found)
			{
				WsPathGrp_Row wsPathGrpRow = null;
				if (paths != null)
				{
					foreach (DataRow path in paths)
					{
						string filter = string.Empty;
						if (minLevel == -1)
						{
							filter = string.Format("GRP_ID = {0} AND WSP_ID = {1} AND WSG_LEVEL = {2}", fromRow.GRP_ID, path["WSP_ID"], lev);
						}
						else
						{
							filter = string.Format("GRP_ID = {0} AND WSP_ID = {1} AND WSG_LEVEL = {2}", fromRow.GRP_ID, path["WSP_ID"], minLevel);
						}
						DataRow[] grpPaths = _wsPathGrpTableData.Select(filter);
						if (grpPaths != null && grpPaths.Length == 1)
						{
							wsPathGrpRow = grpPaths[0].ToSpRow<WsPathGrp_Row>();
							wsTo = ObjectExtensions.ToInt32(path[WsPath_Table.Col.WS2_ID_COL], 0);
							// A path leaving from inside the current workstation turns on loop
							// mode for the recursive calls, which also skips their duplicate
							// check.
							if (ObjectExtensions.ToInt32(path[WsPath_Table.Col.WS1_INSIDE_COL], 0) == 1)
							{
								loopWs = wsId;
							}
							isToInsideWs = ObjectExtensions.ToInt32(path[WsPath_Table.Col.WS2_INSIDE_COL], 0) == 1;
							usi = (UsiWorkflow)ObjectExtensions.ToInt32(wsPathGrpRow.WSG_USI, 0);
							noPathFound = false;
							break;
						}
					}
				}

				found = wsPathGrpRow != null;
				if (found)
				{
					// A destination that passes isWsIdComposantOrSemiComposant gets no row. The
					// walk continues from fromRow with wsTo as nextWs, so the next rows sit
					// directly after fromRow.
					if (isWsIdComposantOrSemiComposant(wsTo))
					{
						// Forking: the shared way number goes up, and fromRow's way is copied into
						// it up to copyLevel. copyLevel is one lower when fromRow's workstation
						// passes isWsIdComposantOrSemiComposant, because rows after such a
						// workstation keep its level.
						if (lev > 1 & pathToLast)
						{
							way = way + 1;
							Grp_Ws_Way_Row copyRow = null;
							int copyLevel = ObjectExtensions.ToInt32(fromRow.GWW_LEVEL, 0);
							if (isWsIdComposantOrSemiComposant(ObjectExtensions.ToInt32(fromRow.WS_ID, 0)))
							{
								copyLevel--;
							}
							DataRow[] rows = ways.SelectDataRows(string.Format("GRP_ID = {0} AND GWW_WAY = {1} AND GWW_LEVEL <= {2}", fromRow.GRP_ID, fromRow.GWW_WAY, copyLevel));
							foreach (DataRow row in rows)
							{
								copyRow = new Grp_Ws_Way_Row(ways.GetTable());
								copyRow.GRP_ID = row["GRP_ID"];
								copyRow.GWW_LEVEL = row["GWW_LEVEL"];
								copyRow.GWW_WAY = way;
								copyRow.WS_ID = row["WS_ID"];
								copyRow.GWW_OBL = row["GWW_OBL"];
								copyRow.GWW_USI = row["GWW_USI"];
								ways.NewRow(copyRow);
							}
							// Only the last row copied is marked obligatory, and only when the
							// destination is entered from inside.
							if (isToInsideWs && copyRow != null)
							{
								copyRow.GWW_OBL = 1;
							}
						}
						InsertWay(ways, fromRow, loopWs, bradavanWsUseFirst, ref way, wsTo, -1);
					}
					else
					{
						if (lev > 1 & pathToLast)
						{
							way = way + 1;
							Grp_Ws_Way_Row copyRow = null;
							int copyLevel = ObjectExtensions.ToInt32(fromRow.GWW_LEVEL, 0);
							if (isWsIdComposantOrSemiComposant(ObjectExtensions.ToInt32(fromRow.WS_ID, 0)))
							{
								copyLevel--;
							}
							// Sorting by level makes the last copied row the fork point, which
							// gets its obligatory flag from whether the destination is entered
							// from inside.
							DataRow[] rows = ways.SelectDataRows(string.Format("GRP_ID = {0} AND GWW_WAY = {1} AND GWW_LEVEL <= {2}", fromRow.GRP_ID, fromRow.GWW_WAY, copyLevel), "GWW_LEVEL");
							foreach (DataRow row in rows)
							{
								copyRow = new Grp_Ws_Way_Row(ways.GetTable());
								copyRow.GRP_ID = row["GRP_ID"];
								copyRow.GWW_LEVEL = row["GWW_LEVEL"];
								copyRow.GWW_WAY = way;
								copyRow.WS_ID = row["WS_ID"];
								copyRow.GWW_OBL = row["GWW_OBL"];
								copyRow.GWW_USI = row["GWW_USI"];
								ways.NewRow(copyRow);
							}
							if (copyRow != null)
							{
								copyRow.GWW_OBL = isToInsideWs ? 1 : 0;
							}
						}
						else
						{
							// Without a fork, fromRow becomes obligatory when the destination is
							// entered from inside; a flag already set stays set.
							fromRow.GWW_OBL = (isToInsideWs || ObjectExtensions.ToInt32(fromRow.GWW_OBL, 0) == 1) ? 1 : 0;
						}

						// The new row is one level above fromRow, unless fromRow's workstation
						// passes isWsIdComposantOrSemiComposant, in which case it shares that
						// level.
						bool levelIncremented = false;
						Grp_Ws_Way_Row newRow = new Grp_Ws_Way_Row(ways.GetTable());
						newRow.GRP_ID = fromRow.GRP_ID;
						if (!isWsIdComposantOrSemiComposant(ObjectExtensions.ToInt32(fromRow.WS_ID, 0)))
						{
							newRow.GWW_LEVEL = ObjectExtensions.ToInt32(fromRow.GWW_LEVEL, 0) + 1;
							levelIncremented = true;
						}
						else
						{
							newRow.GWW_LEVEL = ObjectExtensions.ToInt32(fromRow.GWW_LEVEL, 0);
						}
						newRow.GWW_WAY = way;
						newRow.WS_ID = wsTo;

						if (isToInsideWs || isWOSorTRANSFERT(wsTo))
						{
							newRow.GWW_OBL = 1;
						}
						// The first visit to a use-first-only workstation stores NothingSelected
						// and records the id; later visits store NotUseAnywhere. Example:
						// workstation 12 reached by two branches gives NothingSelected on the
						// first row and NotUseAnywhere on the second.
						if (usi == UsiWorkflow.UseFirstOnly)
						{
							if (bradavanWsUseFirst.IndexOf(wsTo) >= 0)
							{
								usi = UsiWorkflow.NotUseAnywhere;
							}
							else
							{
								bradavanWsUseFirst.Add(wsTo);
								usi = UsiWorkflow.NothingSelected;
							}
						}
						newRow.GWW_USI = (int)usi;

						// Unknown and Aero workstations get no row, and a level raised for them is
						// lowered again so the next row takes their level. The walk still goes on
						// from them through newRow.
						var wsToRow = _wsTable.FindPrimaryKey(wsTo);
						if (wsToRow != null && ObjectExtensions.ToInt32(wsToRow.WS_TYP, 0) != (int)WsType.Aero)
						{
							ways.NewRow(newRow);
						}
						else if (levelIncremented)
						{
							newRow.GWW_LEVEL = ObjectExtensions.ToInt32(newRow.GWW_LEVEL, 0) - 1;
						}

						InsertWay(ways, newRow, loopWs, bradavanWsUseFirst, ref way, -1, -1);
					}

					// After a loop-mode pick, scanning resumes just above minLevel, and minLevel
					// is cleared so later passes use lev.
					if (minLevel > 0)
					{
						lev = minLevel;
						minLevel = -1;
					}
					if (lev < 99)
					{
						lev++;
					}
					else
					{
						found = false;
					}
				}
				else if (lev < 99)
				{
					pathToLast = lev > 1;
					lev = 99;
					found = true;
				}
			}

			// Dead end: while following nextWs, retry with it as the origin so the parent fallback
			// below applies to it. Otherwise, a workstation with a parent that isn't of type Wos
			// continues from its parent, with fromRow unchanged.
			if (noPathFound)
			{
				if (nextWs > 0)
				{
					InsertWay(ways, fromRow, loopWs, bradavanWsUseFirst, ref way, -1, nextWs);
					return;
				}
				var parentRow = _wsTable.FindPrimaryKey(wsId);
				if (parentRow != null && parentRow.WS_PID != (object)DBNull.Value && (WsType)parentRow.WS_TYP != WsType.Wos)
				{
					InsertWay(ways, fromRow, loopWs, bradavanWsUseFirst, ref way, -1, ObjectExtensions.ToInt32(parentRow.WS_PID, 0));
				}
			}
		}

		/// <summary>
		/// True when the workstation exists and its WS_TYPint is 9 or 99; an unknown id gives
		/// false.
		/// </summary>
		private bool isWOSorTRANSFERT(int pWs) {
			var wsrow = _wsTable.FindPrimaryKey(pWs);
			return wsrow != null && (wsrow.WS_TYPint == 9 || wsrow.WS_TYPint == 99);
		}


		/// <summary>
		/// True when the workstation exists and its WS_TYPint is 1000 or 2000; an unknown id gives
		/// false.
		/// </summary>
		private bool isWsIdComposantOrSemiComposant(int pWs)
		{
			var wsrow = _wsTable.FindPrimaryKey(pWs);
			return wsrow != null && ( wsrow.WS_TYPint == 1000 || wsrow.WS_TYPint == 2000);
		}
		#endregion MANAGE OBLIGATORY

		/// <summary>
		/// Disposes the view rows but leaves them in the list; callers clear it afterwards.
		/// </summary>
		private void DisposeRows()
        {
            foreach (WsPathViewRow wsPathViewRow in this)
            {
                wsPathViewRow.Dispose();
            }
        }

		/// <summary>
		/// Clears the added and deleted keys only; the modified id list is kept.
		/// </summary>
		public void DeleteBradavanGrpFab()
		{
			_bradavanGrpFabAdd.Clear();
			_bradavanGrpFabDel.Clear();
		}
        #endregion METHODS



		/// <summary>
		/// Registers the three tables and cancel handlers with a database that is not yet known and
		/// not in DataSet mode; any other database is left unchanged.
		/// </summary>
		public void AddToDataBase(SP_Database dataBase)
		{
			if (!_bradavanDataBase.Contains(dataBase))
			{
				if (!dataBase.DataSetMode)
				{
					_bradavanDataBase.Add(dataBase);
					dataBase.Add(_grpFabTable);
					dataBase.Add(_wsPathTable);
					dataBase.Add(_wsPathGrpTable);
					dataBase.BeforeCancel += ReloadTableRowsBeforeCancel;
					dataBase.AfterCancel += ReloadTableRowsAftercCancel;
				}
			}
		}

		/// <summary>
		/// Undoes AddToDataBase and also removes the way table if VerifyWay created it.
		/// </summary>
		public void RemoveFromDataBase(SP_Database dataBase)
		{
			if (_bradavanDataBase.Contains(dataBase))
			{
				_bradavanDataBase.Remove(dataBase);
				dataBase.Remove(_wsPathGrpTable);
				dataBase.Remove(_grpFabTable);
				dataBase.Remove(_wsPathTable);
				dataBase.BeforeCancel -= ReloadTableRowsBeforeCancel;
				dataBase.AfterCancel -= ReloadTableRowsAftercCancel;

				if (_grpWaysTable != null)
				{
					dataBase.Remove(_grpWaysTable);
				}
			}
		}

		/// <summary>
		/// Returns the first row whose WSP_ID equals wspId, or null.
		/// </summary>
		public WsPathViewRow FindByWspId(int wspId)
        {
            WsPathViewRow found = null;
            foreach (WsPathViewRow row in this)
            {
                if (Convert.ToInt32(row.WSP_ID) == wspId)
                {
                    found = row;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// A row with a null start matches only when startWorkstationId is 0 or less; otherwise the
        /// start must match exactly. Example: FindByWsId(0, 8) finds a path with no start that ends
        /// at 8.
        /// </summary>
        public WsPathViewRow FindByWsId(int startWorkstationId, int endWorkstationId)
        {
            WsPathViewRow found = null;
            foreach (WsPathViewRow row in this)
            {
                bool isNull = row.WS1_ID == DBNull.Value || row.WS1_ID == null;
				if (isNull ? startWorkstationId > 0 : Convert.ToInt32(row.WS1_ID) != startWorkstationId)
				{
					continue;
				}
                if (Convert.ToInt32(row.WS2_ID) == endWorkstationId)
                {
                    found = row;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// The path row enters the path table before it is wrapped, so the view row and the table
        /// agree; adding the row raises a list change.
        /// </summary>
        public WsPathViewRow AddNew(object ws1Id, object ws2Id)
        {
			var wsPathRow = new WsPath_Row(_wsPathTable.GetTable());
			wsPathRow.WS1_ID = ws1Id;
			wsPathRow.WS2_ID = ws2Id;
			_wsPathTable.NewRow(wsPathRow);
            WsPathViewRow newRow = new WsPathViewRow(this, wsPathRow);
			newRow.GrpFabFilter = _grpFabFilter;
			this.Add(newRow);
			return newRow;
		}
		#region MANAGE OBLIGATORY
		/// <summary>
		/// In preview mode (save false) it runs only when link rows changed or
		/// IsObligatoryLinkUpdate reports a change. Ids read from each link row's WSP_ID go into
		/// the modified list, which is later matched against GRP_ID of way rows and groups. In save
		/// mode every link row is processed.
		/// </summary>
		public void VerifyWay(bool save)
		{
			int modifiedId;
			WsPathGroupKeyUtil key;
			DataRow foundRow;
			bool hasChanged = false;

			DataTable changes = _wsPathGrpTableData;

			if (save == false)
			{
				changes = _wsPathGrpTableData.GetChanges();
				hasChanged = changes != null && changes.Rows.Count > 0;
				if (!hasChanged)
				{
					hasChanged = _wsPathTable.IsObligatoryLinkUpdate();
				}
				if (hasChanged)
				{
					// When only IsObligatoryLinkUpdate reported a change, GetChanges gave null, so
					// the whole link table is used.
					if (changes == null)
					{
						changes = _wsPathGrpTableData;
					}
				}
			}

            if ((hasChanged || save))
			{
                foreach (DataRow wspGrpUpdatedRow in changes.Rows)
                {
                    // Deleted rows can only be read through their Original version.
                    if (wspGrpUpdatedRow.RowState == DataRowState.Deleted || wspGrpUpdatedRow.RowState == DataRowState.Detached)
                    {
                        modifiedId = ObjectExtensions.ToInt32(wspGrpUpdatedRow[WsPathGrp_Table.Col.WSP_ID_COL, DataRowVersion.Original], 0);
                    }
                    else
                    {
                        modifiedId = ObjectExtensions.ToInt32(wspGrpUpdatedRow[WsPathGrp_Table.Col.WSP_ID_COL], 0);
                    }
                    if (_bradavanGrpFabModified.IndexOf(modifiedId) < 0)
                    {
                        _bradavanGrpFabModified.Add(modifiedId);
                    }
                }

                // The way table is loaded on first use. In preview mode it is added to the first
                // registered database so that database's cancel covers it.
                if (_grpWaysTable == null)
                {
                    _grpWaysTable = Grp_Ws_Way_Factory.GetTblByCpyId(CurrentCompany.ID);

                    if (!save)
                    {
                        _bradavanDataBase[0].Add(_grpWaysTable);
					}
				}
				// InsertWay and the type checks look up workstations here, so it must be loaded
				// before any rebuild.
				if (_wsTable == null)
				{
					_wsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID, false, false, false, false);
				}
				if (!save)
				{
					// ToList takes a snapshot, so rows can be removed from the table while
					// looping.
					foreach (Grp_Ws_Way_Row wayRow in _grpWaysTable.Where(way => _bradavanGrpFabModified.Contains(ObjectExtensions.ToInt32(way.GRP_ID, 0))).ToList())
					{
						_grpWaysTable.Remove(wayRow);
					}
						
					foreach (GrpFab_Row grp in _grpFabTable.Where(grp => _bradavanGrpFabModified.Contains(ObjectExtensions.ToInt32(grp.GRP_ID, 0))).ToList())
					{
						ReorderLinkPathPriority(_grpWaysTable, ObjectExtensions.ToInt32(grp.GRP_ID, 0));
					}

					DataTable changes2 = _wsPathTableData.GetChanges();

					foreach (DataRow row in changes.Rows)
					{
						key = new WsPathGroupKeyUtil(row);

						// The path is looked up among current rows first. A deleted path is
						// missing from the default Select, so it is then searched among deleted
						// rows of the path changes.
						foundRow = _wsPathTableData.Select("WSP_ID = " + key.WsPathId.ToString()).FirstOrDefault();

						if (foundRow == null)
						{
							foundRow = changes2.Select("WSP_ID = " + key.WsPathId.ToString(), "", DataViewRowState.Deleted).FirstOrDefault();
						}

						if (foundRow != null)
						{
							if (foundRow.RowState == DataRowState.Deleted)
							{
								key.WsIdSrc = ObjectExtensions.ToInt32(foundRow[WsPath_Table.Col.WS1_ID_COL, DataRowVersion.Original], -1);
								key.WsIdDest = ObjectExtensions.ToInt32(foundRow[WsPath_Table.Col.WS2_ID_COL, DataRowVersion.Original], -1);
							}
							else
							{
								key.WsIdSrc = ObjectExtensions.ToInt32(foundRow[WsPath_Table.Col.WS1_ID_COL], -1);
								key.WsIdDest = ObjectExtensions.ToInt32(foundRow[WsPath_Table.Col.WS2_ID_COL], -1);
							}
						}

						// Each key, expanded by AddWSWaysGroupDictionary, goes to the deleted list
						// or the added list according to its deleted flag.
						if (key.IsDeleted)
						{
							AddWSWaysGroupDictionary(_bradavanGrpFabDel, key, row);
						}
						else
						{
							AddWSWaysGroupDictionary(_bradavanGrpFabAdd, key, row);
						}
					}
				}
				else
				{
					// Save mode: all way rows are deleted and rebuilt for every group. Then the
					// stored rows are deleted, the new ones bulk-inserted and the detail rows of
					// modified groups updated, all in one transaction. Commit runs only if all
					// three succeed, and the finally block disposes the manager either way.
					_grpWaysTable.Delete(false);
					foreach (GrpFab_Row grp in _grpFabTable)
					{
						ReorderLinkPathPriority(_grpWaysTable, ObjectExtensions.ToInt32(grp.GRP_ID, 0));
					}
					
					var secuManager = new DbTransactionManager(ConnexionManager.PlmMain);

					try
					{
						ConnexionManager.PlmMain.ExecDbCommandNonQuery(Grp_Ws_Way_Factory.QueryDeleteWayForCompany(CurrentCompany.ID), false);
						ConnexionManager.PlmMain.SaveBulk(_grpWaysTable, "Insert Obligatory Link info", true);
						
						Fabdet_Factory.UpdateFabdetForGrpList(_bradavanGrpFabModified);
						secuManager.Commit();
					}
					finally
					{
						if (secuManager != null)
						{
							secuManager.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects distinct workstation ids reached from pWs. QueryWorkCondition is formatted with
		/// one column name and pWs, and the other column of each match is taken, skipping nulls and
		/// repeats. isSupp swaps the two columns. Each level adds one more step through recursion.
		/// Union builds a new list, so the list being looped over is not changed. Example: level 0
		/// returns direct neighbours only; level 1 adds their neighbours.
		/// </summary>
		private List<int> GetNextWsFromPathRec(int pWs, int level, bool isSupp)
		{
			string defAttribut = isSupp ? Grp_Ws_Way_Table.Col.WS_ID_COL : Grp_Ws_Way_Table.Col.WS2_ID_COL;
			string revertAttribut = isSupp ? Grp_Ws_Way_Table.Col.WS2_ID_COL : Grp_Ws_Way_Table.Col.WS_ID_COL; 
			List<int> bradavanResinit = new List<int>();
			List<int> bradavanRes = null;

			string query = QueryWorkCondition;

			var pathRows = _wsPathTableData.Select(string.Format(query, defAttribut, pWs));
			int ws = -1;
			foreach (DataRow wsPath in pathRows)
			{
				if (wsPath[revertAttribut] != DBNull.Value)
				{
					ws = ObjectExtensions.ToInt32(wsPath[revertAttribut], 0);
					if (bradavanResinit.IndexOf(ws) >= 0)
					{
						continue;
					}
					bradavanResinit.Add(ws);
				}
			}

			if (level <= 0) return bradavanResinit;

			bradavanRes = bradavanResinit;
			foreach (int wsLoop in bradavanResinit)
			{
				List<int> bradavanLoop = GetNextWsFromPathRec(wsLoop, level - 1, isSupp);
				if (bradavanLoop != null && bradavanLoop.Count > 0)
				{
					bradavanRes = bradavanRes.Union(bradavanLoop).ToList();
				}
			}

			return bradavanRes;
		}
		
		/// <summary>
		/// Adds the key itself, then a key from each workstation reached from its source to its
		/// destination, and a key from its destination to each workstation reached from there.
		/// Every new key is built from the same link row, with a depth of 20.
		/// </summary>
		private void AddWSWaysGroupDictionary(List<WsPathGroupKeyUtil> pBradavanGrpFabReorder, WsPathGroupKeyUtil pGrpCurrent, DataRow pGrpRow)
		{
			pBradavanGrpFabReorder.Add(pGrpCurrent);

			List<int> bradavanWsFrom = GetNextWsFromPathRec(pGrpCurrent.WsIdSrc, 20, true);
			if (bradavanWsFrom != null && bradavanWsFrom.Count > 0)
			{
				foreach (int ws in bradavanWsFrom)
				{
					WsPathGroupKeyUtil newKeyFrom;
					newKeyFrom = new WsPathGroupKeyUtil(pGrpRow);
					newKeyFrom.WsIdSrc = ws;
					newKeyFrom.WsIdDest = pGrpCurrent.WsIdDest;
					pBradavanGrpFabReorder.Add(newKeyFrom);
				}
			}

			List<int> bradavanWsTo = GetNextWsFromPathRec(pGrpCurrent.WsIdDest, 20, false);
			if (bradavanWsTo != null && bradavanWsTo.Count > 0)
			{
				foreach (int ws in bradavanWsTo)
				{
					WsPathGroupKeyUtil newKeyTo;
					newKeyTo = new WsPathGroupKeyUtil(pGrpRow);
					newKeyTo.WsIdSrc = pGrpCurrent.WsIdDest;
					newKeyTo.WsIdDest = ws;
					pBradavanGrpFabReorder.Add(newKeyTo);
				}
			}
		}

        /// <summary>
        /// True when the filtered group has a link whose path ends at wsId; false when no group
        /// filter is set.
        /// </summary>
        public bool WsUseForGrp(int wsId)
        {
			if (_grpFabFilter == null) return false;

            DataRow[] wspGrpRows = _wsPathGrpTableData.Select("GRP_ID = " + ObjectExtensions.ToInt32(_grpFabFilter.GRP_ID, 0).ToString());
            DataRow wspRow = null;
            for (int i = 0; i < wspGrpRows.Length; i++)
            {
                wspRow = wspGrpRows[i].GetParentRow(_dataRelationWsPathWsPathGrpWspId);
                if (wspRow != null && ObjectExtensions.ToInt32(wspRow.ToSpRow<WsPath_Row>().WS2_ID, 0) == wsId)
                {
                    return true;
                }
            }
            return false;
        }
		#endregion MANAGE OBLIGATORY
	}
}
