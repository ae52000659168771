/*
 * Table<T> is a sortable binding list of Row items that also carries the database-side state of
 * one table: the table name and key, its column lists, connection objects, cached historical data,
 * and filter and sort state. Databases are kept in a list used as a stack. The explicit
 * SOLVEVAN_Table.Database setter pushes and pops entries, and the public Database property always
 * reads the newest one. Setting Filter stores the expression and reruns DoFilterAndSort. Setting
 * PendingChanges raises OnPendingChangesChanged only while list-change events are enabled.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using NormeLin.BackupLight;
using NormeLin.MetaData;
using NormeLin.SelectMonitor;
using NormeLin.Tbl_Histo_Rev;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq.Expressions;

namespace NormeLin
{
  //! A table containing a collection of row 

  /**  This class matches with the database tables
    Every instance know its database and its datatable.
  */

  [DebuggerDisplay("TableName={this.TableName}, Count={this.Count}")]
  public partial class Table<T> : SortableBindingList<T>, IMetaDataTable, SOLVEVAN_Table where T : Row
  {
    public const string USR_IDC = "USR_IDC";
    public const string USR_IDM = "USR_IDM";
    public const string DATC = "DATC";
    public const string DATM = "DATM";
    public const string TBH_ID = "TBH_ID";

    private SP_DataTable _HistoDataTable;
    public SP_DataTable HistoDataTable
    {
      get
      {
        // The historical data is fetched on first access by passing this table to the factory, and
        // later reads reuse the cached result. If the factory returns null, the next read calls it
        // again.
        if (_HistoDataTable == null)
        {
          _HistoDataTable = Tbl_Histo_Rev.Tbl_Histo_Rev_Factory.GetHistoricalDataForTable(this);
        }
        return _HistoDataTable;
      }
    }

    private HistoData _HistoData;
    public HistoData HistoData
    {
      get { return _HistoData; }
      set { _HistoData = value; }
    }


    private IDataBaseInvoker _DataBase;
    private IndexTableCollection _DataTables;

    private MetaDataTableManager _MetaDataTableManager;

    protected ConnectionFlavorBase connectionObject;
    protected ConnectionFlavorBase initialConnectionObject;

    //Obsolete: for the execution of db row command (pgm)
    protected SortableBindingList<DbRowCommand> dbRowCommandExecBeforeCollection;
    protected SortableBindingList<DbRowCommand> dbRowCommandExecAfterCollection;


    //!protected strings


    /**! Primary key 
       Example:_ChampId = "ART_ID"
    */
    protected string sChampId = string.Empty;

    /**! Table Name
       Example:_Nomtable = "TABLE_ARTICLE"
    */
    protected string nomTable;

    /**! List of all the columns we want to save. */
    protected List<string> bradavanHistoColumns;
    /**! List of all the columns of the table 
     */
    protected List<string> bradavanColumn;
    /**! Standard columns: _Id, _Libelle1, _Libelle2, _ArchivedNum. */
    protected List<string> bradavanStandardColumn;
    /**! List of primary key. */
    protected List<string> bradavanKey;



    private SP_DataTable _DataTableForFilterColumn;
    private DataTable _viewDataTable;
    private DataRelation viewDataRelationWithController;
    private int _originalCount;
    private bool _bRaisePropertyChanged = false;
    private bool _bRaiseDataColumnChanged = false;
    private PropertyDescriptor _sortProperty = null;
    private ListSortDescriptionCollection _sortDescriptions = null;
    private ListSortDirection _sortDirection = ListSortDirection.Ascending;
    private string _filter = null;
    private string _sort = null;
    private bool _isFiltered = false;
    private List<T> _hiddenItems = null;
    private string[] _columnListNotToSpoolKey;

    private bool _IgnoreDeleteRows = false;

    private bool _PendingChanges = false;

    /// <summary>
    /// This list acts as a stack and must be assigned before Database or the interface setter is
    /// used, or both will throw a NullReferenceException.
    /// </summary>
    private List<SP_Database> _Databases;

    private string _virtualFilter;
    private bool _isRejectChanges;
    private SelectMonitorManager _selectMonitorManager;
    private bool _bState;

    /// <summary>
    /// Assigning a non-null database pushes it, and assigning null pops the newest one. Popping an
    /// empty stack does nothing. For example, after setting A, then B, then null, Database returns
    /// A.
    /// </summary>
    SP_Database SOLVEVAN_Table.Database
    {
      get { return this.Database; }
      set
      {
        if (value != null)
        {
          _Databases.Add(value);
        }
        else if (_Databases.Count > 0)
        {
          _Databases.RemoveAt(_Databases.Count - 1);
        }
      }
    }

    /// <summary>
    /// Return the Database. The Database is stored in a stack. This will always return the last one.
    /// </summary>
    public SP_Database Database
    {
      // Returns null when no database has been pushed.
      get
      {
        if (_Databases.Count > 0)
        {
          return _Databases[_Databases.Count - 1];
        }
        return null;
      }
    }


    public ConnectionFlavorBase ConnectionObject
    {
      get { return this.connectionObject; }
      set { this.connectionObject = value; }

    }


    public string VirtualFilter
    {
      get { return _virtualFilter; }
      set { _virtualFilter = value; }
    }

    public bool IsRejectChanges
    {
      get { return _isRejectChanges; }
    }

    public bool PendingChanges
    {
      get { return _PendingChanges; }
      // Public: NormeLin.Base's Storage_Factory clears it on a table it has just loaded.
      set
      {
        // Assigning the current value again raises nothing.
        if (_PendingChanges != value)
        {
          // While RaiseListChangedEvents is false, the assignment is dropped entirely: the flag
          // keeps its old value and no notification is sent.
          if (this.RaiseListChangedEvents)
          {
            _PendingChanges = value;
            OnPendingChangesChanged();
          }
        }
      }
    }


    public bool bRaisePropertyChanged { get { return _bRaisePropertyChanged; } set { _bRaisePropertyChanged = value; } }
    public bool bRaiseDataColumnChanged { get { return _bRaiseDataColumnChanged; } set { _bRaiseDataColumnChanged = value; } }

    /// <summary>
    /// Reporting true tells bound consumers that they may set Filter on this list.
    /// </summary>
    public override bool SupportsFiltering
    {
      get
      {
        return true;
      }
    }

    public override string Filter
    {
      get
      {
        return _filter;
      }
      set
      {
        // Reassigning the same expression skips the refilter.
        if (_filter != value)
        {
          // If filtering with the new expression throws, the exception is swallowed. The filter is
          // then cleared and the list refiltered without it. An exception from that second
          // DoFilterAndSort call is not caught and reaches the caller.
          try
          {
            _filter = value;

            DoFilterAndSort();
          }
          catch
          {
            _filter = null;
            DoFilterAndSort(); ;
          }
        }
      }
    }

    /// <summary>
    /// Stays null until sort descriptions are assigned by sorting code; nothing shown here sets it.
    /// </summary>
    public override ListSortDescriptionCollection SortDescriptions
    {
      get
      {
        return _sortDescriptions;
      }
    }

    public bool IsFiltered
    {
      get { return _isFiltered; }
    }

    public bool IgnoreDeleteRows
    {
      get { return _IgnoreDeleteRows; }
      set { _IgnoreDeleteRows = value; }
    }

    public PropertyDescriptor SortProperty
    {
      get { return _sortProperty; }
    }

    public ListSortDirection SortDirection
    {
      get { return _sortDirection; }
    }

    public event AfterInsertRowInDatabase OnAfterInsertRowInDatabase;

    public event EventHandler RowUpdated;


    /// <summary>
    /// This event will be fired when the a "Cell" change
    /// </summary>
    public event DataColumnChangeEventHandler RowDataColumnChange;

    /// <summary>
    /// This event will be fired when the a "Row" change
    /// </summary>
    public event DataRowChangeEventHandler DataRowChange;

    public string TableName { get { return nomTable; } }

    public string ChampId
    {
      get { return this.sChampId; }
    }

    public List<string> BradavanKeyColumns
    {
      get { return this.bradavanKey; }
    }

    public List<string> BradavanStdColumns
    {
      get { return this.bradavanStandardColumn; }
    }

    public List<string> BradavanColumns
    {
      get { return this.bradavanColumn; }
    }

    public List<string> BradavanHistoColumns
    {
      get { return this.bradavanHistoColumns; }
    }

    /// <summary>
    /// These two properties expose the before and after command collections that the comment above
    /// marks obsolete.
    /// </summary>
    public SortableBindingList<DbRowCommand> DbRowCommandExecBeforeCollection
    {
      get { return dbRowCommandExecBeforeCollection; }
      set { dbRowCommandExecBeforeCollection = value; }
    }

    public SortableBindingList<DbRowCommand> DbRowCommandExecAfterCollection
    {
      get { return dbRowCommandExecAfterCollection; }
      set { dbRowCommandExecAfterCollection = value; }
    }

    public System.Data.Common.DbDataAdapter DbDataAdapter
    {
      // Returns null when no filter-column data table has been set.
      get { return this._DataTableForFilterColumn?.DbDataAdapter ?? null; }

    }

    #region IBindingListView Members

    /// <summary>
    /// Reporting support for searching and sorting lets BindingList consumers call the Find and
    /// ApplySort paths.
    /// </summary>
    protected override bool SupportsSearchingCore
    {
      get { return true; }
    }

    protected override bool SupportsSortingCore
    {
      get { return true; }
    }

    /// <summary>
    /// The sort flag comes from isSorted, while the property and direction below return the same
    /// fields as the public SortProperty and SortDirection, so both views of the sort stay in step.
    /// </summary>
    protected override bool IsSortedCore
    {
      get { return isSorted; }
    }

    protected override PropertyDescriptor SortPropertyCore
    {
      get { return _sortProperty; }
    }

    protected override ListSortDirection SortDirectionCore
    {
      // Defaults to Ascending until a sort sets another direction.
      get { return _sortDirection; }
    }
    #endregion
  }
}
