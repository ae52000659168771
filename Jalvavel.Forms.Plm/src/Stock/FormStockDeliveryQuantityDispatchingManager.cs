/*
 * Manages a dialog that splits one delivery detail's delivered quantity across projects shown in a
 * grid. The internal constructor stores the delivery detail view model and the stock context,
 * builds the per-project list from the detail's model rows, shows the order number and seeds the
 * displayed total from those rows. Once the form is open, the grid loads that list automatically.
 * The load handlers detach and reattach a ListChanged handler, so editing a row's delivered
 * quantity recomputes the total. Saving is cancelled, with errors on both quantity fields, while
 * the total differs from the detail's delivered quantity.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Jalvavel.Forms.Plm.Stock.ViewModels;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using ElnoRa.Data;
using NormeLin.Base;

namespace Jalvavel.Forms.Plm.Stock
{
    public class FormStockDeliveryQuantityDispatchingManager : FormStandardForApiManager<FormStockDeliveryQuantityDispatching>
    {
        /// <summary>
        /// Delivery detail being dispatched; its DeliveredQuantity is the target that the project
        /// rows must add up to, and it is also the data source for the header bindings.
        /// </summary>
        private DeliveryDetailViewModel _deliveryDetailManager;
        /// <summary>
        /// Per-project rows edited in the grid; after each successful auto load it is replaced by
        /// the data source the grid reports back.
        /// </summary>
        private DeliveryDetailProjectViewModelList _deliveryDetailRepartition;
        private StockDeliveryContext _stockDeliveryContext;

        #region Constructors
        public FormStockDeliveryQuantityDispatchingManager()
            : base()
        {
            FermetureSurAutreSaisie = true;
        }

        internal FormStockDeliveryQuantityDispatchingManager(DeliveryDetailViewModel deliveryDetail, StockDeliveryContext stockDeliveryContext)
            : this()
        {
            _stockDeliveryContext = stockDeliveryContext;
            _deliveryDetailManager = deliveryDetail;
            // Rows are built from the detail's own DeliveryDetailProjects, keyed by the detail's
            // Id, before any grid load runs.
            _deliveryDetailRepartition = DeliveryDetailProjectViewModelList.ToViewModelObjectList(deliveryDetail.Id, deliveryDetail.ModelObject.DeliveryDetailProjects, Form.dgvDeliveryDetPrj.Function);
            form.tbxOrderNumber.Text = _stockDeliveryContext.Order.Number;
            // The total starts from the sum of the existing rows and is recomputed when a row's
            // delivered quantity is edited.
            double initialQuantity = 0;
            foreach (DeliveryDetailProjectViewModel deliveryDetailProject in _deliveryDetailRepartition)
            {
                initialQuantity += deliveryDetailProject.DeliveredQuantity;
            }
            // Convert.ToInt32 rounds to nearest, with ties going to the even number, so rows of
            // 3.4 and 2.3 (sum 5.7) show 6, while a sum of 2.5 shows 2.
            Form.iiTotalReceivedQuantity.Value = Convert.ToInt32(initialQuantity);
            // Columns are built after the list exists and use the context's stock level management
            // setting.
            InitManagerPlmGrids();
        }

        void InitManagerPlmGrids()
        {
            BuildStockColumns.DeliveryDetailProjects(Form.dgvDeliveryDetPrj, _stockDeliveryContext.StockLevelManagement, false);
        }
        #endregion

        #region Validation and Handle Events

        /// <summary>
        /// The grid's wait animation flag serves as the marker that an auto load is still running.
        /// </summary>
        bool isLoadInProgress()
        {
            return Form.dgvDeliveryDetPrj.EnableWaitAnim;
        }

        #region Mise à jour des statuts

        void ActiveOnglets()
        {
            bool enabled;

            // Tabs are enabled only when no load is in progress; the value is captured before the
            // delegate is handed to InvokeMethod.
            enabled = !isLoadInProgress();
            
            Form.InvokeMethod(new MethodInvoker(
                delegate ()
                {
                    RibbonToolPanel.TabEnabled = enabled;
                    DesactiveBoutonGenAffaire(enabled);
                }
                ));
        }

        void DesactiveBoutonGenAffaire(bool enabled = true)
        {
		}

        #endregion //Mise à jour des statuts

        #endregion // Validation and Handle Events
        #region Manipulation des grilles

        #region CurrentDeliveryDetailProjectViewModel

        void dgvDeliveryDetailProjectList_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            if (_deliveryDetailRepartition != null)
            {
                // Detaching before the reload keeps the total from being recomputed by list
                // changes during the load. It also keeps the handler from being attached twice,
                // since completion adds it back. Removal with a new delegate works because
                // delegates compare equal by target and method.
                _deliveryDetailRepartition.ListChanged -= new ListChangedEventHandler(deliveryDetailProjectViewModelList_ListChanged);
            }

            ActiveOnglets();
        }

        void dgvDeliveryDetailProjectList_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The grid is fed the in-memory list built in the constructor rather than loading from
            // elsewhere.
            e.DataSource = _deliveryDetailRepartition;
        }

        void dgvDeliveryDetailProjectList_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                // If the returned source is not a DeliveryDetailProjectViewModelList, the field
                // becomes null and the ListChanged handler is not reattached below.
                _deliveryDetailRepartition = e.DataSource as DeliveryDetailProjectViewModelList;
            }

            // Refreshes the controls bound to the current detail-project item after the reload.
            if (Form.bsDetailProjects.DataSource != null)
                Form.bsDetailProjects.ResetCurrentItem();

            if (_deliveryDetailRepartition != null)
            {
                // Reattached only after loading, so total recomputation follows user edits alone.
                _deliveryDetailRepartition.ListChanged += new ListChangedEventHandler(deliveryDetailProjectViewModelList_ListChanged);
            }

            ActiveOnglets();
        }

        #endregion //CurrentDeliveryDetailProjectViewModel

        #region list events

        void DeliveryDetailProjectViewModelList_CurrentItemChanged(object sender, EventArgs e)
        {
            ActiveOnglets();
        }

        private void deliveryDetailProjectViewModelList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Any property change on a row enables saving, not only quantity edits.
                EnableSaveButtons();

                if (e.PropertyDescriptor.Name == nameof(DeliveryDetailProjectViewModel.DeliveredQuantity))
                {
                    double quantity = 0;
                    // The total is summed again over all rows rather than adjusted by the delta.
                    // For example, rows of 4, 3 and 5 give 12 after one row is edited from 2 to 5.
                    foreach (DeliveryDetailProjectViewModel deliveryDetail in (_deliveryDetailRepartition as DeliveryDetailProjectViewModelList))
                    {
                        quantity += deliveryDetail.DeliveredQuantity;
                    }
                    Form.iiTotalReceivedQuantity.Value = Convert.ToInt32(quantity);
                }
            }
        }

        #endregion list events

        #endregion // Manipulation des grilles
        #region Api

        #region Api CRUD

        protected override void BeforeCancel(CancelEventArgs e)
        {
            base.BeforeCancel(e);
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // Earlier marks are cleared first so a split that is now valid does not keep stale
            // errors.
            Form.errorProviderForm.ClearError();
            // The total field's text is parsed as an int and compared with the detail's delivered
            // quantity rounded the same way. For example, rows totalling 10 against a delivered
            // quantity of 12 cancel the save.
            if(int.Parse(form.iiTotalReceivedQuantity.Text) != Convert.ToInt32(_deliveryDetailManager.DeliveredQuantity))
            {
                Form.errorProviderForm.SetError(Form.iiTotalReceivedQuantity, Traduction.TradWord("La quantité de repartition acceptée n'est pas égale à la quantité en cours de repartition"));
                Form.errorProviderForm.SetError(Form.iiDeliveredQuantity, Traduction.TradWord("La quantité de repartition acceptée n'est pas égale à la quantité en cours de repartition"));
                e.Cancel = true;
            }
            // The base is still called when cancelling, with e.Cancel already set to true.
            base.BeforeSave(e);
        }

        #endregion //Api CRUD

        #region Api Connections

        protected override void HandleEvents()
        {
            // Base wiring runs first, then the grid load cycle and current-item handlers are
            // attached.
            base.HandleEvents();

            // grilles
            Form.dgvDeliveryDetPrj.LoadingDataAuto += new LoadingDataAutoEventHandler(dgvDeliveryDetailProjectList_LoadingDataAuto);
            Form.dgvDeliveryDetPrj.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(dgvDeliveryDetailProjectList_BeginLoadDataAuto);
            Form.dgvDeliveryDetPrj.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(dgvDeliveryDetailProjectList_LoadDataAutoCompleted);
            
            Form.bsDetailProjects.CurrentItemChanged += new EventHandler(DeliveryDetailProjectViewModelList_CurrentItemChanged);
        }

        protected override void UnhandleEvents()
        {
            // Removes the same four handlers that HandleEvents attaches.
            base.UnhandleEvents();

            // grilles
            Form.dgvDeliveryDetPrj.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(dgvDeliveryDetailProjectList_BeginLoadDataAuto);
            Form.dgvDeliveryDetPrj.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(dgvDeliveryDetailProjectList_LoadDataAutoCompleted);

            Form.bsDetailProjects.CurrentItemChanged -= new EventHandler(DeliveryDetailProjectViewModelList_CurrentItemChanged);
            Form.dgvDeliveryDetPrj.LoadingDataAuto -= new LoadingDataAutoEventHandler(dgvDeliveryDetailProjectList_LoadingDataAuto);
        }

        #endregion

        #region Api DataBinding

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            // Starts the grid's auto load, which raises the BeginLoadDataAuto, LoadingDataAuto and
            // LoadDataAutoCompleted handlers above.
            Form.dgvDeliveryDetPrj.LoadDataAuto();
        }

        protected override void SetDataBindings()
        {
            // Clearing first keeps repeated calls from stacking duplicate bindings on the same
            // controls.
            ClearDataBindings();

            // nameof gives only the last member name, so "Text" is bound to
            // "OrderDetailNumberForDisplay" on the view model.
            AddViewModelDataBinding(Form.tbxOrderDetailNumber, nameof(Form.tbxOrderDetailNumber.Text), nameof(_deliveryDetailManager.OrderDetailNumberForDisplay));
            AddViewModelDataBinding(Form.tbmLength, nameof(Form.tbmLength.SP_Val), nameof(_deliveryDetailManager.Length));
            AddViewModelDataBinding(Form.tbmWidth, nameof(Form.tbmWidth.SP_Val), nameof(_deliveryDetailManager.Width));
            AddViewModelDataBinding(Form.iiAlreadyDeliveredQuantity, nameof(Form.iiAlreadyDeliveredQuantity.Value), nameof(_deliveryDetailManager.AlreadyDeliveredQuantity));
            AddViewModelDataBinding(Form.iiOrderedQuantity, nameof(Form.iiOrderedQuantity.Value), nameof(_deliveryDetailManager.Quantity));
            AddViewModelDataBinding(Form.iiDeliveredQuantity, nameof(Form.iiDeliveredQuantity.Value), nameof(_deliveryDetailManager.DeliveredQuantity));

            AddViewModelDataBinding(Form.tbxStockArtName, nameof(Form.tbxStockArtName.Text), nameof(_deliveryDetailManager.StockArticleName));

            // Setting the data source last makes the bindings added above show the delivery
            // detail's values.
            Form.bsViewModel.DataSource = _deliveryDetailManager;
        }

        #endregion
        #endregion // Api
    }
}
