/*
 * Lists stock bookings in two tabs: a left-hand filter list of stock articles, contracts or
 * projects, and a right-hand list of the bookings for the chosen filter item. The selector's value
 * decides which filter list LoadListViewDataAuto fetches through the context's API caller. The
 * filter item the user picks becomes _CurrentStatusViewModel, and its Id narrows the GetBookings
 * call behind the bookings grid. Deleting rows only enables Save and Cancel, and AfterSave sends
 * the collected ids to DeleteBookings. Opening or creating a booking shows a modal
 * FormStockBookingManager and reloads the lists afterwards when that form reports an action. A
 * background task and a wait handle let a booking jump to its stock article in the filter list and
 * then return to the bookings tab.
 */
#region Usings

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using System.Collections.ObjectModel;
#endregion


namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Most actions first check tsBtnSave or tsBtnCancel. An enabled Save button is the
    /// pending-changes signal that blocks refreshes, double-click opening and tab switching.
    /// </summary>
    public class FormStockBookingsManager : FormStandardManager<FormStockBookings>
    {
        #region Properties & Fields

        /// <summary>
        ///Donnée actuelle de la liste des réservations.
        /// </summary>
        BookingViewModelList _BookingList;

        /// <summary>
        /// Donnée actuelle de l'etat GPAO du filtre.
        /// </summary>
        IViewModelObjectBase _CurrentStatusViewModel;

        /// <summary>
        /// Contexte d'ouverture du gestionnaire de réservations
        /// </summary>
        private StockContext _StockContext;

        /// <summary>
        /// Contexte d'ouverture du gestionnaire de réservations spécifique à un article
        /// </summary>
        private StockArticleContext _StockArticleContext;

        /// <summary>
        /// Collection contenant les différentes états de projet afin d'utiliser le sélecteur de projets états.
        /// </summary>
        DrawingStatusCollection _DrawingStatusCollection;

        List<string> _IdForms;

        /// <summary>
        /// Booking chosen through btnGoToStockArt_Click. GoToStockArt looks up its StockArticleId
        /// in the filter list and clears the field once that row is found and selected. If no row
        /// matches, the field stays set, so the next completed filter load in StockArticle mode
        /// starts GoToStockArt again.
        /// </summary>
        private BookingViewModel _CurrentBookingViewModel;


        /// <summary>
        /// Set only while GoToStockArt is moving the filter position, so bsFilter_PositionChanged
        /// signals the wait handle for that move and no other.
        /// </summary>
        bool _Synchronizeposition = false;

        const string cGridName = "FormStockBookings-BookingFilter";

        /// <summary>
        /// Created lazily and reset by GoToStockArt on the UI thread. It is set by
        /// bsFilter_PositionChanged, and the worker thread waits on it for at most ten seconds.
        /// </summary>
        ManualResetEvent autoResetEvent;


        /// <summary>
        /// Filtre relatif aux réservations.
        /// </summary>
        BookingFilter _SelectedBookingFilter
        {
            get
            {
                return this.Form.stockBookingsSelector.Value;
            }
            set
            {
                // Assigns only when the value differs, so writing the current filter leaves the
                // selector untouched.
                if (this.Form.stockBookingsSelector.Value != value)
                {
                    this.Form.stockBookingsSelector.Value = value;
                }
            }
        }

        /// <summary>
        /// Stays -1 until Open supplies a key. It is always passed as the first argument of
        /// GetBookings.
        /// </summary>
        int _BookingId = -1;


        #endregion Properties & Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FormStockBookingsManager"/> class.
        /// </summary>
        public FormStockBookingsManager():base()
        {

            this.Form.pnlMain.Dock = DockStyle.Fill;
            this.Form.tsFilter.Visible = false;
            // Deletion is not offered through the standard button. Rows removed from the grid are
            // tracked by _BookingList_ListChanged and saved in AfterSave.
            this.DisableBtnDelete = true;
            this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelFilter;
            this.Form.tsFilter.SelectedTab = this.Form.tiFilter;
            // Binding to the list type gives the grid its column schema before any data is loaded.
            this.Form.bsBookings.DataSource = typeof(BookingViewModelList);
            // Starts disabled; UpdateStockBookingFilterSelector enables it only while the Project
            // filter is active.
            this.Form.projectMgrStateFilterSelector.Enabled = false;
            this.Form.dgvBookings.SP_ContextMenuBar = this.Form.cmbBooking;
            this.Form.dgvBookings.SP_ContextMenuName = "StBkDetailedOpen";


            if (ValvoNia.Base.Param.DrawingStatus)
            {

                this.Form.projectMgrStateFilterSelector.Mode = ElnoRa.Data.Alridex.ProjectManager.ProjectManagerStateFilterSelectorMode.StockFilter;
                this.Form.projectMgrStateFilterSelector.Visible = true;

                // Restores the state selection saved by SavePreferences under the same key, the
                // form name followed by "projectMgrStateFilterSelector".
                this.Form.projectMgrStateFilterSelector.SetSelectedValues(this.Form.projectMgrStateFilterSelector.GetLastSelectionUser(this.Form.Name + "projectMgrStateFilterSelector"));
            }
            else
            {
                this.Form.projectMgrStateFilterSelector.Visible = false;
                // Without drawing status the selector is hidden and fixed to all statuses.
                // LoadProjectListViewData then falls back to the Production status filter.
                this.Form.projectMgrStateFilterSelector.Value = ValvoNia.Base.Enums.DrawingStatus.AllStatus;
            }

            if (ValvoNia.Base.Param.DrawingStatus)
            {


                // The translated status collection is passed to BuildStockColumns.BookingsFilter
                // when the filter grid columns are rebuilt.
                _DrawingStatusCollection = NormeLin.Base.Param.Param_Factory.GetDrawingStatusCollection();
                ElnoRa.SP_Traduction.TradProjectStatusTypeCollection(_DrawingStatusCollection, false);
            }
        }

        /// <summary>
        /// Set the context of what this BookingManager app will load/save
        /// </summary>
        /// <param name="stockContext">The context</param>
        public FormStockBookingsManager(StockContext stockContext) : this()
        {

            // The context must be stored before HandleFormColumns, which reads its level
            // management, product flag and function.
            _StockContext = stockContext;
            HandleFormColumns();

            //Check if stockmanagementlevel is not used
            if (_StockContext.StockLevelManagement == StockLevelManagement.None)
            {//then hide project filter
                // With no stock level management the Project filter button is hidden along with
                // the project state selector. With BookingArticle management only the Contract
                // button is hidden.
                this.Form.stockBookingsSelector.HideButton(BookingFilter.Project);
                this.Form.projectMgrStateFilterSelector.Visible = false;
            }
            else if (_StockContext.StockLevelManagement == StockLevelManagement.BookingArticle)
            {//Can't show contract
                this.Form.stockBookingsSelector.HideButton(BookingFilter.Contract);
            }
        }

        /// <summary>
        ///Constructeur en cas d'ouverture à partir d'un article en stock.
        /// </summary>
        /// <param name="stockArticleContext"></param>
        public FormStockBookingsManager(StockArticleContext stockArticleContext) : this(stockArticleContext as StockContext)
        {
            // Runs after both other constructors, so it overrides their visibility choices.
            // Writing StockArticle to the selector here fixes the filter for the lifetime of the
            // form.
            _StockArticleContext = stockArticleContext;
            this.Form.btnLevelFilter.Visible = false;
            this.Form.projectMgrStateFilterSelector.Visible = false;
            this.Form.projectMgrStateFilterSelector.Value = ValvoNia.Base.Enums.DrawingStatus.AllStatus;
            this.Form.stockBookingsSelector.Visible = false;
            _SelectedBookingFilter = BookingFilter.StockArticle;
        }
        #endregion Constructors

        #region Private Methods

        private void bsBookings_CurrentItemChanged(object sender, EventArgs e)
        {
        }

        private void dgvFilter_BeginLoadDataAuto(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            // Disables the tabs and ribbon while the filter grid loads, because IsBusy now reports
            // the wait animation.
            this.RefreshControlsEnabled();
        }

        private void bsFilter_CurrentItemChanged(object sender, EventArgs e)
        {
            // Ignores selection changes while either grid is loading. Only a real item, one whose
            // Id is not -1, becomes the current filter, and that item narrows the next bookings
            // load.
            if (!IsBusy())
            {

                if (this.Form.bsFilter.Current is IViewModelObjectBase && (this.Form.bsFilter.Current as IViewModelObjectBase).Id != -1)
                {
                    this.Form.btnLevelFilter.SelectedElement = (this.Form.bsFilter.Current as IViewModelObjectBase).DisplayName;
                    _CurrentStatusViewModel = this.Form.bsFilter.Current as IViewModelObjectBase;
                    _IdForms = new List<string> { ((IViewModelObjectBase)this.Form.bsFilter.Current).DisplayName };
                }
                else
                {
                    _CurrentStatusViewModel = null;
                    this.Form.btnLevelFilter.SelectedElement = string.Empty;
                }
            }
            else
            {
                this.Form.btnLevelFilter.SelectedElement = string.Empty;
            }
            // The bookings breadcrumb is cleared on every filter change. RefreshStateString runs
            // last so the count shown reflects the final list.
            this.Form.btnLevelBookings.SelectedElement = string.Empty;
            this.RefreshStateString();//appelé en fin  d'evenement pour afficher les index de fin
        }

        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            // Reloading would discard unsaved deletions, so Refresh does nothing while Save is
            // enabled.
            if (!this.Form.tsBtnSave.Enabled)
            {
                this.CallPopulateDatagridBookings();
            }
        }

        private void button_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Jumping to the stock article needs a selected booking, and it is pointless when the
            // article filter is already active.
            this.Form.btnGoToStockArt.Enabled = (this.Form.bsBookings.Current as BookingViewModel) != null && _SelectedBookingFilter != BookingFilter.StockArticle;
        }

        private void btnGoToStockArt_Click(object sender, System.EventArgs e)
        {
            // Unsaved changes are offered for saving first. The jump goes ahead only if Cancel is
            // no longer enabled afterwards, which means nothing is left pending.
            if (this.Form.tsBtnCancel.Enabled)
            {
                base.ForceUserToSave();
            }
            if (!this.Form.tsBtnCancel.Enabled)
            {
                BookingViewModel bookingViewModel = this.Form.bsBookings.Current as BookingViewModel;
                if (bookingViewModel != null)
                {
                    this._CurrentBookingViewModel = bookingViewModel;
                    // Switching the filter to StockArticle leads, once the filter list finishes
                    // loading, to dgvFilter_LoadDataAutoCompleted starting GoToStockArt for the
                    // stored booking.
                    _SelectedBookingFilter = BookingFilter.StockArticle;
                }
            }
        }

        private void bsFilter_PositionChanged(object sender, EventArgs e)
        {
            BindingSource bs = sender as BindingSource;
            if (bs != null)
            {
                // The handler detaches itself before anything else. GoToStockArt attaches it for a
                // single position change each time.
                bs.PositionChanged -= bsFilter_PositionChanged;

                if (BookingFilter.StockArticle == _SelectedBookingFilter)
                {
                    if (_CurrentBookingViewModel != null)
                    {
                        if (_Synchronizeposition)
                        {
                            this.autoResetEvent.Set();
                        }
                    }
                }
            }
        }

        private void dgvFilter_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // The list returned depends on the current booking filter. For a filter other than the
            // three list filters it is null.
            ISortableBindingList p = LoadListViewDataAuto();

            e.DataSource = p;
        }

        private void dgvFilter_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }

            if (this.Form.bsFilter.DataSource != null)
            {
                // Re-signals the current item after a reload so that bsFilter_CurrentItemChanged
                // picks up the row that is now current.
                this.Form.bsFilter.ResetCurrentItem();

                // When opened for one article, the filter list holds only that article, so the
                // view moves straight to its bookings and hides the filter tab.
                if (_StockArticleContext?.StockArticle != null)
                {
                    this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelBookings;
                    this.Form.btnLevelFilter.Visible = false;
                }
            }
            RefreshControlsEnabled();
            RefreshStateString();//appelé en fin  d'evenement pour afficher les index de fin

            if (_SelectedBookingFilter == BookingFilter.StockArticle && _CurrentBookingViewModel != null)
            {
                // GoToStockArt waits on a handle that is set from the UI thread, so it runs on a
                // worker task and does not block the thread that must set the handle.
                Task.Factory.StartNew(new Action(GoToStockArt));
            }
        }

        private void dgvBookings_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            HandleDoubleClick();
        }

        private void dgvBookings_ClickBtnNew(object sender, System.EventArgs e)
        {
            try
            {
                if (this.Form.tsBtnCancel.Enabled)
                {
                    base.ForceUserToSave();
                }
                if (!this.Form.tsBtnCancel.Enabled)
                {
                    // Binding is suspended while the modal form is open. The finally block
                    // restores it even if opening fails.
                    this.SuspendBindingNormeLinBase = true;

                    // The new booking's context is built from the manager's stock context and the
                    // currently selected filter item is passed along.
                    StockBookingContext bookingContext = new StockBookingContext(_StockContext);

                    using (FormStockBookingManager stockBookingManager = new FormStockBookingManager(_CurrentStatusViewModel, bookingContext))
                    {
                        // Creation always gets full rights here, whereas OpenBookingForm copies
                        // the context's function.
                        stockBookingManager.SetDroits(new Function() { bCreation = true, bModification = true, bDelete = true });
                        //Parametre de la fenetre
                        stockBookingManager.CreationMode = true;
                        stockBookingManager.DisableBtnNextDbInput = true;
                        stockBookingManager.FermetureSurAutreSaisie = true;

                        stockBookingManager.Load();

                        this.OpenModalManagedForm(stockBookingManager, false);
                    }
                }
            }
            finally
            {
                this.SuspendBindingNormeLinBase = false;
            }
        }

        private void dgvBookings_BeginLoadDataAuto(object sender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            // The old list is detached before a reload. dgvBookings_LoadDataAutoCompleted attaches
            // the new one, so each list has the handler at most once.
            if (this._BookingList != null)
            {
                this._BookingList.ListChanged -= _BookingList_ListChanged;
            }

            this.RefreshControlsEnabled();
        }

        private void _BookingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                this.Enable_BtnSave(true);
                Enable_BtnCancel(true);
            }
        }

        private void dgvBookings_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            ISortableBindingList p = LoadBookingsListViewData();

            e.DataSource = p;
        }

        private void dgvBookings_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // On an error _BookingList keeps the previous list, which is then attached again
                // below.
                _BookingList = e.DataSource as BookingViewModelList;
            }

            // Deletions in this list enable Save and Cancel through _BookingList_ListChanged.
            // AfterSave later reads the deleted items back.
            if (_BookingList != null)
            {
                _BookingList.ListChanged += _BookingList_ListChanged;
            }

            this.RefreshControlsEnabled();
            this.RefreshStateString();
        }
        #endregion Private Methods

        #region Private Methods


        /// <summary>
        /// handles the drawing of columns after knowing what we are opening the bookings mnager from (article manager, stock manager, etc...)
        /// </summary>
        private void HandleFormColumns()
        {
            // Columns depend on the opening context, so they are built once from the stock context
            // rather than on every load.
            BuildStockColumns.Bookings(this.Form.dgvBookings, _StockContext.StockLevelManagement, _StockContext.IsProductManagementEnabled);
            if (_StockContext.CurrentFunction != null)
            {
                this.Form.dgvBookings.Function = _StockContext.CurrentFunction;
            }
        }

        /// <summary>
        /// Load the preference shared params from file local settings
        /// </summary>
        private void LoadPreferences()
        {
            if (_StockArticleContext == null)
            {
                // Restores the last filter only outside the single-article context. A stored value
                // that is not a number, or not a defined BookingFilter value, is ignored.
                if (int.TryParse(SpConfiguration.GetAttribute("FormStockBookings:StockBookingsSelector", true), out int id))
                {
                    if (Enum.IsDefined(typeof(BookingFilter), id))
                    {
                        this.Form.stockBookingsSelector.Value = (BookingFilter)id;
                    }
                }
            }
        }

        /// <summary>
        /// Save shared params into local settings
        /// </summary>
        private void SavePreferences()
        {
            // The attribute write is bracketed by BeginMassUpdate and EndMassUpdate, and SaveFile
            // then writes the local settings to disk.
            SpConfiguration.BeginMassUpdate(true);
            if (_StockArticleContext == null)
            {
                // The filter is stored as its integer value, which LoadPreferences parses and
                // checks against the enum.
                SpConfiguration.SetAttribute("FormStockBookings:StockBookingsSelector", ((int)this.Form.stockBookingsSelector.Value).ToString(), true);
            }
            if (ValvoNia.Base.Param.DrawingStatus)
            {
                this.Form.projectMgrStateFilterSelector.SaveLastSelectionUser(this.Form.Name + "projectMgrStateFilterSelector", false);
            }
            SpConfiguration.EndMassUpdate();
            LocalSettingsHelper.SaveFile();
        }
        /// <summary>
        /// Recupère la liste des éléments à afficher à gauche en fonction du filtre de réservation actuel.
        /// </summary>
        /// <returns></returns>
        private ISortableBindingList LoadListViewDataAuto()
        {
            // Each filter has its own loader. Any other value, such as None, yields no filter
            // list.
            switch (_SelectedBookingFilter)
            {
                case BookingFilter.StockArticle:
                    return this.LoadStockArticleListViewData();
                case BookingFilter.Contract:
                    return this.LoadContractListViewData();
                case BookingFilter.Project:
                    return this.LoadProjectListViewData();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Retourne la liste des articles contenus dans le stock.
        /// </summary>
        /// <returns></returns>
        private ISortableBindingList LoadStockArticleListViewData()
        {
            StockArticleViewModelList stockArticlesViewModelList = null;
            try
            {
                // In the single-article context the list holds only that article and the API is
                // not called.
                if (_StockArticleContext?.StockArticle != null)
                {
                    var stockArticleViewModelList = new StockArticleViewModelList(false);
                    stockArticleViewModelList.Add(new StockArticleViewModel(_StockArticleContext.StockArticle));
                    return stockArticleViewModelList;
                }
                return StockArticleViewModelList.ToViewModelObjectList(_StockContext.StockMgrApiCaller.GetStockArticlesList(), false);
            }

            catch (ApiException ex)
            {
                // A NotFound response is treated as an empty result and shown to nobody. Every
                // other error is displayed, and the method still returns an empty list.
                if (ex.StatusCode != HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(ex);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            // The method returns a list and never null: the loaded list on success, an empty one
            // after any failure.
            return (stockArticlesViewModelList ?? new StockArticleViewModelList(false));
        }

        /// <summary>
        /// Retourne la liste des contrats contenus dan le stock.
        /// </summary>
        /// <returns></returns>
        private ISortableBindingList LoadContractListViewData()
        {
            ContractViewModelList contractViewModelList = null;
            try
            {
                // Contracts are fetched for the context's company. Errors follow the same rule as
                // the article list: NotFound is silent, other errors are shown, and an empty list
                // is returned.
                return ContractViewModelList.ToViewModelObjectList(_StockContext.StockMgrApiCaller.GetContractsList(_StockContext.CompanyId), false);
            }
            catch (ApiException apiException)
            {
                if (apiException.StatusCode != HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(apiException);
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }
            return (contractViewModelList ?? new ContractViewModelList(false));
        }

        /// <summary>
        /// Retourne la liste des projets contenus dans le stock.
        /// </summary>
        /// <returns></returns>
        private ISortableBindingList LoadProjectListViewData()
        {
            ProjectViewModelList projectViewModelList = null;
            try
            {
                // Projects default to the Production status. The selector's values are used only
                // while the selector is visible, which requires the drawing status parameter and a
                // stock context with level management.
                ProjectStatusFilter projectStatusFilter = ProjectStatusFilter.Production;
                if (this.Form.projectMgrStateFilterSelector.Visible)
                {
                    projectStatusFilter = this.Form.projectMgrStateFilterSelector.GetSelectedValues().ToProjectStatusFilter();
                }
                else
                {
                    projectStatusFilter = ProjectStatusFilter.Production;
                }
                return ProjectViewModelList.ToViewModelObjectList(_StockContext.StockMgrApiCaller.GetProjectsList(_StockContext.CompanyId, projectStatusFilter), false);
            }
            catch (ApiException apiException)
            {
                if (apiException.StatusCode != HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(apiException);
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }
            return (projectViewModelList ?? new ProjectViewModelList(false));
        }


        /// <summary>
        /// Récupère la liste des réservations en fonction du filtre actuelle.
        /// </summary>
        /// <returns></returns>
        private ISortableBindingList LoadBookingsListViewData()
        {
            BookingViewModelList bookingViewModelList = null;
            try
            {
                // Only the id matching the active filter is filled from the selected item; the
                // others stay -1. For example, the Contract filter with a selected item of Id 42
                // sends contractId 42, productId -1 and articleId -1.
                int contractId = -1, articleId = -1, productId = -1;
                if (_CurrentStatusViewModel != null)
                {
                    switch (this._SelectedBookingFilter)
                    {
                        case BookingFilter.StockArticle:
                            articleId = _CurrentStatusViewModel.Id;
                            break;
                        case BookingFilter.Contract:
                            contractId = _CurrentStatusViewModel.Id;
                            break;
                        case BookingFilter.Project:
                            productId = _CurrentStatusViewModel.Id;
                            break;
                    }
                }
                // With no selected filter item, all three ids stay -1 and only _BookingId is
                // passed. Valuation from the context controls how the view models are built.
                bookingViewModelList = BookingViewModelList.ToViewModelObjectList(
                    _StockContext.StockMgrApiCaller.GetBookings(_BookingId, contractId, productId, -1, articleId, -1d, -1d, -1, -1, -1,
                        default(BookingStatus), BookingExpandMode.All, StockArticleExpandMode.None, ProductExpandMode.None),
                    _StockContext.IsValuationEnabled, false);
            }
            catch (ApiException apiException)
            {
                if (apiException.StatusCode != HttpStatusCode.NotFound)
                    ElnoRa.MessageBox.Show(apiException);
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }
            return (bookingViewModelList ?? new BookingViewModelList(false));
        }

        /// <summary>
        /// Affiche la fiche d'une réservation lorsqu'un utilisateur a double cliqué sur un élément de la liste de droite.
        /// </summary>
        private void HandleDoubleClick()
        {
            // A double-click opens the booking only when a row is current, no change is waiting to
            // be saved and the grid is not in edit mode.
            if (this.Form.dgvBookings.CurrentRow != null)
            {
                if (!this.Form.tsBtnSave.Enabled)
                {
                    if (!this.Form.dgvBookings.EditGrid)
                    {
                        OpenBookingForm();
                    }
                }
            }
        }

        /// <summary>
        /// Ouvre la fiche de la réservation sélectionnée.
        /// </summary>
        private void OpenBookingForm()
        {
            try
            {
                // After the save prompt, a Cancel button that is still enabled means changes
                // remain unsaved, so the form is not opened.
                if (this.Form.tsBtnCancel.Enabled)
                {
                    base.ForceUserToSave();
                }
                if (this.Form.tsBtnCancel.Enabled)
                {
                    return;
                }

                this.SuspendBindingNormeLinBase = true;

                //Basics classes used for manager setup
                StockBookingContext bookingContext = new StockBookingContext(_StockContext);
                // The selected row's model object becomes the booking the child manager loads.
                bookingContext.Booking = (this.Form.bsBookings.Current as BookingViewModel).ModelObject;

                using (FormStockBookingManager stockBookingManager = new FormStockBookingManager(_CurrentStatusViewModel, bookingContext))
                {
                    if (_StockContext.CurrentFunction != null)
                    {
                        stockBookingManager.SetDroits(_StockContext.CurrentFunction);
                    }
                    //Parametre de la fenetre
                    stockBookingManager.CreationMode = false;
                    stockBookingManager.DisableBtnNextDbInput = true;

                    //Display selected element
                    stockBookingManager.Load();

                    this.OpenModalManagedForm(stockBookingManager, false);
                }
            }
            finally
            {
                this.SuspendBindingNormeLinBase = false;
            }
        }

        /// <summary>
        /// Charge les éléments suite à un événement ou un clic en fonction de l'onglet actuel.
        /// </summary>
        private void CallPopulateDatagridBookings()
        {
            // Only the grid of the visible tab is reloaded.
            if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelFilter)
            {
                this.RefreshFilterDataGridView();
            }
            else if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelBookings)
            {
                this.RefreshBookingsDataGridView();
            }
        }

        /// <summary>
        /// Raffraichit la liste des éléments à gauche en fonction du filtre actuel.
        /// </summary>
        private void RefreshFilterDataGridView()
        {
            this.Form.dgvFilter.LoadDataAuto();
        }

        /// <summary>
        /// Raffraichit la liste des éléments à droite en fonction du filtre actuel.
        /// </summary>
        private void RefreshBookingsDataGridView()
        {
            this.Form.dgvBookings.LoadDataAuto();
        }

        /// <summary>
        /// Evénement appelé lorsque l'utilisateur modifie le filtre de réservations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stockBookingsSelector_ValueChanged(object sender, EventArgs e)
        {
            // The selector's current value, not the event arguments, drives the update.
            this.UpdateStockBookingFilterSelector(this._SelectedBookingFilter);

            this.Form.spTabStrip1.Refresh();
        }

        /// <summary>
        /// Evénement appelé lorsque l'utilisateur modifie l'Etat du projet du sélecteur.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void projectMgrStateFilterSelector_ValueChanged(object sender, EventArgs e)
        {
            this.RefreshFilterDataGridView();
        }

        /// <summary>
        /// Met à jour le panel de gauche en fonction du filtre û la réservation.
        /// </summary>
        /// <param name="selectedBookingFilter"></param>
        private void UpdateStockBookingFilterSelector(BookingFilter selectedBookingFilter)
        {
            bool enableDrawingStatusSelector;

            // The project state selector only makes sense for the project list, so it is enabled
            // for that filter alone.
            if (selectedBookingFilter == BookingFilter.Project)
            {
                enableDrawingStatusSelector = true;
            }
            else
            {
                enableDrawingStatusSelector = false;
            }
            this.Form.projectMgrStateFilterSelector.Enabled = enableDrawingStatusSelector;

            switch (selectedBookingFilter)
            {
                case BookingFilter.StockArticle:
                case BookingFilter.Contract:
                case BookingFilter.Project:
                    {
                        this.Form.btnLevelFilter.SelectedElement = string.Empty;
                        this.Form.btnLevelFilter.Visible = true;
                        this.Form.btnLevelFilter.Icon = this.Form.stockBookingsSelector.GetCurrentIcon();
                        // The tab text comes from the selector's current value rather than the
                        // parameter, so it describes the filter actually selected.
                        this.Form.btnLevelFilter.LevelText = this._SelectedBookingFilter.GetDescription();
                        this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelFilter;

                        // The filter grid's columns are rebuilt for the new filter kind before the
                        // list is reloaded.
                        BuildStockColumns.BookingsFilter(this.Form.dgvFilter, selectedBookingFilter, this._DrawingStatusCollection, _StockContext.IsProductManagementEnabled);

                        if (this.Form.tsFilter.SelectedTab != this.Form.tiFilter)
                        {
                            this.Form.tsFilter.SelectedTab = this.Form.tiFilter;
                        }

                        this.RefreshFilterDataGridView();
                        break;
                    }
                default:
                    // Any other value, such as the None passed by AfterOpenAndNew, hides the
                    // filter tab and drops the selected filter item. The bookings tab then shows
                    // bookings without a filter item.
                    this.Form.btnLevelFilter.Visible = false;
                    this._CurrentStatusViewModel = null;
                    if (this.Form.spTabStrip1.SelectedTab != this.Form.btnLevelBookings)
                    {
                        this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelBookings;
                    }
                    this.SetStateString(string.Empty);
                    this.CallPopulateDatagridBookings();
                    break;
            }
        }



        /// <summary>
        /// Determine s'il ya des actions en cours ?
        /// </summary>
        /// <returns></returns>
        private bool IsBusy()
        {
            // The grids' wait animations serve as the loading indicator, so "busy" means either
            // grid is loading.
            return this.Form.dgvFilter.EnableWaitAnim || this.Form.dgvBookings.EnableWaitAnim;
        }

        /// <summary>
        /// Evénement appelé lorsqu'on modifie l'onglet sélectionné.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spTabStrip1_SelectedTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e)
        {
            this.CallPopulateDatagridBookings();
        }

        /// <summary>
        /// Active ou désactive les onglets selon l'état de chargement et de saisie.
        /// </summary>
        private void RefreshControlsEnabled()
        {
            // The tabs and ribbon are usable only when nothing is loading and no change is
            // pending. The value is computed first and applied through InvokeMethod.
            bool enabled = !IsBusy() && !this.Form.tsBtnSave.Enabled;
            this.Form.InvokeMethod(new MethodInvoker(() =>
            {
                this.Form.spTabStrip1.Enabled = enabled;
                this.RibbonToolPanel.TabEnabled = enabled;
            }));
        }

        /// <summary>
        /// Affiche le nombre d'éléments de la liste actuelle => [Nb éléments Filtre]
        /// </summary>
        private void RefreshStateString()
        {
            string stateString = string.Empty;
            string elementsText = Traduction.TradWord("Bookings");

            // The count and the noun follow the visible tab. For example, the filter tab with the
            // Project filter and 12 rows shows "12" followed by the translated word for projects;
            // the bookings tab uses the bookings count and word.
            if (this.Form.spTabStrip1.SelectedTab == this.Form.btnLevelFilter)
            {
                switch (_SelectedBookingFilter)
                {
                    case BookingFilter.Project:
                        elementsText = Traduction.TradWord("Projects");
                        break;
                    case BookingFilter.Contract:
                        elementsText = Traduction.TradWord("Contracts");
                        break;
                    case BookingFilter.StockArticle:
                        elementsText = Traduction.TradWord("Articles");
                        break;
                }
                stateString = string.Format("{0} {1}", this.Form.bsFilter.Count, elementsText);
            }
            else
            {
                stateString = string.Format("{0} {1}", this.Form.bsBookings.Count, elementsText);
            }
            this.SetStateString(stateString);
        }

        /// <summary>
        ///Recharge les valeurs du gestionnaire dans le cas d'une ouverture ou une nouvelle saisie.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Each open or new entry resets the view to the unfiltered bookings tab, whatever the
            // selector holds.
            UpdateStockBookingFilterSelector(BookingFilter.None);
        }

        /// <summary>
        /// Event that is called on Save, use to retrieve the Id of the current element.
        /// </summary>
        /// <param name="key"></param>
        protected override void Open(string Key)
        {
            base.Open(Key);
            // The key is kept as the booking id that narrows every later GetBookings call.
            _BookingId = Key.ToInt32();
        }

        /// <summary>
        /// Charge les paramètres à la visibilité de ce gestionnaire.
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            // Preferences are loaded before the first population, so the restored filter decides
            // what is fetched.
            LoadPreferences();

            this.CallPopulateDatagridBookings();
        }



        /// <summary>
        /// Enregistre les différents préférences sur fichiers locaux.
        /// </summary>
        protected override void BeforeClose()
        {
            base.BeforeClose();
            // The filter and state selections are saved on every close.
            SavePreferences();
        }

        /// <summary>
        /// Active les gestionnaires d'evenement
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.dgvFilter.LoadDataAutoCompleted += this.dgvFilter_LoadDataAutoCompleted;
            this.Form.dgvBookings.LoadDataAutoCompleted += this.dgvBookings_LoadDataAutoCompleted;
            this.Form.stockBookingsSelector.ValueChanged += this.stockBookingsSelector_ValueChanged;
            this.Form.spTabStrip1.SelectedTabChanged += this.spTabStrip1_SelectedTabChanged;
            this.Form.bsFilter.CurrentItemChanged += this.bsFilter_CurrentItemChanged;
            this.Form.dgvBookings.BeginLoadDataAuto += this.dgvBookings_BeginLoadDataAuto;
            // Shows the bookings breadcrumb according to the bookings count. Because a second
            // binding on the same property would be rejected, UnhandleEvents clears these
            // bindings.
            this.form.btnLevelBookings.DataBindings.Add("Visible", Form.bsBookings, "Count", true);

            this.Form.cmbBooking.PopupOpen += this.button_PopupOpen;
            this.Form.dgvFilter.BeginLoadDataAuto += this.dgvFilter_BeginLoadDataAuto;
            this.Form.dgvFilter.LoadingDataAuto += this.dgvFilter_LoadingDataAuto;
            this.Form.btnRefresh.Click += this.btnRefresh_Click;
            this.Form.projectMgrStateFilterSelector.ValueChanged += this.projectMgrStateFilterSelector_ValueChanged;
            this.Form.btnGoToStockArt.Click += this.btnGoToStockArt_Click;
            this.Form.dgvBookings.LoadingDataAuto += this.dgvBookings_LoadingDataAuto;
            Form.bsBookings.CurrentItemChanged += this.bsBookings_CurrentItemChanged;
            this.Form.dgvBookings.ClickBtnNew += dgvBookings_ClickBtnNew;
            this.Form.dgvBookings.CellDoubleClick += this.dgvBookings_CellDoubleClick;
        }

        /// <summary>
        /// Desactive les gestionnaires d'évenement.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.dgvFilter.BeginLoadDataAuto -= this.dgvFilter_BeginLoadDataAuto;
            this.Form.cmbBooking.PopupOpen -= this.button_PopupOpen;
            this.Form.btnGoToStockArt.Click -= this.btnGoToStockArt_Click;
            this.Form.dgvBookings.BeginLoadDataAuto -= this.dgvBookings_BeginLoadDataAuto;
            this.Form.spTabStrip1.SelectedTabChanged -= this.spTabStrip1_SelectedTabChanged;
            this.Form.btnRefresh.Click -= this.btnRefresh_Click;
            this.Form.dgvBookings.ClickBtnNew -= dgvBookings_ClickBtnNew;
            this.Form.dgvBookings.CellDoubleClick -= this.dgvBookings_CellDoubleClick;
            this.Form.bsBookings.CurrentItemChanged -= this.bsBookings_CurrentItemChanged;
            this.Form.bsFilter.CurrentItemChanged -= this.bsFilter_CurrentItemChanged;
            this.Form.dgvFilter.LoadingDataAuto -= this.dgvFilter_LoadingDataAuto;
            this.Form.dgvBookings.LoadingDataAuto -= this.dgvBookings_LoadingDataAuto;
            this.Form.stockBookingsSelector.ValueChanged -= this.stockBookingsSelector_ValueChanged;
            this.Form.dgvBookings.LoadDataAutoCompleted -= this.dgvBookings_LoadDataAutoCompleted;
            this.Form.projectMgrStateFilterSelector.ValueChanged -= this.projectMgrStateFilterSelector_ValueChanged;
            // Removing the Visible binding here allows HandleEvents to add it again later.
            this.Form.btnLevelBookings.DataBindings.Clear();
            this.Form.dgvFilter.LoadDataAutoCompleted -= this.dgvFilter_LoadDataAutoCompleted;
        }


        protected override void Cancel()
        {
            base.Cancel();
            // Reloading the bookings after Cancel brings back rows that were deleted but not
            // saved.
            this.Form.dgvBookings.LoadDataAuto();
        }

        protected override void AfterSave()
        {
            // Only deletions are persisted here; other edits are saved by the child booking form.
            List<IBookingDto> del = _BookingList.GetDeletedItems().OfType<IBookingDto>().ToList();
            if (del.Any())
            {
                // The set removes repeated ids. For example, deleted items with ids 5, 5 and 8
                // produce one DeleteBookings call for 5 and 8.
                HashSet<int> ids = new HashSet<int>();
                foreach (IBookingDto item in del)
                {
                    ids.Add(item.Id);
                }
                _StockContext.StockMgrApiCaller.DeleteBookings(ids.ToArray());
            }
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);
            if (managedForm is FormStockBookingManager)
            {
                FormStockBookingManager FSBM = (FormStockBookingManager)managedForm;
                // In technical debug mode the child form's title shows the id of the booking being
                // edited. It is skipped in creation mode, where there is no existing booking.
                if (Variables.IsModeDebugTech && !FSBM.CreationMode)
                {
                    formManager.SetTitleExtension($"Id:{(this.Form.bsBookings.Current as BookingViewModel).Id}");
                }
            }
        }
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);
            if (managedForm is FormStockBookingManager)
            {
                // The lists are reloaded only when the child form recorded an action, so closing
                // it without doing anything triggers no fetch.
                if (((FormStockBookingManager)managedForm).LastAction != Jalvavel.Forms.Data.FormStandardAction.Undefined)
                {
                    CallPopulateDatagridBookings();
                }
            }
        }

        /// <summary>
        /// Runs on a worker task. It selects in the filter list the article of
        /// _CurrentBookingViewModel, waits for the position change to be signalled, then switches
        /// to the bookings tab on the UI thread. If the article id is not positive, or its row is
        /// not found, the method does nothing.
        /// </summary>
        private void GoToStockArt()
        {
            if (this._CurrentBookingViewModel != null)
            {
                //only our explorer
                BindingSource ExplorerBindingSource = this.Form.bsFilter;

                if (ExplorerBindingSource != null && ExplorerBindingSource.Count > 0)
                {
                    int idx = -1;
                    // The lookup is by the booking's article id against the Id property of the
                    // filter rows. A failed Find is swallowed and leaves idx at -1.
                    int FastSearchId = _CurrentBookingViewModel.StockArticleId;
                    //make sure Query Field Id is a positive number
                    if (FastSearchId > 0)
                    {
                        try
                        {
                            idx = ExplorerBindingSource.Find(nameof(IViewModelObjectBase.Id), FastSearchId);
                        }
                        catch
                        {
                        }
                    }
                    //assure idx exist (<> -1)
                    if (idx != -1)
                    {
                        //Assure current explorerselectedReference <> idx to avoid position changes for nothing
                        if (ExplorerBindingSource.Position != idx)
                        {
                            //Only add event when needed
                            ExplorerBindingSource.PositionChanged += this.bsFilter_PositionChanged;
                            //make actions on the sae thread as the app comes from
                            this.InvokeMethod(new MethodInvoker(() =>
                            {
                                //make sure autoresetevent exist, if no, create a new one
                                if (autoResetEvent == null)
                                {
                                    // The handle is prepared on the UI thread before the position
                                    // change, so the signal from bsFilter_PositionChanged cannot
                                    // come before the reset.
                                    autoResetEvent = new ManualResetEvent(false);
                                }
                                else
                                {
                                    autoResetEvent.Reset();
                                }
                                //Synchroniseposition launch a set on autoresetevent
                                _Synchronizeposition = true;
                                //juste in case, for some cases, position don't have to change.
                                if (ExplorerBindingSource.Position == idx)
                                {
                                    // The position may have become idx between the earlier check
                                    // and this call. Resetting the item re-signals the row in that
                                    // case.
                                    ExplorerBindingSource.ResetItem(idx);
                                }
                                //the event is triggerd
                                ExplorerBindingSource.Position = idx;
                            }));
                            // 10 secondes de grace
                            if (autoResetEvent != null)
                            {
                                // Waits at most 10000 ms for bsFilter_PositionChanged. On timeout
                                // the code continues to the bookings tab anyway.
                                WaitHandle.WaitAny(new WaitHandle[] { autoResetEvent }, 10000);
                            }
                        }

                        // Clearing the booking and the flag ends the jump, so later filter loads
                        // and position changes no longer trigger it.
                        this.InvokeMethod(new MethodInvoker(() =>
                        {
                            this._CurrentBookingViewModel = null;
                            _Synchronizeposition = false;
                            this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelBookings;
                        }));
                    }
                }
            }
        }
        #endregion Private Methods
    }
}
