/*
 * Lists shipment and package lines for destocking in a grid and turns the user's stock booking
 * selections into destock DTOs. Initialize stores the context and starts the grid's automatic
 * load. The grid's loading event fetches rows from the stock API, and its completed event keeps
 * them as the last list, raises Completed and asks the host to close when nothing is left.
 * Clicking a filled ExistingItem link opens a selection dialog that shares the context object, and
 * QuantityToShip changes on the edited row are forwarded through DestockChanged. The two
 * Get...ToDestock methods read only the last kept list, so they reflect the most recent completed
 * load.
 */
namespace Jalvavel.Forms.Plm.Stock
{
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using Jalvavel.Forms.Plm.Nesting;
    using Jalvavel.Forms.Plm.Stock.Contexts;
    using ZalneBex.Ship;
    using ZalneBex.Stock;
    using Jalvavel.Processes;
    using Jalvavel.Processes.Base.BackendApi;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;

    public class ShippingProductDestockControl : SpUserControl
    {
        /// <summary>
        /// Set by Initialize and read on every load and by the selection dialog, which receives
        /// this same object; GetShippingToDestockList dereferences it, so Initialize must run
        /// before the grid loads.
        /// </summary>
        private ShippingProductDestockContext stockShippingProductContext;
        /// <summary>
        /// Rows kept from the last completed load, null until then; GetShippingProductCount and the
        /// two Get...ToDestock methods read only this list, never the grid.
        /// </summary>
        private ShippingProductDestockViewModelList lastShippingProductToDestockList;
        /// <summary>
        /// Backing field for Completed, replaced atomically by the accessors below.
        /// </summary>
        private CompletedEventHandler completedEvntHandler;
        private DestockChangedEventHandler destockChangedEventHandler;
        /// <summary>
        /// Invoked with no arguments when a completed load leaves no rows.
        /// </summary>
        private System.Action requestClose;
        private IContainer components;
        internal SP_DataGridView dgvShippingProducts;
        internal BindingSource bsShippingProducts;
        
        /// <summary>
        /// Subscribing uses a compare-and-swap loop: the current delegate is read, combined with
        /// the new handler, and written back only if the field still holds what was read; if
        /// another thread changed it meanwhile, the loop retries with the newer value, so no
        /// concurrent subscription is lost.
        /// </summary>
        public event CompletedEventHandler Completed
        {
            add
            {
                CompletedEventHandler handler;
                CompletedEventHandler completedEvntHandler = this.completedEvntHandler;
                do
                {
                    handler = completedEvntHandler;
                    CompletedEventHandler handler3 = (CompletedEventHandler) Delegate.Combine(handler, value);
                    completedEvntHandler = Interlocked.CompareExchange<CompletedEventHandler>(ref this.completedEvntHandler, handler3, handler);
                }
                while (completedEvntHandler != handler);
            }
            // Removal uses the same retry loop with Delegate.Remove; removing a handler that was
            // never added leaves the field unchanged.
            remove
            {
                CompletedEventHandler handler;
                CompletedEventHandler completedEvntHandler = this.completedEvntHandler;
                do
                {
                    handler = completedEvntHandler;
                    CompletedEventHandler handler3 = (CompletedEventHandler) Delegate.Remove(handler, value);
                    completedEvntHandler = Interlocked.CompareExchange<CompletedEventHandler>(ref this.completedEvntHandler, handler3, handler);
                }
                while (completedEvntHandler != handler);
            }
        }
        
