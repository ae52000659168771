/*
 * StockViewTable keeps a bindable list of stock view rows in step with a Neststk_Table. It
 * rebuilds the list from that table: each stock row with a positive quantity becomes a StockItem,
 * and its child rows under the DATANST_STOCK_RABOUTAGE relation become StockItemRab elements.
 * Edits made through the list are written back to the table. Adding an item creates a new stock
 * row, removing one deletes its stock row or zeroes its quantity, and setting Filter or replacing
 * the table triggers a full rebuild. The constructor subscribes to the nesting row's
 * PropertyChanged to keep NestingType current, and Dispose unhooks it and drops the table
 * references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Nesting;
using SP_DataRow = NormeLin.SP_DataRow;
namespace NormeLin.Plm.StockView;
public partial class StockViewTable : SortableExpandBindingList<StockViewRow, StockItem, StockItemRab>, IDisposable, IBindingListView, IBindingList, IList, ICollection, IEnumerable
{
	/// <summary>
	/// Backing field for DeleteEmptyButtWelding, true by default; the setter only assigns when the
	/// value differs.
	/// </summary>
	private bool strNoDelEmptyButtWeld = true;
	private Neststk_Table neststkTable;
	private NestDorrevikRab_Table neststkRabTable;
	private Nesting_Row nestingRow;
	private Equivalence_Table equivalenceTable;
	/// <summary>
	/// True only while BuildTable or ClearWithoutBaseEffect is running, and exposed through
	/// InitMode.
	/// </summary>
	private bool isInit;
	private NestingType nestingType;
	private Profile_Table profiletable;
	private Material_Table materialtable;
	private bool gestStorage;
	/// <summary>
	/// Defaults to -1; when greater than 0, BuildNewRow sets NST_TYP to 0 on every freshly created
	/// stock row.
	/// </summary>
	private int lnkIdBranoLia = -1;
	/// <summary>
	/// Starts as Undefined, which IsDisplayUnitDefined tests for; only ChangeDisplayUnit replaces
	/// it.
	/// </summary>
	private Unite displayUnit = Unite.Undefined;
	/// <summary>
	/// Backing delegate for the RowDeleted event, invoked by OnRowDeleted.
	/// </summary>
	private ListChangedEventHandler eventhandler;
	private string strDebugQuery;
	private ProfileEquality_Table profileequalitytable;
	/// <summary>
	/// Null by default; BuildNewRow reads it with GetValueOrDefault, so null gives the StockType
	/// value 0.
	/// </summary>
	private StockType? defaultStockType;

	public string DebugQuery
	{
		get
		{
			return strDebugQuery;
		}
		set
		{
			strDebugQuery = value;
		}
	}

	/// <summary>
	/// Reads and writes the stock table's own Filter; assigning a different value rebuilds the
	/// whole list, while assigning the current value does nothing.
	/// </summary>
	public override string Filter
	{
		get
		{
			return neststkTable.Filter;
		}
		set
		{
			if (neststkTable.Filter != value)
			{
				neststkTable.Filter = value;
				BuildTable();
			}
		}
	}

	public override bool SupportsFiltering => true;

	public bool InitMode => isInit;

	public Nesting_Row NestingRow => nestingRow;

	public Neststk_Table NestDorrevikTable
	{
		get
		{
			return neststkTable;
		}
		set
		{
			neststkTable = value;
		}
	}

	public NestDorrevikRab_Table NestDorrevikRabTable
	{
		get
		{
			return neststkRabTable;
		}
		set
		{
			neststkRabTable = value;
		}
	}

	public Equivalence_Table EquivalenceTable => equivalenceTable;

	public NestingType NestingType => nestingType;

	/// <summary>
	/// True only for Mebview nestings and only when Param.MebDistinctMaterial is set; every other
	/// nesting type gives false.
	/// </summary>
	public bool DistinctMaterial
	{
		get
		{
			if (nestingType == NestingType.Mebview)
			{
				return Param.MebDistinctMaterial;
			}
			return false;
		}
	}

	public bool DistinctTreatment
	{
		get
		{
			if (nestingType == NestingType.Mebview)
			{
				return Param.MebDistinctTreatment;
			}
			return false;
		}
	}

	public bool DeleteEmptyButtWelding
	{
		get
		{
			return strNoDelEmptyButtWeld;
		}
		set
		{
			if (strNoDelEmptyButtWeld != value)
			{
				strNoDelEmptyButtWeld = value;
			}
		}
	}

	public Profile_Table ProfileTable
	{
		get
		{
			return profiletable;
		}
		set
		{
			profiletable = value;
		}
	}

	public Material_Table MaterialTable
	{
		get
		{
			return materialtable;
		}
		set
		{
			materialtable = value;
		}
	}

	public bool GestStorage
	{
		get
		{
			return gestStorage;
		}
		set
		{
			gestStorage = value;
		}
	}

	public int LnkIdBranoLia
	{
		get
		{
			return lnkIdBranoLia;
		}
		set
		{
			lnkIdBranoLia = value;
		}
	}

	public Unite DisplayUnit => displayUnit;

	/// <summary>
	/// Add and remove use a compare-exchange loop: read the current delegate, build the combined or
	/// reduced one, and swap it in only if no other thread changed it meanwhile, otherwise retry,
	/// so concurrent subscriptions are not lost.
	/// </summary>
	public event ListChangedEventHandler RowDeleted
	{
		add
		{
			ListChangedEventHandler listChangedEventHandler = eventhandler;
			ListChangedEventHandler listChangedEventHandler2;
			do
			{
				listChangedEventHandler2 = listChangedEventHandler;
				ListChangedEventHandler value2 = (ListChangedEventHandler)Delegate.Combine(listChangedEventHandler2, value);
				listChangedEventHandler = Interlocked.CompareExchange(ref eventhandler, value2, listChangedEventHandler2);
			}
			while (listChangedEventHandler != listChangedEventHandler2);
		}
		remove
		{
			ListChangedEventHandler listChangedEventHandler = eventhandler;
			ListChangedEventHandler listChangedEventHandler2;
			do
			{
				listChangedEventHandler2 = listChangedEventHandler;
				ListChangedEventHandler value2 = (ListChangedEventHandler)Delegate.Remove(listChangedEventHandler2, value);
				listChangedEventHandler = Interlocked.CompareExchange(ref eventhandler, value2, listChangedEventHandler2);
			}
			while (listChangedEventHandler != listChangedEventHandler2);
		}
	}

	public ProfileEquality_Table ProfileEqualityTable => profileequalitytable;

	public StockType? DefaultStockType
	{
		get
		{
			return defaultStockType;
		}
		set
		{
			defaultStockType = value;
		}
	}

	/// <summary>
	/// Throws ArgumentNullException when nestDorrevikTable or nestingRow is null; the other tables
	/// may be null, and with no NestDorrevikRab_Table no child elements are built.
	/// </summary>
	public StockViewTable(Nesting_Row nestingRow, Neststk_Table nestDorrevikTable, NestDorrevikRab_Table nestDorrevikRabTable, Equivalence_Table equivalenceTable, Profile_Table profileTable, Material_Table materialTable, ProfileEquality_Table profileEqualityTable)
	{
		if (nestDorrevikTable == null || nestingRow == null)
		{
			throw new ArgumentNullException();
		}
		this.equivalenceTable = equivalenceTable;
		profiletable = profileTable;
		profileequalitytable = profileEqualityTable;
		materialtable = materialTable;
		this.nestingRow = nestingRow;
		// nestingRow must be assigned before this call because InitNestingType reads its NES_TYP.
		InitNestingType();
		this.nestingRow.PropertyChanged += _Nesting_PropertyChanged;
		neststkTable = nestDorrevikTable;
		if (nestDorrevikRabTable != null)
		{
			this.neststkRabTable = nestDorrevikRabTable;
		}
		// neststkTable is assigned above first, since BuildTable iterates it.
		BuildTable();
		base.AllowEdit = true;
		base.AllowNew = true;
		base.AllowRemove = true;
		// Copied once at construction; later changes to the stock table's DebugQuery are not
		// reflected.
		DebugQuery = nestDorrevikTable.DebugQuery;
	}

	protected override void OnAddingNew(AddingNewEventArgs e)
	{
		// BuildNewRow with no row creates a new Neststk_Row and registers it in the stock table,
		// so every new list item has a backing row.
		e.NewObject = BuildNewRow();
		base.OnAddingNew(e);
	}

	/// <summary>
	/// Three cases: a child element is only detached from its parent's child list and the base list
	/// is left untouched; a stock row with no child rows is deleted from the stock table; a stock
	/// row with child rows is kept but its quantity is set to 0, which makes BuildTable skip it on
	/// the next rebuild.
	/// </summary>
	protected override void RemoveItem(int index)
	{
		StockViewRow stockViewRow = this[index];
		if (stockViewRow.Type == StockViewRowType.RaboutageElement)
		{
			StockItemRab stockItemRab = stockViewRow as StockItemRab;
			stockItemRab.NestDorrevikViewRowPere.NestDorrevikRabViewRowList.Remove(stockItemRab);
			return;
		}
		if (stockViewRow.NestDorrevikRow.DataRow.GetChildRows("DATANST_STOCK_RABOUTAGE").Length == 0)
		{
			// The index is the row's position in the stock table, not in this list, and it is
			// taken before the row is removed because IndexOf could no longer find it afterwards.
			int num = neststkTable.IndexOf(stockViewRow.NestDorrevikRow);
			if (num >= 0)
			{
				OnRowDeleted(num);
			}
			neststkTable.Remove(stockViewRow.NestDorrevikRow);
		}
		else
		{
			stockViewRow.NST_QTY = 0;
		}
		stockViewRow.Dispose();
		base.RemoveItem(index);
	}

	/// <summary>
	/// Walks backwards and disposes every row except child elements; unlike RemoveItem, this
	/// override does not delete any underlying stock rows.
	/// </summary>
	protected override void ClearItems()
	{
		for (int num = base.Count - 1; num >= 0; num--)
		{
			StockViewRow stockViewRow = this[num];
			if (stockViewRow.Type != StockViewRowType.RaboutageElement)
			{
				stockViewRow.Dispose();
			}
		}
		base.ClearItems();
	}

	protected virtual void OnRowDeleted(int deletedIndex)
	{
		if (eventhandler != null)
		{
			eventhandler(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, deletedIndex));
		}
	}

	/// <summary>
	/// Maps NES_TYP text "DNST" to Mebview and "PNST" to Flat; any other value gives Unknown. It
	/// runs at construction and again whenever the nesting row reports a "Nes_Typ" change.
	/// </summary>
	private void InitNestingType()
	{
		if (nestingRow.NES_TYP.ToString() == "DNST")
		{
			nestingType = NestingType.Mebview;
		}
		else if (nestingRow.NES_TYP.ToString() == "PNST")
		{
			nestingType = NestingType.Flat;
		}
		else
		{
			nestingType = NestingType.Unknown;
		}
	}

	/// <summary>
	/// Reconstruit la table affichée à partir de la table des stocks Neststk_Table
	/// </summary>
	public void BuildTable(bool detectChanges = false)
	{
		// InitMode reports true throughout, and the rebuild is bracketed by BeginProcess and
		// EndProcess. For example, stock rows with quantities 2, 0 and 1 give two StockItems,
		// because BuildNewRow returns null for the zero-quantity row.
		isInit = true;
		BeginProcess();
		Clear();
		StockItem stockItem = null;
		int num = 0;
		while (num < neststkTable.Count)
		{
			stockItem = BuildNewRow(neststkTable[num], withSubElement: true);
			if (stockItem != null)
			{
				Add(stockItem);
			}
			num++;
		}
		EndProcess();
		isInit = false;
	}

	/// <summary>
	/// Empties the item's child list with BaseClear, then adds one StockItemRab per child data row
	/// of the relation. Each StockItemRab receives the parent Neststk_Row resolved back through
	/// GetParentRow, the child row, this table and the parent item.
	/// </summary>
	private void BuildContainTable(StockItem item)
	{
		if (item == null)
		{
			throw new ArgumentNullException();
		}
		StockRabViewTable childRows = item.NestDorrevikRabViewRowList;
		childRows.BaseClear();
		DataRow[] rows = item.NestDorrevikRow.DataRow.GetChildRows("DATANST_STOCK_RABOUTAGE");
		int i;
		for (i = 0; i < rows.Length; i++)
		{
			NestDorrevikRab_Row nestDorrevikRabRow = ((SP_DataRow)rows[i]).Row as NestDorrevikRab_Row;
			StockItemRab stockItemRab = new StockItemRab((Neststk_Row)((SP_DataRow)((SP_DataRow)rows[i]).GetParentRow("DATANST_STOCK_RABOUTAGE")).Row, nestDorrevikRabRow, this, item);
			childRows.Add(stockItemRab);
		}
	}

	private void _Nesting_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == "Nes_Typ")
		{
			InitNestingType();
		}
	}

	/// <summary>
	/// Libere les ressources utilisées
	/// </summary>
	public void Dispose()
	{
		// Clear runs first, while the tables are still referenced, so the rows are disposed.
		// Unhooking PropertyChanged stops the nesting row from calling back into this table, and
		// once neststkTable is null, BuildTable cannot run.
		Clear();
		if (nestingRow != null)
		{
			nestingRow.PropertyChanged -= _Nesting_PropertyChanged;
			nestingRow = null;
		}
		if (neststkTable != null)
		{
			neststkTable = null;
		}
		if (neststkRabTable != null)
		{
			neststkRabTable = null;
		}
	}

	/// <summary>
	/// Construit une ligne de base en mode fonctionnement normal 
	/// La ligne retournée est incérée dans la table
	/// </summary>
	/// <param name="nestDorrevikRow">Specifié si on doit affecter une ligne existante déjà ou None pour qu'une ligne soit ajouté</param>
	/// <returns>La StockItem incérée</returns>
	public StockItem BuildNewRow(Neststk_Row nestDorrevikRow = null, bool withSubElement = false, bool insertItem = true)
	{
		// The returned StockItem is not added to this list here; BuildTable, AddNewCopyRow and the
		// AddingNew path add it themselves. Given an existing row, it returns null when the
		// quantity is 0 or less.
		if (nestDorrevikRow == null)
		{
			nestDorrevikRow = new Neststk_Row(neststkTable.GetTable());
			nestDorrevikRow.NST_LEN = 0;
			nestDorrevikRow.NST_WDT = 0;
			nestDorrevikRow.NST_REV = nestingRow.NES_NB_REV;
			nestDorrevikRow.NES_ID = nestingRow.NES_ID;
			nestDorrevikRow.NST_QTY = 1;
			// Stock type order: 0 when lnkIdBranoLia is positive, otherwise the default stock type
			// when supplies management and company stock management are both enabled, otherwise
			// the new row's own value.
			if (lnkIdBranoLia > 0)
			{
				nestDorrevikRow.NST_TYP = 0;
			}
			else if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement)
			{
				nestDorrevikRow.NST_TYP = (int)defaultStockType.GetValueOrDefault();
			}
			// Checks the count of this list but copies profile, material and treatment from the
			// last row of the stock table, which need not be the last visible item.
			if (Count > 0)
			{
				Neststk_Row neststk_Row = neststkTable[neststkTable.Count - 1];
				nestDorrevikRow.PRF_ID = neststk_Row.PRF_ID;
				nestDorrevikRow.MAT_ID = neststk_Row.MAT_ID;
				nestDorrevikRow.TRT_ID = neststk_Row.TRT_ID;
			}
			if (insertItem)
			{
				// The row joins the stock table only when insertItem is true; otherwise it stays
				// detached.
				neststkTable.NewRow(nestDorrevikRow);
			}
		}
		else if (nestDorrevikRow.NST_QTY.ToInt32() <= 0)
		{
			return null;
		}
		StockRabViewTable childRows = new StockRabViewTable(this);
		StockItem stockItem = new StockItem(nestDorrevikRow, this, childRows);
		if (withSubElement && neststkRabTable != null)
		{
			BuildContainTable(stockItem);
		}
		return stockItem;
	}

	/// <summary>
	/// Linear search by reference; it returns the first StockItem backed by the given stock row, or
	/// null.
	/// </summary>
	public StockItem GetStockViewRow(Neststk_Row nestDorrevikRow)
	{
		for (int i = 0; i < Count; i++)
		{
			if (this[i] is StockItem && this[i].NestDorrevikRow == nestDorrevikRow)
			{
				return (StockItem)this[i];
			}
		}
		return null;
	}

	/// <summary>
	/// When the item is expanded, it is collapsed with list-change events switched off, its
	/// children are sorted by Order ascending, and it is re-expanded. Events are then switched back
	/// on and a single Reset is raised. Trim tolerates padding in the Expand text.
	/// </summary>
	public void SortSubItem(StockItem item)
	{
		bool flag = false;
		if (item.Expand.ToString().Trim() == "FoldExpandDown")
		{
			base.RaiseListChangedEvents = false;
			flag = true;
			item.Expand = "FoldExpandUp";
		}
		PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(StockItemRab))["Order"];
		item.ChildRows.Sort(property, ListSortDirection.Ascending);
		if (flag)
		{
			item.Expand = "FoldExpandDown";
			base.RaiseListChangedEvents = true;
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
	}

	/// <summary>
	/// Ajoute une ligne en dupliquant les valeurs d'un element pris en exemple
	/// </summary>
	/// <param name="item">L'entité à copier</param>
	/// <returns>La nouvelle entité ajoutée</returns>
	public StockItem AddNewCopyRow(StockItem item)
	{
		// Only copies a LocalStockItem that is in this list and not cut to length; otherwise it
		// returns null. The copy gets a new stock row registered in the stock table, the listed
		// fields are copied, and it is inserted directly after the source, so an item at index 4
		// gives a copy at index 5. Child elements are not copied.
		if (!item.IsCutToLength)
		{
			int num = IndexOf(item);
			if (num >= 0 && item.Type == StockViewRowType.LocalStockItem)
			{
				StockItem stockItem = BuildNewRow(null, insertItem: true);
				stockItem.NestDorrevikRow.NST_LEN = item.NestDorrevikRow.NST_LEN;
				stockItem.NestDorrevikRow.NST_WDT = item.NestDorrevikRow.NST_WDT;
				stockItem.NestDorrevikRow.NST_TYP = item.NestDorrevikRow.NST_TYP;
				stockItem.NestDorrevikRow.NST_QTY = item.NestDorrevikRow.NST_QTY;
				stockItem.NestDorrevikRow.NST_GAP_TOP = item.NestDorrevikRow.NST_GAP_TOP;
				stockItem.NestDorrevikRow.NST_GAP_BOTTOM = item.NestDorrevikRow.NST_GAP_BOTTOM;
				stockItem.NestDorrevikRow.NST_GAP_LEFT = item.NestDorrevikRow.NST_GAP_LEFT;
				stockItem.NestDorrevikRow.NST_GAP_RIGHT = item.NestDorrevikRow.NST_GAP_RIGHT;
				stockItem.NestDorrevikRow.CTY_ID = item.NestDorrevikRow.CTY_ID;
				stockItem.NestDorrevikRow.NES_ID = item.NestDorrevikRow.NES_ID;
				stockItem.NestDorrevikRow.NST_LCK = item.NestDorrevikRow.NST_LCK;
				stockItem.NestDorrevikRow.COM_ID = item.NestDorrevikRow.COM_ID;
				stockItem.NestDorrevikRow.NST_UNI = item.NestDorrevikRow.NST_UNI;
				stockItem.NestDorrevikRow.NST_CMT1 = item.NestDorrevikRow.NST_CMT1;
				stockItem.NestDorrevikRow.NST_CMT2 = item.NestDorrevikRow.NST_CMT2;
				stockItem.NestDorrevikRow.TRT_ID = item.NestDorrevikRow.TRT_ID;
				stockItem.NestDorrevikRow.PRF_CAT = item.NestDorrevikRow.PRF_CAT;
				stockItem.NestDorrevikRow.PRF_ID = item.NestDorrevikRow.PRF_ID;
				stockItem.NestDorrevikRow.MAT_ID = item.NestDorrevikRow.MAT_ID;
				stockItem.NestDorrevikRow.NST_CMT3 = item.NestDorrevikRow.NST_CMT3;
				stockItem.NestDorrevikRow.NST_STD_GAP = item.NestDorrevikRow.NST_STD_GAP;
				stockItem.NestDorrevikRow.NST_LOC = item.NestDorrevikRow.NST_LOC;
				stockItem.NestDorrevikRow.NST_STR = item.NestDorrevikRow.NST_STR;
				Insert(num + 1, stockItem);
				return stockItem;
			}
		}
		return null;
	}

	public void ClearWithoutBaseEffect()
	{
		// Clears the list with InitMode reporting true for the duration.
		isInit = true;
		Clear();
		isInit = false;
	}

	/// <summary>
	/// Modifie la priorité des éléments de stockviewtable passés en paramettre en recalculant les priorités
	/// par rapport aux priorités des éléments non passés en paramettres.
	/// </summary>
	public void SetPriority(StockViewRow[] stockViewRows)
	{
		if (stockViewRows == null || stockViewRows.Length == 0)
		{
			return;
		}

		// Keyed by the (PRF_ID, MAT_ID) pair, holding the highest NST_PRI found in that group
		// across the whole table.
		var groupedPriorities = new Dictionary<Tuple<int, int>, int>();

		// Setting maximum priority for each couple (ProfileId, MaterialId) in the table
		foreach (var row in this)
		{
			int PRF_ID = row.PRF_ID.ToInt32();
			int MAT_ID = row.MAT_ID.ToInt32();
			var key = Tuple.Create(PRF_ID, MAT_ID);

			// Si la valeur n'est pas trouvé, cela défini 0 comme priorité maximum par défaut.
			groupedPriorities.TryGetValue(key, out var maxPriority);
			int NST_PRI = row.NST_PRI.ToInt32();

			if (NST_PRI > maxPriority)
				maxPriority = NST_PRI;

			groupedPriorities[key] = maxPriority;
		}

		// Giving the selected elements the next priority of their couple
		foreach (var row in stockViewRows)
		{
			int PRF_ID = row.PRF_ID.ToInt32();
			int MAT_ID = row.MAT_ID.ToInt32();
			var key = Tuple.Create(PRF_ID, MAT_ID);

			// Every selected row of a group gets the same value. For example, if the group's rows
			// have priorities 1 and 3, each selected row in that group gets 4. A selected row
			// whose pair does not occur in this table makes the lookup throw KeyNotFoundException.
			row.NST_PRI = groupedPriorities[key] + 1;
		}
	}

	public void RemovePriorities(StockViewRow[] stockViewRows)
	{
		if (stockViewRows == null || stockViewRows.Length == 0)
		{
			return;
		}

		foreach (var stockviewrow in stockViewRows)
		{
			// DBNull clears the stored priority rather than setting it to 0.
			stockviewrow.NST_PRI = DBNull.Value;
		}
	}

	public void ConvertToPurchase(StockViewRow[] stockViewRows)
	{
		if (stockViewRows == null || stockViewRows.Length == 0)
		{
			return;
		}

		foreach (StockViewRow stockViewRow in stockViewRows)
		{
			// PurchaseCreated rows go back to Off, and continue skips the lock check, so such a
			// row keeps its NST_LCK in this call.
			if (stockViewRow.NST_TYP.ToEnumType<StockType>() == StockType.PurchaseCreated)
			{
				stockViewRow.NST_TYP = (int)StockType.Off;
				continue;
			}
			// Only rows that were already Off with lock value 3 get their lock reset to 0; all
			// other rows are left unchanged.
			if (stockViewRow.NST_TYP.ToEnumType<StockType>() == StockType.Off && stockViewRow.NST_LCK.ToInt32() == 3)
			{
				stockViewRow.NST_LCK = 0;
			}
		}
	}

	public void ChangeDisplayUnit(Unite displayUnit)
	{
		if (this.displayUnit != displayUnit)
		{
			// The unit is stored before the loop so each row's UpdateDisplayUnit sees the new
			// value; passing the current unit does nothing.
			this.displayUnit = displayUnit;
			IEnumerator enumerator = GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					((StockViewRow)enumerator.Current).UpdateDisplayUnit();
				}
			}
			finally
			{
				if (enumerator is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
		}
	}

	public bool IsDisplayUnitDefined()
	{
		return displayUnit != Unite.Undefined;
	}

	public void UpdateNeststkTable(Neststk_Table nestDorrevikTable)
	{
		// Only the stock table is replaced; the NestDorrevikRab_Table is kept, and Filter now
		// reports the new table's filter.
		neststkTable = nestDorrevikTable;
		BuildTable();
	}

	internal void BaseRemoveItem(int index)
	{
		// Calls the base removal directly, skipping the RemoveItem override, so the stock table is
		// not touched and the row is not disposed.
		base.RemoveItem(index);
	}

	internal void BaseInsertItem(int index, StockViewRow item)
	{
		base.InsertItem(index, item);
	}

	internal void BaseMoveItem(int index, StockViewRow item)
	{
		// Removes the item at its current position and then inserts it at index, which is counted
		// in the shortened list. For example, moving an item from position 2 to index 5 places it
		// after the items that were at positions 3 to 6.
		int num = IndexOf(item);
		base.RemoveItem(num);
		base.InsertItem(index, item);
	}
}
