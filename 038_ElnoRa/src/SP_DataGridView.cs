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
		/// The default sizes are in pixels. Dividing by the row height gives a rough count of
		/// visible rows, e.g. a 220-pixel-high data area fits 10 rows of 22.
		/// </summary>
		public const int DefaultRowTemplateHeight = 22;

		public const int DefaultRowHeaderWidth = 41;

		public const int DefaultColumnHeadersHeight = 23;

		private DataGridViewRow previousRow;

		private DpiManager dpiManager;

		private DataGridExport[] exports;

		private SubItemsCollection contextSubItems;

		private bool isLoading;

		private BackgroundWorker loadWorker;

		private BindingSource bindingSource;

		private string fileName;

		private ButtonItem contextButtonItem1;

		private ButtonItem contextButtonItem2;

		private ButtonItem contextButtonItem3;

		private ButtonItem contextButtonItem4;

		private string exportTitle;

		private ContextMenuBar contextMenuBar;

		private BaseItem selectedItem;

		private int selectedColumnIndex;

		private List<DataGridViewCell> selectedCells;

		private int selectedRowIndex;

		private DataTable dataTable;

		private bool flag1;

		private bool flag2;

		private bool flag3;

		private bool flag4;

		private bool flag5;

		private bool flag6;

		private bool flag7;

		private SP_ConfigDataGridView config;

		private bool flag8;

		private int rowCount;

		private string searchText;

		private DataGridViewRow currentRow;

		private bool flag9;

		private ContextMenuBar headerContextMenuBar;

		private ButtonItem headerButtonItem;

		private bool flag10;

		private Color highlightColor;

		private Function function;

		private List<string> hiddenColumns;

		private bool flag11;

		private bool flag12;

		private bool flag13;

		private INotifyProcessing notifyProcessing;

		private IFormattedValueSorting formattedValueSorting;

		private IMovableItemList movableItemList;

		private GridTable gridTable;

		private IBindingListView bindingListView;

		private ISortableBindingList sortableBindingList;

		private bool flag14;

		private bool flag15;

		private string[] columnNames;

		private string[] columnHeaders;

		private bool flag16;

		private bool flag17;

		private string settingsKey;

		private bool flag18;

		private Control parentControl;

		private bool flag19;

		/// <summary>
		/// One private delegate field holds each event's subscriber list, so the control keeps
		/// exactly one invocation list per event.
		/// </summary>
		private CancelThreadLoadingEventHandler cancelThreadLoading;

		private DataGridViewRowCancelEventHandler userDeletingRow;

		private DataGridViewRowEventHandler newRowNeeded;

		private EventHandler eventHandler1;

		private DataGridViewKeyPressEnterEventHandler keyPressEnterHandler1;

		private DataGridViewKeyPressEnterEventHandler keyPressEnterHandler2;

		private DataGridViewCellValidatingEventHandler cellValidatingHandler;

		private BtnFindClickEventHandler btnFindClickHandler;

		private BtnNewClickEventHandler btnNewClickHandler1;

		private BtnNewClickEventHandler btnNewClickHandler2;

		private BtnNewInDataBaseClickEventHandler btnNewInDataBaseClickHandler;

		private DataGridViewCellMouseEventHandler cellMouseHandler1;

		private NormeLinGridViewCellFormattingEventHandler cellFormattingHandler;

		private EventHandler eventHandler2;

		private EventHandler eventHandler3;

		private DataGridViewCellPaintingEventHandler cellPaintingHandler;

		private DataGridViewEditingControlShowingEventHandler editingControlShowingHandler;

		private DataGridViewSelectionChangedEventHandler selectionChangedHandler;

		private DataGridViewCellEventHandler cellHandler1;

		private DataGridViewCellEventHandler cellHandler2;

		private DataGridViewCellMouseEventHandler cellMouseHandler2;

		private DataGridViewCellParsingEventHandler cellParsingHandler;

		private EventHandler eventHandler4;

		private DataGridViewCellEventHandler cellHandler3;

		private DataGridViewCellEventHandler cellHandler4;

		private DataGridViewCellEventHandler cellHandler5;

		private DataGridViewCellEventHandler cellHandler6;

		private DataGridViewCellEventHandler cellHandler7;

		private DataGridViewCellCancelEventHandler cellCancelHandler;

		private DataGridViewCellEventHandler cellHandler8;

		private DataGridViewCellEventHandler cellHandler9;

		private DataGridViewRowsAddedEventHandler rowsAddedHandler;

		private DataGridViewRowsRemovedEventHandler rowsRemovedHandler;

		private MouseEventHandler mouseHandler1;

		private MouseEventHandler mouseHandler2;

		private EventHandler eventHandler5;

		private MouseEventHandler mouseHandler3;

		private DragEventHandler dragHandler1;

		private DragEventHandler dragHandler2;

		private DragEventHandler dragHandler3;

		private DataGridViewDragStartEventHandler dragStartHandler;

		private NormeLinGridViewEndRemovedEventHandler endRemovedHandler;

		private NormeLinGridViewClicEventHandler clicHandler;

		private EventHandler eventHandler6;

		private LoadingDataAutoEventHandler loadingDataAutoHandler;

		private BeginLoadDataAutoEventHandler beginLoadDataAutoHandler;

		private LoadDataAutoCompletedEventHandler loadDataAutoCompletedHandler;

		private PropertyChangedEventHandler propertyChangedHandler;

		private EventHandler eventHandler7;

		private EventHandler eventHandler8;

		private EventHandler eventHandler9;

		private NewRowReadOnlyCellStateEventHandler newRowReadOnlyCellStateHandler;

		private CancelEventHandler cancelHandler;

		private EventHandler eventHandler10;

		private BeforeSuperTooltipShowEventHandler beforeSuperTooltipShowHandler;

		private KeyEventHandler keyHandler;

		/// <summary>
		/// loadThread sits alongside the loadWorker BackgroundWorker, so loading state can come
		/// from either one. isLoading and the CancelThreadLoading event belong to the same loading
		/// path.
		/// </summary>
		private Thread loadThread;

		private IContainer components;

		private ImageList imageList;

		/// <summary>
		/// dataGridView is the inner grid that this user control wraps. The toolbar, search box and
		/// context menus fields below are its surrounding sub-controls.
		/// </summary>
		private SP_DataGridViewX dataGridView;

		private ButtonX buttonX;

		private Bar bar;

		private ItemContainer itemContainer1;

		private ItemContainer itemContainer2;

		private ItemContainer itemContainer3;

		private ButtonItem buttonItem1;

		private ButtonItem buttonItem2;

		private ButtonItem buttonItem3;

		private ButtonItem buttonItem4;

		private ButtonItem buttonItem5;

		private ButtonItem buttonItem6;

		private ButtonItem buttonItem7;

		private ButtonItem buttonItem8;

		/// <summary>
		/// btnApplyFilter and btnApplySort are public fields, so code outside the control can reach
		/// the filter and sort bar items directly.
		/// </summary>
		public BarFilterItem btnApplyFilter;

		public BarSortItem btnApplySort;

		private CheckBoxItem checkBoxItem1;

		private TbSearch tbSearch;

		private PanelEx panelEx;

		private ItemContainer itemContainer4;

		private ButtonItem buttonItem9;

		private ButtonItem buttonItem10;

		private CheckBoxItem checkBoxItem2;

		private ItemContainer itemContainer5;

		private ButtonItem buttonItem11;

		private SaveFileDialog saveFileDialog;

		private ButtonItem buttonItem12;

		private ButtonItem buttonItem13;

		/// <summary>
		/// VirtualMode is an auto-property on this control itself. Nothing shown here passes its
		/// value on to the inner dataGridView.
		/// </summary>
		public bool VirtualMode
		{
			get;
			set;
		}

		[Category("SelbeRel")]
		[Browsable(true)]
		[Description("Se produit lorsque un thread de chargement est annulé (LoadingDataAuto).")]
		public event CancelThreadLoadingEventHandler CancelThreadLoading
		{
			// The explicit accessors store subscribers in the private cancelThreadLoading field,
			// so code raising this event reads that field, which is null while no handler is
			// attached.
			add
			{
				// Combining is a plain read-modify-write of the field, with no lock or interlocked
				// exchange as a field-like event would use.
				cancelThreadLoading += value;
			}
			remove
			{
				// Removing a handler that was never added leaves the field unchanged. Removing the
				// last one sets it back to null.
				cancelThreadLoading -= value;
			}
		}

		[Category("SP_Action")]
		[Browsable(true)]
		[Description("Se produit lorsque l'utilisateur supprime une ligne du DataGridView")]
		public event DataGridViewRowCancelEventHandler UserDeletingRow
		{
			// Handlers accumulate in userDeletingRow. The cancel-style event args let a subscriber
			// set Cancel to stop a row deletion.
			add
			{
				userDeletingRow += value;
			}
			remove
			{
				userDeletingRow -= value;
			}
		}

		[Category("SP_Données")]
		[Browsable(true)]
		[Description("Se produit lorsque la propriété VirtualMode du DataGridView est true et que l'utilisateur accède à la nouvelle ligne en bas du DataGridView")]
		public event DataGridViewRowEventHandler NewRowNeeded
		{
			// Subscribers are kept in newRowNeeded. As with the other events here, the delegate is
			// null until the first handler is attached.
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
