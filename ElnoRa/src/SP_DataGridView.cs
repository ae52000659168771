/*
 * Declares the state of a user control that wraps an inner grid with a toolbar, context menus and
 * search, filter, sort, expand and export items, and exposes some grid events through its own
 * accessors. Each public event shown keeps its handlers in a matching private delegate field
 * through explicit add and remove accessors, so subscribers attach to this control rather than to
 * the inner grid. The remaining fields hold layout sizes, the data source under several interface
 * types, search position and flags that gate editing, deletion and the toolbar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.NormeLinGridView;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Sort;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa
{
	public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, SOLVEVANReadOnly
	{
		/// <summary>
		/// Public const values are copied into any assembly that reads them when it is built, so
		/// changing one of these three numbers takes effect there only after that assembly is
		/// rebuilt.
		/// </summary>
		public const int DefaultRowTemplateHeight = 22;

		public const int DefaultRowHeaderWidth = 41;

		public const int DefaultColumnHeadersHeight = 23;

		private DataGridViewRow rowTemplate;

		private int rowTemplateHeight;

		private int rowHeadersWidth;

		private int columnHeadersHeight;

		private DpiManager dpi;

		private DataGridExport[] dataGridExports;

		private SubItemsCollection alg;

		private bool pendingChanges;

		private BackgroundWorker backgroundWorker;

		private BindingSource bindingSource;

		/// <summary>
		/// Two separate filter fields let a normal filter and a virtual filter be held at the same
		/// time without one overwriting the other.
		/// </summary>
		private FilterValue currentFilter;

		private FilterValue currentVirtualFilter;

		private string additionalFilterText;

		private ButtonItem aln;

		private ButtonItem editModeMenuItem;

		private ButtonItem alp;

		private ButtonItem showToolBarMenuItem;

		private string contextMenuItemName;

		private ContextMenuBar contextMenu;

		private BaseItem contextMenuItem;

		/// <summary>
		/// None of the three search fields has an initializer, so searchResults starts null and
		/// both indexes start at 0; code reading them must allow for that unassigned state.
		/// </summary>
		private int searchColumnIndex;

		private List<DataGridViewCell> searchResults;

		private int searchResultIndex;

		private DataTable dataTable;

		private bool canDeleteRows;

		private bool canEditGrid;

		private bool editMode;

		private bool canShowToolBar;

		private bool showToolBar;

		private bool canOpenToolBar;

		private bool saveConfig;

		private SP_ConfigDataGridView gridConfig;

		private bool settingDataSource;

		private int removedRowsCount;

		private string sortString;

		private DataGridViewRow lastCurrentRow;

		private bool enableButtonSupprInBar;

		private bool allowUserToChangeEditGrid;

		private bool allowCellFormattingOnSort;

		private ContextMenuBar columnsContextMenuBar;

		private ButtonItem menuColumns;

		private bool showColumnContextMenu;

		private Color readOnlyCellColor;

		private Function function;

		private List<string> amt;

		private bool supportFiltering;

		private bool supportMove;

		private bool multiSelect;

		private bool reassigningCurrentCell;

		/// <summary>
		/// These source fields have different interface types and are set independently, so any one
		/// of them can be null while others are not, and each needs its own null check before use.
		/// </summary>
		private INotifyProcessing sourceNotifyProcessing;

		private IFormattedValueSorting sourceFormattedValueSorting;

		private IMovableItemList sourceMovableList;

		private GridTable sourceGridTable;

		private IBindingListView sourceBindingListView;

		private ISortableBindingList sourceSortableList;

		private bool ane;

		private bool waitCursorShown;

		private bool sourceProcessing;

		private string[] newRowReadOnlyList;

		private string[] newRowChampObligatoireList;

		private bool allowExpandButtons;

		private bool alternateRowColor;

		private string savedSortString;

		private bool ann;

		private Control overridedParent;

		private bool loadConfigOnLoad;

		/// <summary>
		/// One private delegate field holds each event's subscriber list, so the control keeps
		/// exactly one invocation list per event (the field-like events of the other pieces hold
		/// their own).
		/// </summary>
		private CancelThreadLoadingEventHandler cancelThreadLoading;

		/// <summary>
		/// Like every delegate field here, this stays null until a handler is added, and removing
		/// the last handler sets it back to null, so raising the event needs a null check.
		/// </summary>
		private DataGridViewRowCancelEventHandler userDeletingRow;

		private DataGridViewRowEventHandler newRowNeeded;

		private EventHandler sorted;

		private DataGridViewKeyPressEnterEventHandler dataGridViewKeyPressEnter;

		private DataGridViewKeyPressEnterEventHandler dataGridViewKeyPressDelete;

		private DataGridViewCellValidatingEventHandler cellValidating;

		private BtnFindClickEventHandler clickBtnFind;

		private EventHandler currentRowChanged;

		private EventHandler currentCellChanged;

		private DataGridViewCellPaintingEventHandler cellPainting;

		private DataGridViewEditingControlShowingEventHandler editingControlShowing;

		private DataGridViewSelectionChangedEventHandler selectionChanged;

		private DataGridViewCellCancelEventHandler cellBeginEdit;

		private DataGridViewCellEventHandler cellEndEdit;

		private DataGridViewCellEventHandler cellContentClick;

		private DataGridViewRowsAddedEventHandler rowsAdded;

		private DataGridViewRowsRemovedEventHandler rowsRemoved;

		private DragEventHandler dragOver;

		private DragEventHandler dragEnter;

		private DataGridViewDragStartEventHandler dataGridViewDragStart;

		private NormeLinGridViewEndRemovedEventHandler endRowsRemoved;

		private NormeLinGridViewClicEventHandler dataGridViewClic;

		private EventHandler processStarting;

		private EventHandler processEnding;

		private EventHandler processEnded;

		private NewRowReadOnlyCellStateEventHandler newRowReadOnlyCellState;

		private CancelEventHandler beforeDelete;

		private EventHandler filterChanged;

		private BeforeSuperTooltipShowEventHandler beforeSuperTooltipShow;

		private KeyEventHandler gridKeyDown;

		/// <summary>
		/// loadingThread (the loading thread) sits alongside the backgroundWorker BackgroundWorker, so loading state can
		/// come from either one. The CancelThreadLoading event belongs to the same loading path.
		/// </summary>
		private Thread loadingThread;

		private IContainer components;

		private ImageList imgList;

		private SP_DataGridViewX dataGridView;

		private ButtonX apy;

		private Bar toolBar;

		private ItemContainer editItemsContainer;

		private ItemContainer searchItemsContainer;

		private ItemContainer filterSortItemsContainer;

		private ButtonItem butNavigateNextCellResult;

		private ButtonItem butNavigateBackCellResult;

		private ButtonItem aqf;

		private ButtonItem barButtonItemEdit;

		private ButtonItem butNew;

		private ButtonItem butRemove;

		private ButtonItem butFind;

		private ButtonItem searchResultCountItem;

		/// <summary>
		/// These two toolbar items are public fields, unlike the private items around them, so
		/// outside code can reach them and even replace them directly.
		/// </summary>
		public BarFilterItem btnApplyFilter;

		public BarSortItem btnApplySort;

		private CheckBoxItem chkCaseSensitive;

		private TbSearch tbSearch;

		private PanelEx mainPanel;

		private ItemContainer expandCollapseItemsContainer;

		private ButtonItem itemExpandAll;

		private ButtonItem itemCollapseAll;

		private CheckBoxItem fakeRowCreateButton;

		private ItemContainer specialItemsContainer;

		private ButtonItem buttonItemSource;

		private SaveFileDialog fileDialogSaveExcel;

		private ButtonItem aqv;

		private ButtonItem exportToExcelButton;

		/// <summary>
		/// VirtualMode is an auto-property on this control itself. Nothing shown here passes its
		/// value on to the inner grid dataGridView.
		/// </summary>
		public bool VirtualMode
		{
			get;
			set;
		}

		/// <summary>
		/// Category, Browsable and Description only shape how the event is listed in the designer's
		/// property grid; the accessors below do the actual work.
		/// </summary>
		[Category("SelbeRel")]
		[Browsable(true)]
		[Description("Se produit lorsque un thread de chargement est annulé (LoadingDataAuto).")]
		public event CancelThreadLoadingEventHandler CancelThreadLoading
		{
			// Adding to a null field yields just the new handler, and adding the same handler
			// twice lists it twice, so it would then be raised twice.
			add
			{
				cancelThreadLoading += value;
			}
			// Removing drops the last matching occurrence of the handler and leaves the list
			// unchanged if that handler was never added.
			remove
			{
				cancelThreadLoading -= value;
			}
		}

		[Category("SP_Action")]
		[Browsable(true)]
		[Description("Se produit lorsque l'utilisateur supprime une ligne du DataGridView")]
		public event DataGridViewRowCancelEventHandler UserDeletingRow
		{
			// These += and -= take no lock, so adding and removing handlers should happen on one
			// thread at a time, such as the UI thread.
			add
			{
				userDeletingRow += value;
			}
			remove
			{
				userDeletingRow -= value;
			}
		}

		/// <summary>
		/// The description ties this event to VirtualMode, but these accessors only store handlers
		/// in newRowNeeded, whatever the VirtualMode property holds.
		/// </summary>
		[Category("SP_Données")]
		[Browsable(true)]
		[Description("Se produit lorsque la propriété VirtualMode du DataGridView est true et que l'utilisateur accède à la nouvelle ligne en bas du DataGridView")]
		public event DataGridViewRowEventHandler NewRowNeeded
		{
			add
			{
				newRowNeeded += value;
			}
			remove
			{
				newRowNeeded -= value;
			}
		}
	}
}
