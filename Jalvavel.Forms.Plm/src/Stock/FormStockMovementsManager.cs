/*
 * Lists stock movements in a grid filtered by a tree of criteria, colours each row by origin and
 * direction, and sends deleted rows to the stock API on save. A load starts through LoadDataAuto.
 * BeginLoadDataAuto detaches the list-change handler, LoadingDataAuto calls GetData to build the
 * filter and query the API, and LoadDataAutoCompleted stores the new list and re-attaches the
 * handler. Deletions are gathered as ids in a set shared by onChanged, DoSave and DoCancel. Filter
 * fields are created in BuildFilterTreeView, which must run before HandleEvents subscribes to
 * them. Tracking labels can be printed for the selected rows or for the whole list, with matching
 * movements merged per tracking.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using static ValvoNia.UI.Constants;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Ap = ValvoNia.Base.Traduction;
using Bg = ValvoNia.Base.Function;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Most members read _campaignContext and the criteria fields, and only the constructor taking
    /// a StockContext sets them; the parameterless constructor prepares only the grid and binding
    /// source.
    /// </summary>
    public class FormStockMovementsManager : FormStandardForApiManager<FormStockMovements>
    {
        private Jalvavel.Forms.Plm.Stock.Contexts.StockContext _campaignContext;

        /// <summary>
        /// Captured once when the manager is built. It is used for the movement filter and the
        /// storage and location lookups; DoSave uses the context's CompanyId instead.
        /// </summary>
        private int _companyId = CurrentCompany.ID;
        private CriteriaSpDateTimeInputType _dateDebut;
        private CriteriaSpDateTimeInputType _dateFin;
        private CriteriaCheckBoxXType _enterpriseProducts;
        private CriteriaProfileCatComboType _matCateg;
        private CriteriaSelectTextBoxType _material;
        private CriteriaSelectTextBoxType _mvtlocation;
        private CriteriaSelectTextBoxType _mvtmaterial;
        private StockMovementViewModelList _stockMovement;
        private CriteriaCheckBoxXType _withProducts;
        private CriteriaSelectTextBoxType _product;
        private CriteriaSpTextBoxType _trackingName;
        private CriteriaSelectTextBoxType _treatment;
        private CriteriaSelectTextBoxType _treatmof;
        private CriteriaCheckBoxXType _withInputMove;
        private CriteriaCheckBoxXType _withOutputMove;
        private CriteriaCheckBoxXType _withInventoryMove;

        /// <summary>
        /// Ids of rows removed from the grid since the last save or cancel; a set, so removing the
        /// same id twice keeps one entry. It is replaced, not cleared, after a successful save and
        /// after cancel.
        /// </summary>
        private HashSet<int> _deletedStockMvtIds = new HashSet<int>();

        public FormStockMovementsManager()
        {
            SetTradControlRecursifException(Form.filterTreeView);

            Form.dgvStockMovements.SP_ContextMenuBar = Form.cmbMovements;
            Form.dgvStockMovements.SP_ContextMenuName = aps.aicm(202211);
            // Giving the binding source the list type rather than an instance lets the grid bind
            // to its properties before any data has been loaded.
            Form.bsStockMovements.DataSource = typeof(StockMovementViewModelList);

            SetReadOnlyControlsException(Form.filterTreeView);
        }

        public FormStockMovementsManager(Jalvavel.Forms.Plm.Stock.Contexts.StockContext stockContext) : this()
        {
            _campaignContext = stockContext;
            
            SetFirstControl(Form.dgvStockMovements);
            // Columns are built before the filter tree, and both depend on the context flags
            // (stock level, valuation, product management) that were just stored.
            BuildColumns();

            BuildFilterTreeView();
        }

        private void evnBtnRefresh_Click(object sender, EventArgs e)
        {
            // An enabled Save button means unsaved edits are pending; reloading then would replace
            // the edited list and lose the collected deletions, so refresh does nothing until the
            // user saves or cancels.
            if (!Form.tsBtnSave.Enabled)
            {
                ApplyFilterAndReloadDgv();
            }
        }

        private void dgvStockMovements_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            if (_stockMovement != null)
            {
                // Detaching before the reload keeps list events raised while the grid is refilled
                // from reaching onChanged, where they would enable Save and could record
                // deletions.
                _stockMovement.ListChanged -= onChanged;
            }

            EnableRibbon();
        }

        private void dgvStockMovements_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // GetData shows API errors itself, so this handler always supplies a data source, even
            // when the query failed.
            var result = GetData();
            e.DataSource = result;
        }

        private void dgvStockMovements_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // This column is hidden again after every load, whether or not the load succeeded.
            Form.dgvStockMovements.Columns[aps.aicm(202193)].Visible = false;

            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // On error the previous list is kept and its handler is re-attached below, so the
                // grid stays linked to the last good data.
                _stockMovement = e.DataSource as StockMovementViewModelList;
            }

            if (Form.bsStockMovements.DataSource != null)
            {
                Form.bsStockMovements.ResetCurrentItem();
            }

            if (_stockMovement != null)
            {
                _stockMovement.ListChanged += onChanged;
            }

            EnableRibbon();

            SetStateString();
        }

        private void dgvStockMovements_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, so header double-clicks are ignored.
            if (e.RowIndex >= 0)
            {
                if (Form.dgvStockMovements.Rows[e.RowIndex].DataBoundItem is StockMovementViewModel stockMvt)
                {
                    // Only output movements open a detail form; double-clicking input or inventory
                    // rows does nothing.
                    if (stockMvt.StockMvtType == StockMovementType.Output)
                    {
                        var stockMvtManager = new FormStockMovementOutputManager(
                            new StockMovementContext(_campaignContext)
                            {
                                StockMovement = stockMvt
                            }
                        );
                        try
                        {
                            // The detail form is opened with creation, deletion and modification
                            // all turned off, so it can only be viewed.
                            stockMvtManager.SetDroits(new Bg()
                            {
                                bCreation = false,
                                bDelete = false,
                                bModification = false
                            });
                            stockMvtManager.Load();
                            OpenModalManagedForm(stockMvtManager);
                        }
                        finally
                        {
                            // The finally block disposes the detail form even if Load or the modal
                            // display throws.
                            stockMvtManager?.Dispose();
                        }
                    }
                }
            }
        }

        private void onChanged(object sender, ListChangedEventArgs e)
        {
            // Every add, move, change or delete of a row enables Save; other change types, such as
            // a full reset during reload, do not.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemDeleted:
                    EnableSaveButtons();
                    // Reads RemovedItem from the list to learn which row was just removed, so it
                    // relies on the list having set it before raising ItemDeleted.
                    _deletedStockMvtIds.Add(_stockMovement.RemovedItem.Id);
                    break;
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemMoved:
                case ListChangedType.ItemChanged:
                    EnableSaveButtons();
                    break;
            }
        }

        private void evnConfirmTreeView_EventHandler(object sender, EventArgs e)
        {
            // Used for both the apply and reset buttons of the filter tree; like refresh, it
            // reloads only when no edits are pending.
            if (!Form.tsBtnSave.Enabled)
            {
                ApplyFilterAndReloadDgv();
            }
        }

        private void dgvStockMovements_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Reads the type and origin from grid cells rather than the bound item, so both
            // columns must exist in the grid, hidden or not, for every formatted row.
            var mvtType = (StockMovementType)Form.dgvStockMovements.Rows[e.RowIndex].Cells[aps.aicm(201739)].Value;

            // Inventory origin is checked first and wins over direction: an inventory row whose
            // type is Input is painted yellow, not green.
            if ((StockMovementOrigin)Form.dgvStockMovements.Rows[e.RowIndex].Cells[aps.aicm(201747)].Value ==
                StockMovementOrigin.Inventory)
            {
                e.CellStyle.BackColor = Colors.Yellow.Normal;
                return;
            }

            // Input rows are green and output rows red, matching the colours given to the input,
            // output and inventory check boxes at the end of BuildFilterTreeView. Rows of any
            // other type keep the default style.
            if (mvtType == StockMovementType.Input)
            {
                e.CellStyle.BackColor = Colors.Green.Light;
                return;
            }
            else if (mvtType == StockMovementType.Output)
            {
                e.CellStyle.BackColor = Colors.Red.Light;
            }
        }

        private void mnuClick_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The label entry of the context menu starts enabled only when input movements are
            // included in the filter and a label report is configured (id above 0).
            var enable = _withInputMove.Checked && _campaignContext.StockReportLabelsId > 0;

            if (enable)
            {
                if (Form.dgvStockMovements.SelectedRow.Count > 0)
                {
                    // Every selected row must be an input movement created by a tracking, with a
                    // tracking number and a tracking id above 0. The first row that fails turns
                    // the entry off and stops the loop. Example: with three rows selected, if the
                    // second is an output movement, the loop stops there and the entry is
                    // disabled. With no row selected the starting value is kept.
                    foreach (DataGridViewRow row in Form.dgvStockMovements.SelectedRow)
                    {
                        var stockMvt = row.DataBoundItem as StockMovementViewModel;

                        if (stockMvt != null && stockMvt.StockMvtType == StockMovementType.Input &&
                            stockMvt.StockMvtOrigin == StockMovementOrigin.TrackingCreation)
                        {
                            enable = !string.IsNullOrWhiteSpace(stockMvt.TrackingNumber) && stockMvt.Tracking?.Id > 0;
                        }
                        else
                        {
                            enable = false;
                        }

                        if (!enable)
                        {
                            break;
                        }
                    }
                }
            }

            Form.btnCmbTrackingLabels.Enabled = enable;
        }

        private void btnCmbTrackingLabels_Click(object sender, EventArgs e)
        {
            // Only rows bound to a stock movement are collected, and nothing is printed when no
            // row is selected; PrintLabel applies its own filter again.
            var selectedStocks = new List<StockMovementViewModel>();

            if ((Form.dgvStockMovements.SelectedRow.Count > 0))
            {
                foreach (DataGridViewRow row in Form.dgvStockMovements.SelectedRow)
                {
                    if (row.DataBoundItem is StockMovementViewModel stockMvt)
                    {
                        selectedStocks.Add(stockMvt);
                    }
                }
                
                PrintLabel(selectedStocks);
            }
        }

        private void ApplyFilterAndReloadDgv()
        {
            // All reloads go through the grid's LoadDataAuto, which raises the begin, loading and
            // completed events handled above.
            Form.dgvStockMovements.LoadDataAuto();
        }

        private ISortableBindingList GetData()
        {
            IEnumerable<IStockMovementDto> stocks = null;

            try
            {
                // With product management off, the profile and product criteria are not added to
                // the tree, so profiles are always included and products excluded whatever those
                // controls hold. The origin details are always requested.
                var criteria = new StockMovementFilterDto
                {
                    CompanyId = _companyId,
                    StartDate = _dateDebut.Value,
                    EndDate = _dateFin.Value,
                    WithProfiles = _campaignContext.IsProductManagementEnabled ? _enterpriseProducts.Checked : true,
                    ProfileId = _material.Id,
                    MaterialId = _mvtmaterial.Id,
                    TreatmentId = _mvtlocation.Id,
                    WithProducts = _campaignContext.IsProductManagementEnabled ? _withProducts.Checked : false,
                    ProductId = _campaignContext.IsProductManagementEnabled ? _product.Id : null,
                    TrackingName = _trackingName.Text,
                    StorageId = _treatmof.Id,
                    LocationId = _treatment.Id,
                    WithInputMovements = _withInputMove.Checked,
                    WithOutputMovements = _withOutputMove.Checked,
                    WithInventoryMovements = _withInventoryMove.Checked,
                    WithOriginDetails = true
                };

                // The profile category is sent only when one is picked in the combo; an empty
                // choice leaves it unset.
                if (!string.IsNullOrEmpty(_matCateg.PrfCat))
                {
                    criteria.ProfileCategory = _matCateg.PrfCat.ToProfileCategory();
                }

                var stockMovesDtoList = _campaignContext.StockMgrApiCaller.GetStockMovementsList(criteria);
                stocks = stockMovesDtoList?.OfType<IStockMovementDto>();
            }
            catch (ApiException ex)
            {
                // A NotFound response is treated as "no movements" and is not shown; other API
                // errors and any other exception are shown in a message box. In every case stocks
                // stays null unless the call returned.
                if (ex.StatusCode != HttpStatusCode.NotFound)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
            catch (Exception e)
            {
                ElnoRa.MessageBox.Show(e);
            }

            // The list is built from stocks even when the query failed and stocks is still null.
            return StockMovementViewModelList.ToViewModelObjectList(stocks, Form.dgvStockMovements.Function,
                _campaignContext.IsValuationEnabled);
        }

        private void SetStateString()
        {
            // Fills the status text with the number of rows currently in the binding source, so it
            // is called after each completed load.
            var s = string.Format(aps.aicm(201803),
                Form.bsStockMovements.Count, Ap.TradWord(aps.aicm(201838)));

            SetStateString(s);
        }

        private bool InProgress()
        {
            return Form.dgvStockMovements.EnableWaitAnim;
        }

        private void EnableRibbon()
        {
            // The ribbon is usable only while the grid is not loading (its wait animation is off)
            // and no edits are waiting to be saved.
            var enabled = !InProgress() && !Form.tsBtnSave.Enabled;

            InvokeExtensions.InvokeMethod(Form, () =>
            {
                this.RibbonToolPanel.TabEnabled = enabled;
                UpdateTrackingLabelsButtonStatus(enabled);
            });
        }

        private void UpdateTrackingLabelsButtonStatus(bool enabled = true)
        {
            // The whole-list label button needs the ribbon enabled, a label report configured and
            // a loaded list with at least one row; when no list has loaded yet, the null count
            // makes the condition false.
            var btnCmbTrackingLabelsEnabled =
                enabled && _campaignContext.StockReportLabelsId > 0 && _stockMovement?.Count > 0;

            Form.btnTrackingLabels.Enabled = btnCmbTrackingLabelsEnabled;
        }

        private void PrintLabel(IEnumerable<StockMovementViewModel> stockMvts)
        {
            // A null or empty input opens nothing. A non-empty input in which no row qualifies
            // still opens the print form, with an empty tracking list.
            if (stockMvts == null || !stockMvts.Any())
            {
                return;
            }

            var trackingDtos = new List<ITrackingDto>();

            foreach (var stockMvt in stockMvts)
            {
                // A movement is printed only if it is an input created by a tracking, has a
                // tracking number, a tracking id above 0, and a quantity and length above 0.
                if (stockMvt != null && stockMvt.StockMvtType == StockMovementType.Input
                                     && stockMvt.StockMvtOrigin == StockMovementOrigin.TrackingCreation)
                {
                    if (!string.IsNullOrWhiteSpace(stockMvt.TrackingNumber) && stockMvt.Tracking?.Id > 0 &&
                        stockMvt.Quantity > 0 && stockMvt.Length > 0)
                    {
                        var trackingDto = new TrackingDto
                        {
                            Id = stockMvt.Tracking.Id,
                            LocationId = stockMvt.Location?.Id,
                            Length = stockMvt.Length,
                            Width = stockMvt.Width,
                            Quantity = (int)stockMvt.Quantity
                        };

                        var foundTrackingDto =
                            trackingDtos.FirstOrDefault(trk => trk.Id == trackingDto.Id
                                                               && trk.LocationId == trackingDto.LocationId
                                                               && trk.Length == trackingDto.Length
                                                               && trk.Width.ToDouble(0d) ==
                                                               trackingDto.Width.ToDouble(0d));

                        if (foundTrackingDto == null)
                        {
                            // Only the first movement of a group gives the article, tracking
                            // number and location of the entry; merged movements add just their
                            // quantity.
                            trackingDto.StockArticle = stockMvt.ModelObject.StockArticle;
                            trackingDto.Number = stockMvt.Tracking.Number;
                            trackingDto.Location = new ZalneBex.Base.LocationDto
                            {
                                Id = stockMvt.Location?.Id ?? 0,
                                Name = stockMvt.LocationName
                            };

                            trackingDtos.Add(trackingDto);
                        }
                        else
                        {
                            foundTrackingDto.Quantity += trackingDto.Quantity;
                        }
                    }
                }
            }

            var stockPrintTrackingsManager = new FormStockPrintTrackingsManager(
                new Jalvavel.Forms.Plm.Stock.Contexts.StockCertificateContext(_campaignContext)
                {
                    Trackings = trackingDtos
                });
            try
            {
                // Unlike the read-only detail form, the print form is opened in creation mode with
                // full rights but with its delete and next-input buttons turned off. The flags are
                // set before Load so Load sees them.
                stockPrintTrackingsManager.SetDroits(new Bg()
                {
                    bCreation = true,
                    bModification = true,
                    bDelete = true
                });
                stockPrintTrackingsManager.CreationMode = true;
                stockPrintTrackingsManager.DisableBtnDelete = true;
                stockPrintTrackingsManager.DisableBtnNextDbInput = true;
                stockPrintTrackingsManager.FermetureSurAutreSaisie = true;
                stockPrintTrackingsManager.Load();
                OpenModalManagedForm(stockPrintTrackingsManager);
            }
            finally
            {
                stockPrintTrackingsManager?.Dispose();
            }
        }

        private void evnBtnTrackingLabels_Click(object sender, EventArgs e)
        {
            // Prints from every loaded movement, not only the selected rows; a null list makes
            // PrintLabel return at once.
            PrintLabel(_stockMovement);
        }

        private void evnBsStockMovements_CurrentItemChanged(object sender, EventArgs e)
        {
            EnableRibbon();
        }

        private void evnDateFin_ValueChanged(object sender, EventArgs e)
        {
            // Wired to the start date in HandleEvents: when the start date moves past the end
            // date, the end date is raised to match. Example: with the end on the 10th, setting
            // the start to the 12th also sets the end to the 12th. Nothing happens while either
            // date is empty.
            if (_dateDebut.Value.HasValue && _dateFin.Value.HasValue)
            {
                if (_dateDebut.Value > _dateFin.Value)
                {
                    _dateFin.Value = _dateDebut.Value;
                }
            }
        }

        private void evnDateDebut_ValueChanged(object sender, EventArgs e)
        {
            // Wired to the end date in HandleEvents: when the end date moves before the start
            // date, the start date is lowered to match, so the range never inverts.
            if (_dateDebut.Value.HasValue && _dateFin.Value.HasValue)
            {
                if (_dateFin.Value < _dateDebut.Value)
                {
                    _dateDebut.Value = _dateFin.Value;
                }
            }
        }

        private void evnWithInputMove_ValueChanged(object sender, EventArgs e)
        {
            // Wired to the products check box: the product picker is usable only while products
            // are included, and unchecking clears any chosen product so it is no longer sent in
            // the filter.
            _product.CriteriaControl.Enabled = _withProducts.Checked;

            if (!_withProducts.Checked)
            {
                _product.SelectedEntity = null;
            }
        }

        private void evnWithProductCheckBox_ValueChanged(object sender, EventArgs e)
        {
            // Wired to the enterprise products check box: the category, profile, material and
            // treatment pickers follow its state, and unchecking clears all four so no hidden
            // choice stays in the filter.
            _matCateg.CriteriaControl.Enabled = _enterpriseProducts.Checked;
            _material.CriteriaControl.Enabled = _enterpriseProducts.Checked;
            _mvtmaterial.CriteriaControl.Enabled = _enterpriseProducts.Checked;
            _mvtlocation.CriteriaControl.Enabled = _enterpriseProducts.Checked;
            
            if (!_enterpriseProducts.Checked)
            {
                _matCateg.PrfCat = null;
                _material.SelectedEntity = null;
                _mvtmaterial.SelectedEntity = null;
                _mvtlocation.SelectedEntity = null;
            }
        }

        private void evnTreatmof_ValueChanged(object sender, EventArgs e)
        {
            // Any change of storage drops the cached location list and the chosen location,
            // because the locations offered depend on the storage.
            _treatment.ClearEntitiesCache();
            _treatment.Clear();
            
            // The location picker gets its list handler and is enabled only while a storage with
            // an id above 0 is chosen; otherwise the handler is removed and the picker disabled.
            if (_treatmof.Id.HasValue && _treatmof.Id > 0)
            {
                _treatment.CriteriaControl.EntitiesListRequired += OnEcMvtMatEntitiesListRequired;
                _treatment.CriteriaControl.Enabled = true;   
            }
            else
            {
                _treatment.CriteriaControl.EntitiesListRequired -= OnEcMvtMatEntitiesListRequired;
                _treatment.CriteriaControl.Enabled = false;
            }
        }

        private void BuildFilterTreeView()
        {
            var filterCriteriaList = new FilterCriteriaList();

            // All criteria objects are created before any is added to the list or subscribed to in
            // HandleEvents. The three movement-kind check boxes and both product check boxes start
            // checked.
            _withInventoryMove = new CriteriaCheckBoxXType(aps.aicm(201504), true);
            _trackingName = new CriteriaSpTextBoxType();
            
            var now = DateTime.Now;
            // The start date defaults to midnight on the same day one month lorsaza. The end date
            // starts empty.
            var before = now.AddMonths(-1);

            _dateDebut = new CriteriaSpDateTimeInputType(
                new DateTime(before.Year, before.Month, before.Day, 0, 0, 0));

            _material = new CriteriaSelectTextBoxType();
            _matCateg = new CriteriaProfileCatComboType();
            _withInputMove = new CriteriaCheckBoxXType(aps.aicm(201203), true);
            _withOutputMove = new CriteriaCheckBoxXType(aps.aicm(201155), true);
            // Created without a value, so the end date starts empty and no upper bound is set
            // until the user picks one.
            _dateFin = new CriteriaSpDateTimeInputType();
            _mvtlocation = new CriteriaSelectTextBoxType();
            _mvtmaterial = new CriteriaSelectTextBoxType();
            _enterpriseProducts = new CriteriaCheckBoxXType(aps.aicm(201909), true);
            _withProducts = new CriteriaCheckBoxXType(aps.aicm(201645), true);
            _treatment = new CriteriaSelectTextBoxType();
            _treatmof = new CriteriaSelectTextBoxType();
            _product = new CriteriaSelectTextBoxType();

            filterCriteriaList.Add(new FilterCriteria(aps.aicm(201218), _dateDebut, aps.aicm(201523), aps.aicm(201189)));
            filterCriteriaList.Add(new FilterCriteria(aps.aicm(201515), _dateFin, aps.aicm(201523), aps.aicm(201559)));

            // The enterprise products box, and further down the product criteria and product
            // lookup, are added only when product management is enabled. This matches GetData,
            // which ignores those controls otherwise.
            if (_campaignContext.IsProductManagementEnabled)
            {
                filterCriteriaList.Add(new FilterCriteria(aps.aicm(201171), _enterpriseProducts, aps.aicm(200748), aps.aicm(201909)));
            }

            filterCriteriaList.Add(new FilterCriteria(aps.aicm(200765), _matCateg, aps.aicm(200748), aps.aicm(200712)));
            filterCriteriaList.Add(new FilterCriteria(aps.aicm(200732), _material, aps.aicm(200748), aps.aicm(201909)));
            filterCriteriaList.Add(new FilterCriteria(aps.aicm(200812), _mvtmaterial, aps.aicm(200748), aps.aicm(200768)));
            filterCriteriaList.Add(new FilterCriteria(aps.aicm(200787), _mvtlocation, aps.aicm(200748), aps.aicm(200873)));
            // Each picker loads its entities only when it asks for them, through the handlers
            // below, rather than when the tree is built.
            _material.CriteriaControl.EntitiesListRequired += OnEcMatEntitiesListRequired;
            _mvtmaterial.CriteriaControl.EntitiesListRequired += OnEcMatMvtEntitiesListRequired;
            _mvtlocation.CriteriaControl.EntitiesListRequired += OnEcTreatEntitiesListRequired;

            if (_campaignContext.IsProductManagementEnabled)
            {
                filterCriteriaList.Add(new FilterCriteria(aps.aicm(200884), _withProducts, aps.aicm(200748), aps.aicm(201645)));
                filterCriteriaList.Add(new FilterCriteria(aps.aicm(200845), _product, aps.aicm(200748), aps.aicm(201645)));
                _product.CriteriaControl.EntitiesListRequired += OnProductEntitiesListRequired;
            }

            filterCriteriaList.Add(new FilterCriteria(aps.aicm(200853), _trackingName, aps.aicm(200930), aps.aicm(200942)));

            filterCriteriaList.Add(new FilterCriteria(aps.aicm(204333), _treatmof, aps.aicm(204785), aps.aicm(204289)));
            _treatmof.CriteriaControl.EntitiesListRequired += OnEcTreatMoveEntitiesListRequired;
            filterCriteriaList.Add(new FilterCriteria(aps.aicm(200957), _treatment, aps.aicm(204785), aps.aicm(204746)));
            // The location picker starts disabled; evnTreatmof_ValueChanged enables it once a
            // storage is chosen.
            _treatment.CriteriaControl.Enabled = false;
            filterCriteriaList.Add(new FilterCriteria(aps.aicm(204474), _withInputMove, aps.aicm(204402), aps.aicm(204428)));
            filterCriteriaList.Add(new FilterCriteria(aps.aicm(204311), _withOutputMove, aps.aicm(204402), aps.aicm(204357)));
            filterCriteriaList.Add(new FilterCriteria(aps.aicm(204449), _withInventoryMove, aps.aicm(204402), aps.aicm(201504)));

            Form.filterTreeView.BuildFilterTreeView(filterCriteriaList);

            // The colours are applied after the tree is built and match the row colours set in
            // dgvStockMovements_CellFormatting.
            _withInputMove.CriteriaControl.BackColor = Colors.Green.Light;
            _withOutputMove.CriteriaControl.BackColor = Colors.Red.Light;
            _withInventoryMove.CriteriaControl.BackColor = Colors.Yellow.Normal;
        }

        private void OnEcMatEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var profileDtos = _campaignContext.BaseInfoApiCaller.GetProfilesOfDefaultStockUnit();
            e.Entities = ProfileViewModelList.ToViewModelObjectList(profileDtos, false);
        }

        private void OnEcMatMvtEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var materialDtos = _campaignContext.BaseInfoApiCaller.GetMaterialsList(MaterialExpandMode.None);
            e.Entities = MaterialViewModelList.ToViewModelObjectList(materialDtos, false);
        }

        private void OnEcTreatEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var treatmentDtos = _campaignContext.BaseInfoApiCaller.GetTreatmentsList(TreatmentExpandMode.None);
            e.Entities = TreatmentViewModelList.ToViewModelObjectList(treatmentDtos, false);
        }

        private void OnProductEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var productListDtos = _campaignContext.BaseInfoApiCaller.GetProductList(ProductExpandMode.None);
            e.Entities = ProductViewModelList.ToViewModelObjectList(productListDtos, false);
        }

        private void OnEcTreatMoveEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            var storageDtos = _campaignContext.BaseInfoApiCaller.GetStoragesList(_companyId);
            e.Entities = StorageViewModelList.ToViewModelObjectList(storageDtos, false);
        }

        private void OnEcMvtMatEntitiesListRequired(object sender, ElnoRa.SelectTextBox.EntitiesListRequiredEventArgs e)
        {
            // Passes the chosen storage id when it is above 0 and 0 otherwise, so the locations
            // asked for depend on the storage picked.
            var locationDtos =
                _campaignContext.BaseInfoApiCaller.GetLocationsList(_companyId, _treatmof?.Id > 0 ? (int)_treatmof.Id : 0);
            
            e.Entities = LocationViewModelList.ToViewModelObjectList(locationDtos, false);
        }

        protected virtual void BuildColumns()
        {
            BuildStockColumns.StockMovements(Form.dgvStockMovements, _campaignContext.StockLevelManagement,
                _campaignContext.IsValuationEnabled, _campaignContext.IsProductManagementEnabled);
        }

        protected override void AfterOpenAndNew()
        {
            // After the base open logic, the first load of the grid is started.
            base.AfterOpenAndNew();

            Form.dgvStockMovements.LoadDataAuto();
        }

        protected override void HandleEvents()
        {
            // Every subscription here has a matching removal in UnhandleEvents, and any handler
            // added must be removed there too. The criteria fields must already exist, so
            // BuildFilterTreeView has to run before this method.
            base.HandleEvents();
            
            Form.dgvStockMovements.BeginLoadDataAuto += dgvStockMovements_BeginLoadDataAuto;
            Form.dgvStockMovements.LoadingDataAuto += dgvStockMovements_LoadingDataAuto;
            Form.dgvStockMovements.LoadDataAutoCompleted += dgvStockMovements_LoadDataAutoCompleted;
            Form.dgvStockMovements.CellDoubleClick += dgvStockMovements_CellDoubleClick;
            Form.bsStockMovements.CurrentItemChanged += evnBsStockMovements_CurrentItemChanged;

            Form.dgvStockMovements.CellFormatting += dgvStockMovements_CellFormatting;
            Form.filterTreeView.FilterApplyButtonClick += evnConfirmTreeView_EventHandler;
            Form.filterTreeView.FilterResetButtonClick += evnConfirmTreeView_EventHandler;

            Form.btnCmbTrackingLabels.Click += btnCmbTrackingLabels_Click;
            Form.btnRefresh.Click += evnBtnRefresh_Click;
            Form.btnTrackingLabels.Click += evnBtnTrackingLabels_Click;
            Form.cmbMovements.PopupOpen += mnuClick_PopupOpen;

            // The handler names are crossed: start-date changes run evnDateFin_ValueChanged and
            // end-date changes run evnDateDebut_ValueChanged, which is the pairing their bodies
            // expect.
            _dateDebut.PropertyChanged += evnDateFin_ValueChanged;
            _dateFin.PropertyChanged += evnDateDebut_ValueChanged;

            _enterpriseProducts.PropertyChanged += evnWithProductCheckBox_ValueChanged;
            // The products check box is handled by evnWithInputMove_ValueChanged, which toggles
            // the product picker.
            _withProducts.PropertyChanged += evnWithInputMove_ValueChanged;

            _treatmof.PropertyChanged += evnTreatmof_ValueChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvStockMovements.BeginLoadDataAuto -= dgvStockMovements_BeginLoadDataAuto;
            Form.dgvStockMovements.LoadingDataAuto -= dgvStockMovements_LoadingDataAuto;
            Form.dgvStockMovements.LoadDataAutoCompleted -= dgvStockMovements_LoadDataAutoCompleted;
            Form.dgvStockMovements.CellDoubleClick -= dgvStockMovements_CellDoubleClick;
            Form.bsStockMovements.CurrentItemChanged -= evnBsStockMovements_CurrentItemChanged;

            Form.dgvStockMovements.CellFormatting -= dgvStockMovements_CellFormatting;
            Form.filterTreeView.FilterApplyButtonClick -= evnConfirmTreeView_EventHandler;
            Form.filterTreeView.FilterResetButtonClick -= evnConfirmTreeView_EventHandler;

            Form.btnCmbTrackingLabels.Click -= btnCmbTrackingLabels_Click;
            Form.btnRefresh.Click -= evnBtnRefresh_Click;
            Form.btnTrackingLabels.Click -= evnBtnTrackingLabels_Click;
            Form.cmbMovements.PopupOpen -= mnuClick_PopupOpen;

            _dateDebut.PropertyChanged -= evnDateFin_ValueChanged;
            _dateFin.PropertyChanged -= evnDateDebut_ValueChanged;

            _enterpriseProducts.PropertyChanged -= evnWithProductCheckBox_ValueChanged;
            _withProducts.PropertyChanged -= evnWithInputMove_ValueChanged;

            _treatmof.PropertyChanged -= evnTreatmof_ValueChanged;
        }

        protected override IEnumerable<IViewModelObjectBase> OnEcCle1EntitiesListRequired()
        {
            // Returns null instead of an entity list for this lookup.
            return null;
        }

        protected override void DoCancel()
        {
            // Dropping the collected ids and reloading from the API throws away both the pending
            // deletions and any rows removed from the grid.
            base.DoCancel();
            _deletedStockMvtIds = new HashSet<int>();
            ApplyFilterAndReloadDgv();
        }

        protected override bool DoSave()
        {
            try
            {
                // All collected ids are sent in one call with the context's company id; an empty
                // set is sent too when nothing was deleted.
                _campaignContext.StockMgrApiCaller.DeleteStockMovementByIds(_campaignContext.CompanyId, _deletedStockMvtIds);
            }
            catch (ApiException<ZalneBex.Exceptions.ErrorResponse> e)
            {
                // On an API error response the error is shown and the save fails, keeping the
                // collected ids so the user can retry or cancel. Other exception types are not
                // caught here.
                ElnoRa.Data.MessageBox.Show(e);
                return false;
            }

            // The ids are cleared and the grid reloaded before the base save runs, so the base
            // sees the refreshed list.
            _deletedStockMvtIds = new HashSet<int>();
            ApplyFilterAndReloadDgv();
            return base.DoSave();
        }
    }
}