        /// <summary>
        /// Raised only from ShippingProductViewModel_PropertyChanged when the edited row's
        /// QuantityToShip changes; its accessors repeat the retry loop of Completed.
        /// </summary>
        internal event DestockChangedEventHandler DestockChanged
        {
            add
            {
                DestockChangedEventHandler handler;
                DestockChangedEventHandler destockChangedEventHandler = this.destockChangedEventHandler;
                do
                {
                    handler = destockChangedEventHandler;
                    DestockChangedEventHandler handler3 = (DestockChangedEventHandler) Delegate.Combine(handler, value);
                    destockChangedEventHandler = Interlocked.CompareExchange<DestockChangedEventHandler>(ref this.destockChangedEventHandler, handler3, handler);
                }
                while (destockChangedEventHandler != handler);
            }
            remove
            {
                DestockChangedEventHandler handler;
                DestockChangedEventHandler destockChangedEventHandler = this.destockChangedEventHandler;
                do
                {
                    handler = destockChangedEventHandler;
                    DestockChangedEventHandler handler3 = (DestockChangedEventHandler) Delegate.Remove(handler, value);
                    destockChangedEventHandler = Interlocked.CompareExchange<DestockChangedEventHandler>(ref this.destockChangedEventHandler, handler3, handler);
                }
                while (destockChangedEventHandler != handler);
            }
        }
        
        public System.Action RequestClose
        {
            get => this.requestClose;
            set => this.requestClose = value;
        }
        
        /// <summary>
        /// The grid's automatic-load events drive loading: LoadingDataAuto supplies the rows and
        /// LoadDataAutoCompleted keeps them, so these handlers are attached here, before Initialize
        /// can call LoadDataAuto.
        /// </summary>
        public ShippingProductDestockControl()
        {
            this.InitializeComponent();
            this.dgvShippingProducts.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(this.dgvShippingList_BeginLoadDataAuto);
            this.dgvShippingProducts.LoadingDataAuto += new LoadingDataAutoEventHandler(this.dgvShippingProducts_LoadingDataAuto);
            this.dgvShippingProducts.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(this.dgvShippingProducts_LoadDataAutoCompleted);
            this.dgvShippingProducts.CellContentClick += new DataGridViewCellEventHandler(this.DgvShippingProducts_CellContentClick);
        }

        /// <summary>
        /// Empty; nothing is prepared before a load.
        /// </summary>
        private void dgvShippingList_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
        }

