/*
 * Manages a form that lists stock trackings, lets the user tick rows and choose copy counts, and
 * prints tracking labels through a Crystal report. The constructor turns the context's trackings
 * into a view-model list and builds the columns. Opening the form starts the grid's automatic
 * load, whose begin, loading and completed events hand that list to the grid and re-attach a
 * change listener. The listener enables the print button whenever a row is selected. Printing
 * sends the selected rows as a DTO report parameter, generates label rows through the stock API
 * while the report loads, then deletes those rows by their guid.
 */
using Newtonsoft.Json;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Edition;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Model.ViewModels;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockPrintTrackingsManager : FormStandardForApiManager<FormStockPrintTrackings>
    {
        #region Variables

        /// <summary>
        /// View-model list bound to the grid; replaced by the grid's data source after each load,
        /// and null if that source is not this list type.
        /// </summary>
        private PrintTrackingViewModelList _trackings;
        private StockCertificateContext _stockContext;
        /// <summary>
        /// Guid under which the API stored label rows for the current print; set by the report
        /// loader callback and cleared before and after each print.
        /// </summary>
        private string _labelsGuid;

        #endregion Variables

        #region Constructeurs et page load

        public FormStockPrintTrackingsManager() : base()
        {
            FermetureSurAutreSaisie = true;

            SetFirstControl(Form.dgvTrackings);
        }
        internal FormStockPrintTrackingsManager(StockCertificateContext stockContext) : this()
        {
            // The context must be assigned before BuildColumns, which reads its product-management
            // flag and display unit.
            _stockContext = stockContext;
            _trackings = PrintTrackingViewModelList.ToViewModelObjectList(stockContext.Trackings, _stockContext.DisplayUnit, false);
            BuildColumns();
        }

        #endregion Constructeurs et page load

        #region Events handlers

        #region Form

        private void OnRefresh(object sender, EventArgs e)
        {
            RefreshLocalDatas();
        }

        #endregion Form
        #region dgvGrid

        /// <summary>
        /// Detaches the change listener before the reload so it is never attached twice;
        /// OnGridLoadDataCompleted attaches it again.
        /// </summary>
        private void OnGridBeginLoad(object sender, BeginLoadDataAutoEventArgs e)
        {
            if (_trackings != null)
            {
                _trackings.ListChanged -= BsItemsOnListChanged;
            }

            RefreshLocalDatas();
        }
        private void OnGridLoadingData(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = _trackings;
        }
        /// <summary>
        /// When the load fails, the error is shown and the previous list is kept and re-listened
        /// to. Otherwise the grid's data source becomes the working list.
        /// </summary>
        private void OnGridLoadDataCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                _trackings = e.DataSource as PrintTrackingViewModelList;
            }

            if (Form.bsTrackings.DataSource != null)
            {
                Form.bsTrackings.ResetCurrentItem();
            }

            if (_trackings != null)
            {
                _trackings.ListChanged += BsItemsOnListChanged;
            }

            RefreshLocalDatas();
            UpdateDatasStatus();
        }

        #endregion
        #region Events

        /// <summary>
        /// Only item edits matter here; the property name is passed on, or null when the whole item
        /// changed.
        /// </summary>
        private void BsItemsOnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                BsItemsOnListChanged(e.PropertyDescriptor != null ? e.PropertyDescriptor.Name : null);
            }
        }

        #endregion
        #region Toolbar

        /// <summary>
        /// The three selection handlers do nothing until a list exists, and refresh the grid so the
        /// checkbox images redraw.
        /// </summary>
        private void OnToolbarInvertSelect(object sender, EventArgs args)
        {
            if (_trackings != null)
            {
                _trackings.InvertAll();
                Form.dgvTrackings.Refresh();
            }
        }
        private void OnToolbarUnselectAll(object sender, EventArgs args)
        {
            if (_trackings != null)
            {
                _trackings.UnselectAll();
                Form.dgvTrackings.Refresh();
            }
        }
        private void OnToolbarSelectAll(object sender, EventArgs args)
        {
            if (_trackings != null)
            {
                _trackings.SelectAll();
                Form.dgvTrackings.Refresh();
            }
        }

        #endregion

        #endregion Events handlers

        #region Private methods

        /// <summary>
        /// Mise en place des colonnes
        /// </summary>
        private void BuildColumns()
        {
            BuildStockColumns.PrintTrackings(Form.dgvTrackings, Form.ilCheckBoxImages, _stockContext.IsProductManagementEnabled, _stockContext.DisplayUnit);
        }
        private bool GetGridEnabledState()
        {
            return Form.dgvTrackings.EnableWaitAnim;
        }
        /// <summary>
        /// The ribbon tab is enabled only while the grid is not showing its wait animation, so it
        /// stays disabled during a load.
        /// </summary>
        private void RefreshLocalDatas()
        {
            var enabled = !GetGridEnabledState();

            Form.InvokeMethod(() =>
            {
                RibbonToolPanel.TabEnabled = enabled;
                SetWaitingState(enabled);
            });
        }
        /// <summary>
        /// Mise à jour du message de statut
        /// </summary>
        private void UpdateDatasStatus()
        {
            var prefix = Traduction.TradWord("Certificat hors format");
            var count = Form.bsTrackings.Count;
            var status = string.Format("{0} matière(s) rechutée(s)", count, prefix);

            Form.lblStatus.Text = status;
        }
        private void SetWaitingState(bool available = true)
        {
        }
        private void ClearBindingSourceDataSource()
        {
        }
        private void SetDefaultValueToNewTrackings()
        {
        }
        /// <summary>
        /// Only a change to Selected toggles the print button, which is enabled exactly when the
        /// list has at least one selected row.
        /// </summary>
        private void BsItemsOnListChanged(string prop = null)
        {
            if (prop.ToStringValue(nameof(PrintTrackingViewModel.Selected)) == nameof(PrintTrackingViewModel.Selected))
            {
                Enable_BtnPrint(_trackings.HasSelected);
            }
        }

        #endregion Private methods

        #region Protected methods

        public override void Load()
        {
            base.Load();
        }
        protected override void DoDelete(CancelEventArgs e)
        {
            base.DoDelete(e);
        }
        /// <summary>
        /// Every handler attached here must be detached in UnhandleEvents; the two lists mirror
        /// each other.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Any change of current row refreshes the ribbon enabled state.
            Form.bsTrackings.CurrentItemChanged += OnRefresh;

            Form.dgvTrackings.BeginLoadDataAuto += OnGridBeginLoad;
            Form.dgvTrackings.LoadingDataAuto += OnGridLoadingData;
            Form.dgvTrackings.LoadDataAutoCompleted += OnGridLoadDataCompleted;

            Form.btnSelect.Click += OnToolbarSelectAll;
            Form.btnInvert.Click += OnToolbarInvertSelect;
            Form.btnUnSelect.Click += OnToolbarUnselectAll;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.bsTrackings.CurrentItemChanged -= OnRefresh;

            Form.dgvTrackings.BeginLoadDataAuto -= OnGridBeginLoad;
            Form.dgvTrackings.LoadingDataAuto -= OnGridLoadingData;
            Form.dgvTrackings.LoadDataAutoCompleted -= OnGridLoadDataCompleted;

            Form.btnSelect.Click -= OnToolbarSelectAll;
            Form.btnInvert.Click -= OnToolbarInvertSelect;
            Form.btnUnSelect.Click -= OnToolbarUnselectAll;
        }
        protected override void Open(IViewModelObjectBase entity1)
        {
            base.Open(entity1);

            SetCpyId(entity1);
        }
        protected override void BeforeClose(CancelEventArgs e)
        {
            base.BeforeClose(e);

            ClearBindingSourceDataSource();

            ClearDataBindings();
        }
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // Starting the auto-load runs the begin, loading and completed handlers that bind
            // _trackings.
            Form.dgvTrackings.LoadDataAuto();
            SetDefaultValueToNewTrackings();
        }
        protected override void SetDataBindings()
        {
            ClearDataBindings();
        }
        protected override void Print()
        {
            base.Print();

            // The PrinterSettings object is the one the dialog edits, so the printer and options
            // chosen by the user reach PrintDocument.
            using (var dialog = new PrintDialog())
            {
                dialog.ShowHelp = true;
                dialog.UseEXDialog = true;
                dialog.ShowNetwork = true;

                var settings = dialog.PrinterSettings;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    IGenerateTrackingLabelsArgsDto tracking = new GenerateTrackingLabelsArgsDto();

                    // The button stays disabled for the whole print and is re-enabled at the end
                    // only if a row is still selected.
                    Enable_BtnPrint(false);

                    var trackings = _trackings;

                    if (trackings != null && trackings.Count > 0)
                    {
                        List<TrackingLabelsInfoDto> trackingInfos = new List<TrackingLabelsInfoDto>();

                        // Only rows that are selected and have at least one copy are sent: a
                        // selected row with 0 copies is skipped. When the list is null or empty,
                        // the DTO is sent without LabelsInfos or BarcodeType set.
                        foreach (PrintTrackingViewModel trk in _trackings)
                        {
                            if (trk.Selected && trk.CopiesNumber > 0)
                            {
                                TrackingLabelsInfoDto cl = new TrackingLabelsInfoDto
                                {
                                    Length = trk.Length,
                                    PlateOffcutId = trk.PlateOffcutId,
                                    Copies = trk.CopiesNumber,
                                    TrackingId = trk.Id,
                                    Width = trk.Width,
                                    LocationId = trk.LocationId,
                                };

                                trackingInfos.Add(cl);
                            }
                        }

                        tracking.LabelsInfos = trackingInfos;
                        tracking.BarcodeType = TrackingLabelBarcodeType.Barcode;
                    }

                    // The label template id comes from the context; when no report row matches it,
                    // an error naming the id is shown instead of printing.
                    int tmplId = _stockContext.StockReportLabelsId;

                    ReportCRFull_Row ReportModel = ReportCRFull_Factory.GetById(tmplId).GetFirst();

                    if (ReportModel != null)
                    {
                        var pgInfo = new ReportContext()
                        {
                            ReportModule = ValvoNia.Base.TradCombos.ReportModule.Planification,
                            UserId = CurrentUser.ID
                        };

                        // The whole DTO travels as an object parameter, and the loader hands it
                        // back as the event args above; it goes under the name the loader reads it by
                        // (Jalvavel.Edition's EditionConstant.ReportCRWarehousePartID).
                        pgInfo.AddParam("ReportCRWarehousePartID", ReportParamType.Object).Value = tracking;

                        try
                        {
                            // Cleared first so the cleanup in finally only deletes rows produced
                            // by this print.
                            _labelsGuid = null;

                            // The handler is attached to the static loader event only for the
                            // duration of PrintDocument, and finally detaches it so repeated
                            // prints never stack handlers.
                            ReportTableLoader.GenerateReportStockLabels += OnGenerateReportStockLabelsProcessAsked;

                            CrystalReportManager.PrintDocument(ReportModel, pgInfo, Variables.Langue, settings);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex);
                        }
                        finally
                        {
                            ReportTableLoader.GenerateReportStockLabels -= OnGenerateReportStockLabelsProcessAsked;

                            // The label rows stored under the guid are removed once the report has
                            // been printed or has failed. A delete failure is only logged, so the
                            // user sees at most one error dialog.
                            if (!string.IsNullOrWhiteSpace(_labelsGuid))
                            {
                                try
                                {
                                    NormeLin.Edition.ReportStockLabels.DeleteRows(new Guid(_labelsGuid));
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                }
                            }

                            _labelsGuid = null;
                        }
                    }
                    else
                    {
                        var message = string.Format("Aucun modèle n'est attribué à l'id {0}", tmplId);
                        MessageBox.Show(Traduction.TradWord("Erreur"), TradTitre, SP_Message_Image.Error, message, MessageBoxButtons.OK);
                    }

                    Enable_BtnPrint(_trackings != null && _trackings.HasSelected);
                }
            }
        }
        /// <summary>
        /// Called by the report loader with a fresh guid and the DTO passed as the report
        /// parameter. The guid is stamped on the DTO so the API stores the label rows under it for
        /// the report to read.
        /// </summary>
        private void OnGenerateReportStockLabelsProcessAsked(string guid, object args)
        {
            if (args != null)
            {
                if (args is IGenerateTrackingLabelsArgsDto)
                {
                    // The check is on the interface but the cast is to the concrete class; another
                    // implementation yields null and reaches the error branch, which shows the
                    // guid.
                    var dto = args as GenerateTrackingLabelsArgsDto;

                    if (dto != null)
                    {
                        dto.Guid = guid;

                        // Recorded before the API call so the rows are still cleaned up in Print's
                        // finally block even if generation throws.
                        _labelsGuid = guid;

                        try
                        {
                            _stockContext.StockMgrApiCaller.GenerateTrackingLabels(dto);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex);
                        }
                    }
                    else
                    {
                        var message = "oups: " + guid;
                        MessageBox.Show(Traduction.TradWord("Erreur"), TradTitre, SP_Message_Image.Error, message, MessageBoxButtons.OK);
                    }
                }
            }
        }

        #endregion Protected methods
    }
}