        /// <summary>
        /// Any ApiException other than NotFound thrown by the fetch propagates out of this handler
        /// uncaught.
        /// </summary>
        private void dgvShippingProducts_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            var shippingToDestockList = this.GetShippingToDestockList();
            e.DataSource = shippingToDestockList;
        }

        /// <summary>
        /// Only the ErrorCode.OperationCanceledForLocalStockGest API error keeps the returned rows.
        /// Other API errors are shown to the user and leave the previous list in place. Other
        /// errors are shown to the user as well.
        /// </summary>
        private void dgvShippingProducts_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (e.Error is ApiException apiException)
                {
                    if (apiException.ErrorCode == ZalneBex.Enums.ErrorCode.OperationCanceledForLocalStockGest)
                    {
                        this.lastShippingProductToDestockList = e.DataSource as ShippingProductDestockViewModelList;
                    }
                    else
                    {
                        ElnoRa.Data.MessageBox.Show(e.Error);
                    }
                }
                else
                {
                    ElnoRa.Data.MessageBox.Show(e.Error);
                }
            }
            else
            {
                // A successful load replaces the kept list; if the data source is not a
                // ShippingProductDestockViewModelList, the field becomes null.
                this.lastShippingProductToDestockList = e.DataSource as ShippingProductDestockViewModelList;
            }

            // Completed is raised after every load, failed or not, always with a null argument,
            // and before the empty check, so listeners run before any close request.
            this.completedEvntHandler?.Invoke(this, new CompletedEventArgs(null));

            // True when the list is null or empty, for example after a NotFound answer or when a
            // failed first load left the field null; the host is then asked to close.
            if (!(this.lastShippingProductToDestockList?.Any() ?? false))
            {
                this.RequestClose?.Invoke();
            }

            // Refreshes the display of the current row only when a source is bound.
            if (this.bsShippingProducts.DataSource != null)
            {
                this.bsShippingProducts.ResetCurrentItem();
            }
        }

        private void DgvShippingProducts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header row clicks arrive with index -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            var dgv = sender as SP_DataGridView;
            if (dgv == null || e.ColumnIndex < 0)
            {
                return;
            }

            // Only the ExistingItem column opens the editor, and only when its link cell holds a
            // non-blank value; clicks on other columns do nothing.
            if (dgv.Columns.Contains("ExistingItem") && dgv.Columns["ExistingItem"].Index == e.ColumnIndex)
            {
                var link = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewLinkCell;
                if (link != null && !string.IsNullOrWhiteSpace(ObjectExtensions.ToTrimNullable(link.Value)))
                {
                    var row = this.dgvShippingProducts.Rows[e.RowIndex];
                    this.OpenDestockSelectionEditor(row.DataBoundItem as ShippingProductDestockViewModel);
                }
            }
        }

        private ISortableBindingList GetShippingToDestockList()
        {
            // Created empty, so a NotFound answer or a result with no eligible lines yields an
            // empty list rather than null.
            var shiippingList = new ShippingProductDestockViewModelList(false);
            var shippingArgs = new ShippingProductArgsDto()
            {
                CompanyId = this.stockShippingProductContext.CompanyId,
                ShipmentIds = this.stockShippingProductContext.ShipmentToDestockList,
                PackageIds = this.stockShippingProductContext.PackageToDestockList,
                WithPackageShipmentDetail = false, // We don't need output package shipment detail
                WithDestock = this.stockShippingProductContext.WithDestock // We need withDestock
            };

            //accessing StockMgr web API to get the data!
            List<IShippingProductDto> shippingDtoList = null;
            try
            {
                shippingDtoList = this.stockShippingProductContext.StockMgrApiCaller.GetShippingProductToDestock(shippingArgs);
            }
            catch (ApiException ex)
            {
                // NotFound means nothing to destock and leaves shippingDtoList null; every other
                // API error is rethrown to the caller, and exceptions of other types are not
                // caught.
                if (ex.StatusCode != HttpStatusCode.NotFound)
                {
                    throw ex;
                }
            }

            //process Stock shipping list data
            if (shippingDtoList != null && shippingDtoList.Any())
            {
                // Despite their names, these sets collect the shipments and packages that contain
                // at least one line without a StockArticleId; the second loop then drops every
                // line of those shipments and packages.
                var removeDuplicateShippingListIds = new HashSet<int>();
                var removeDuplicatePackageIds = new HashSet<int>();

                // Foreach unassigned shipping product
                foreach (IShippingProductDto shippingProductDto in shippingDtoList)
                {
                    // Lines that already have a stock article add nothing to the sets. Example:
                    // shipment 7 has line A with StockArticleId 5 and line B with none, so 7 is
                    // recorded because of B and both A and B are left out below, while shipment 8,
                    // whose lines all have a stock article, is kept whole.
                    if (shippingProductDto.StockArticleId.HasValue)
                    {
                        continue;
                    }

                    // A line with both ids records only its shipment, so its package stays
                    // eligible for package-only lines.
                    if (shippingProductDto.ShipmentId.HasValue)
                    {
                        removeDuplicateShippingListIds.Add(shippingProductDto.ShipmentId.Value);
                    }
                    else if (shippingProductDto.PackageId.HasValue)
                    {
                        removeDuplicatePackageIds.Add(shippingProductDto.PackageId.Value);
                    }
                }

                foreach (IShippingProductDto shippingProductDto in shippingDtoList)
                {
                    // A line with a shipment id that passes the filter is added once, and continue
                    // skips the package check. A line whose shipment was set aside is skipped as
                    // well.
                    if (shippingProductDto.ShipmentId.HasValue && !removeDuplicateShippingListIds.Contains(shippingProductDto.ShipmentId.Value))
                    {
                        var shippingProductDestockViewModel = new ShippingProductDestockViewModel(shippingProductDto);
                        // Every booking proposed by the API starts fully selected, with
                        // SelectedQuantity equal to its StockQuantity; a null booking list leaves
                        // the selection null, which the Get...ToDestock methods treat as no
                        // selection.
                        shippingProductDestockViewModel.SelectedStockLevelBookingViewModels = shippingProductDto.StockLevelBookingToDestockList?.Select(level => new ShippingProductStockLevelBookingViewModel(level) { SelectedQuantity = level.StockQuantity }).ToList();
                        shiippingList.Add(shippingProductDestockViewModel);
                        continue;
                    }

                    if (shippingProductDto.ShipmentId.HasValue)
                    {
                        continue;
                    }

                    // Reached only by lines with no shipment id; a line with neither id is
                    // dropped.
                    if (shippingProductDto.PackageId.HasValue && !removeDuplicatePackageIds.Contains(shippingProductDto.PackageId.Value))
                    {
                        var shippingProductDestockViewModel = new ShippingProductDestockViewModel(shippingProductDto);
                        shippingProductDestockViewModel.SelectedStockLevelBookingViewModels = shippingProductDto.StockLevelBookingToDestockList?.Select(level => new ShippingProductStockLevelBookingViewModel(level) { SelectedQuantity = level.StockQuantity }).ToList();
                        shiippingList.Add(shippingProductDestockViewModel);
                    }
                }
            }

            return shiippingList;
        }

        private void OpenDestockSelectionEditor(ShippingProductDestockViewModel shippingProductDestockViewModel)
        {
            // Detaches from the previously edited row so that only the row now being edited
            // forwards QuantityToShip changes.
            if (this.stockShippingProductContext.ShippingProductViewModel != null)
            {
                this.stockShippingProductContext.ShippingProductViewModel.PropertyChanged -= ShippingProductViewModel_PropertyChanged;
            }

            // A null argument throws before the context changes, but after the previous row's
            // handler has already been removed.
            this.stockShippingProductContext.ShippingProductViewModel = shippingProductDestockViewModel ?? throw new ArgumentNullException();
            if (this.stockShippingProductContext.ShippingProductViewModel != null)
            {
                this.stockShippingProductContext.ShippingProductViewModel.PropertyChanged += ShippingProductViewModel_PropertyChanged;
            }

            var otherSelectedStockList = new List<ShippingProductStockLevelBookingViewModel>();
            // Reads the rows currently bound to the binding source, not
            // lastShippingProductToDestockList.
            var shippingProductDestockViewModelList = this.bsShippingProducts.DataSource as ShippingProductDestockViewModelList;
            if (shippingProductDestockViewModelList != null && shippingProductDestockViewModelList.Any())
            {
                foreach (ShippingProductDestockViewModel viewModel in shippingProductDestockViewModelList)
                {
                    // Only other lines of the same product
                    if (viewModel.ModelObject.ProductId != shippingProductDestockViewModel.ModelObject.ProductId)
                    {
                        continue;
                    }

                    // A row matching both detail ids is taken to be the edited row itself and
                    // contributes nothing to the gathered bookings.
                    if (viewModel.ModelObject.ShipmentDetailId == shippingProductDestockViewModel.ModelObject.ShipmentDetailId
                        && viewModel.ModelObject.PackageDetailId == shippingProductDestockViewModel.ModelObject.PackageDetailId)
                    {
                        continue;
                    }

                    if (viewModel.SelectedStockLevelBookingViewModels?.Any() == true)
                    {
                        otherSelectedStockList.AddRange(viewModel.SelectedStockLevelBookingViewModels);
                    }
                }
            }

            // The dialog gets these bookings through the shared context, replacing any list from
            // an earlier opening; an empty list is passed when no other row of the product has a
            // selection.
            this.stockShippingProductContext.OtherSelectedStockLevelBookingViewModelList = otherSelectedStockList;
            using (var formManager = new FormShippingProductDestockSelectionManager(this.stockShippingProductContext))
            {
                // Load runs before ShowDialog, and the manager is disposed when the block ends; on
                // OK the grid is only repainted, with no reload, so it shows whatever the row
                // objects now hold.
                formManager.Load();
                if (formManager.ShowDialog() == DialogResult.OK)
                {
                    this.dgvShippingProducts.Refresh();
                }
            }
        }

        private void ShippingProductViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only QuantityToShip changes are forwarded; the view model passed is null if the
            // sender is not a ShippingProductDestockViewModel.
            if (e.PropertyName == "QuantityToShip")
            {
                this.destockChangedEventHandler?.Invoke(this, sender as ShippingProductDestockViewModel);
            }
        }

        public void Initialize(ShippingProductDestockContext stockShippingProductContext)
        {
            this.stockShippingProductContext = stockShippingProductContext;
            // Columns are built only on the first call, from that call's StockLevelManagement and
            // CurrentFunction; later calls replace the context and reload but keep the existing
            // columns.
            if (this.dgvShippingProducts.Columns.Count == 0)
            {
                BuildStockColumns.ShippingProductDestock(this.dgvShippingProducts, this.stockShippingProductContext.StockLevelManagement, this.stockShippingProductContext.CurrentFunction);
            }

            this.dgvShippingProducts.LoadDataAuto();
        }

        /// <summary>
        /// Returns one DTO per kept row whose selected booking quantities add up to QuantityToShip
        /// and silently skips the rest. Example: QuantityToShip 5 with bookings of 3 and 2 sums to
        /// 5 and is kept; QuantityToShip 5 with one booking of 4 is skipped.
        /// </summary>
        public List<IShippingProductToDestockDto> GetValidShippingProductToDestock()
        {
            var returnValue = new List<IShippingProductToDestockDto>();
            if (this.lastShippingProductToDestockList?.Any() == true)
            {
                foreach (ShippingProductDestockViewModel shippingProductDestockViewModel in this.lastShippingProductToDestockList)
                {
                    var shippingProductToDestockDto = new ShippingProductToDestockDto();
                    var stockLevelBookings = new List<ShippingProductToDestockStockLevelBookingDto>();
                    double quantity = 0;
                    // A row with no selection or with HasError keeps quantity 0 and no bookings,
                    // so it is still returned, with an empty booking list, when its QuantityToShip
                    // is 0.
                    if (shippingProductDestockViewModel.SelectedStockLevelBookingViewModels?.Any() == true)
                    {
                        if (!shippingProductDestockViewModel.HasError)
                        {
                            foreach (ShippingProductStockLevelBookingViewModel stockLevel in shippingProductDestockViewModel.SelectedStockLevelBookingViewModels)
                            {
                                stockLevelBookings.Add(new ShippingProductToDestockStockLevelBookingDto()
                                {
                                    TrackingId = stockLevel.ModelObject.TrackingId,
                                    LocationId = stockLevel.ModelObject.LocationId,
                                    BookingId = stockLevel.ModelObject.UniqueBookingId,
                                    ProjectId = stockLevel.ModelObject.Project?.Id,
                                    ContractId = stockLevel.ModelObject.Contract?.Id,
                                    Quantity = stockLevel.SelectedQuantity,
                                });
                                quantity += stockLevel.SelectedQuantity;
                            }
                        }
                    }

                    // Validate quantity to ship vs stock level selection
                    if (shippingProductDestockViewModel.QuantityToShip == quantity)
                    {
                        // Shipment ids take precedence: a row with a positive ShipmentId is sent
                        // by shipment even if it also has a package id, and a row with neither
                        // positive id is still added as a DTO with no ids or bookings.
                        if (shippingProductDestockViewModel.ModelObject.ShipmentId > 0)
                        {
                            shippingProductToDestockDto.ShipmentId = shippingProductDestockViewModel.ModelObject.ShipmentId;
                            shippingProductToDestockDto.ShipmentDetailId = shippingProductDestockViewModel.ModelObject.ShipmentDetailId;
                            shippingProductToDestockDto.PackageDetailId = shippingProductDestockViewModel.ModelObject.PackageDetailId;
                            shippingProductToDestockDto.StockLevelBookingList = stockLevelBookings;
                        }
                        else if (shippingProductDestockViewModel.ModelObject.PackageId > 0)
                        {
                            shippingProductToDestockDto.PackageId = shippingProductDestockViewModel.ModelObject.PackageId;
                            shippingProductToDestockDto.PackageDetailId = shippingProductDestockViewModel.ModelObject.PackageDetailId;
                            shippingProductToDestockDto.StockLevelBookingList = stockLevelBookings;
                        }

                        returnValue.Add(shippingProductToDestockDto);
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Walks the rows in order like GetValidShippingProductToDestock but stops at the first row
        /// that has no selection, has HasError or whose total differs from QuantityToShip; the
        /// first value is true exactly when such a stop happened, and the list holds the rows
        /// accepted before it. Example: row 1 ships 4 with 4 selected and row 2 ships 3 with 1
        /// selected, giving true and a list with row 1 only; no rows gives false and an empty list.
        /// </summary>
        public (bool validShippingProductToDestock, List<IShippingProductToDestockDto> ) GetShippingProductToDestock()
        {
            var validShippingProductToDestock = false;
            var returnValue = new List<IShippingProductToDestockDto>();
            if (this.lastShippingProductToDestockList?.Any() == true)
            {
                foreach (ShippingProductDestockViewModel shippingProductDestockViewModel in this.lastShippingProductToDestockList)
                {
                    var shippingProductToDestockDto = new ShippingProductToDestockDto();
                    var stockLevelBookings = new List<ShippingProductToDestockStockLevelBookingDto>();
                    double quantity = 0;
                    if (shippingProductDestockViewModel.SelectedStockLevelBookingViewModels?.Any() == true)
                    {
                        if (!shippingProductDestockViewModel.HasError)
                        {
                            foreach (ShippingProductStockLevelBookingViewModel stockLevel in shippingProductDestockViewModel.SelectedStockLevelBookingViewModels)
                            {
                                stockLevelBookings.Add(new ShippingProductToDestockStockLevelBookingDto()
                                {
                                    TrackingId = stockLevel.ModelObject.TrackingId,
                                    LocationId = stockLevel.ModelObject.LocationId,
                                    BookingId = stockLevel.ModelObject.UniqueBookingId,
                                    ProjectId = stockLevel.ModelObject.Project?.Id,
                                    ContractId = stockLevel.ModelObject.Contract?.Id,
                                    Quantity = stockLevel.SelectedQuantity,
                                });
                                quantity += stockLevel.SelectedQuantity;
                            }
                        }
                        else
                        {
                            // The compound assignment always sets the flag to true, and break
                            // stops the scan so later rows are not checked.
                            validShippingProductToDestock |= true;
                            break;
                        }
                    }
                    else
                    {
                        validShippingProductToDestock |= true;
                        break;
                    }

                    // Validate quantity to ship vs stock level selection
                    if (shippingProductDestockViewModel.QuantityToShip == quantity)
                    {
                        if (shippingProductDestockViewModel.ModelObject.ShipmentId > 0)
                        {
                            shippingProductToDestockDto.ShipmentId = shippingProductDestockViewModel.ModelObject.ShipmentId;
                            shippingProductToDestockDto.ShipmentDetailId = shippingProductDestockViewModel.ModelObject.ShipmentDetailId;
                            shippingProductToDestockDto.PackageDetailId = shippingProductDestockViewModel.ModelObject.PackageDetailId;
                            shippingProductToDestockDto.StockLevelBookingList = stockLevelBookings;
                        }
                        else if (shippingProductDestockViewModel.ModelObject.PackageId > 0)
                        {
                            shippingProductToDestockDto.PackageId = shippingProductDestockViewModel.ModelObject.PackageId;
                            shippingProductToDestockDto.PackageDetailId = shippingProductDestockViewModel.ModelObject.PackageDetailId;
                            shippingProductToDestockDto.StockLevelBookingList = stockLevelBookings;
                        }

                        returnValue.Add(shippingProductToDestockDto);
                    }
                    else
                    {
                        validShippingProductToDestock |= true;
                        break;
                    }
                }
            }

            return (validShippingProductToDestock, returnValue);
        }

        public int GetShippingProductCount()
        {
            // Returns 0 before any load has kept rows.
            return this.lastShippingProductToDestockList?.Count ?? 0;
        }

        public bool EnableWaitAnim()
        {
            // Reports the grid's wait animation setting, which InitializeComponent sets to false.
            return this.dgvShippingProducts.EnableWaitAnim;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components holds the binding source created in InitializeComponent.
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dgvShippingProducts = new ElnoRa.SP_DataGridView();
            bsShippingProducts = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)dgvShippingProducts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsShippingProducts).BeginInit();
            SuspendLayout();
            // 
            // dgvShippingProducts
            // 
            dgvShippingProducts.AllowExpandButtons = false;
            dgvShippingProducts.AllowUserToAddRows = false;
            dgvShippingProducts.AllowUserToChangeEditGrid = true;
            dgvShippingProducts.AllowUserToDeleteRows = false;
            dgvShippingProducts.AllowUserToResizeColumns = true;
            dgvShippingProducts.AllowUserToResizeRows = false;
            dgvShippingProducts.AutoGenerateColumns = false;
            dgvShippingProducts.BackgroundColor = System.Drawing.Color.White;
            dgvShippingProducts.CanEditGrid = false;
            dgvShippingProducts.CanShowToolBar = true;
            dgvShippingProducts.ColumnHeaderVisible = true;
            dgvShippingProducts.DataMember = "";
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvShippingProducts.DefaultCellStyle = dataGridViewCellStyle1;
            dgvShippingProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvShippingProducts.EditGrid = false;
            dgvShippingProducts.EnableButtonNewInBar = false;
            dgvShippingProducts.EnableButtonSupprInBar = false;
            dgvShippingProducts.EnableWaitAnim = false;
            dgvShippingProducts.GridColor = System.Drawing.Color.FromArgb(200, 200, 200);
            dgvShippingProducts.Location = new System.Drawing.Point(0, 0);
            dgvShippingProducts.Margin = new System.Windows.Forms.Padding(4);
            dgvShippingProducts.ManualConfigMode = false;
            dgvShippingProducts.MultiSelect = false;
            dgvShippingProducts.Name = "dgvShippingProducts";
            dgvShippingProducts.OverridedParent = null;
            dgvShippingProducts.RowHeadersVisible = true;
            dgvShippingProducts.SaveConfig = true;
            dgvShippingProducts.ShowColumnContextMenu = true;
            dgvShippingProducts.ShowToolBar = true;
            dgvShippingProducts.Size = new System.Drawing.Size(1503, 1017);
            dgvShippingProducts.SortString = null;
            dgvShippingProducts.StringAlphaNumeric = true;
            dgvShippingProducts.SupportFiltering = false;
            dgvShippingProducts.SupportMove = false;
            dgvShippingProducts.TabIndex = 76;
            dgvShippingProducts.TradContext = 0;
            dgvShippingProducts.VirtualMode = false;
            // 
            // bsShippingProducts
            // 
            dgvShippingProducts.DataSource = bsShippingProducts;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            // 
            // ShippingProductDestockControl
            // 
            Controls.Add(dgvShippingProducts);
            Name = "ShippingProductDestockControl";
            Size = new System.Drawing.Size(1503, 1017);
            ((System.ComponentModel.ISupportInitialize)dgvShippingProducts).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsShippingProducts).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Signature of DestockChanged; vm is the row whose QuantityToShip changed, or null when
        /// the sender was not a ShippingProductDestockViewModel.
        /// </summary>
        internal delegate void DestockChangedEventHandler(object sender, ShippingProductDestockViewModel vm);
    }
}
