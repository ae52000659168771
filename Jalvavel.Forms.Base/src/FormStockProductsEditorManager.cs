/*
 * Drives the stock products editor form with the New and Delete buttons disabled, an edit lock,
 * and threaded loading switched on. Open stores the key as a nomenclature ID, and AfterOpenAndNew
 * loads the editor's data and registers its table with SpDatabase. FormVisible builds the editor
 * and reports loading as complete. BeforeClose clears the editor and saves the treatment panel
 * width that the constructor reads back.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Product;
using ElnoRa.Data.StockProducts;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Group_ForUsers;
using NormeLin.Base.Lock;
using ElnoRa.Data;

namespace Jalvavel.Forms.Base
{
    public sealed class FormStockProductsEditorManager : FormStandardManager<FormStockProductsEditor>
    {
        #region MyVars
        private Product_Table _StockProduct;
        private int _MaterialNomenclatureID = -1; 
        #endregion

        #region MyConstructor
        public FormStockProductsEditorManager()
        {
            this.threadLoadingEnabled = true;
            LockStandard = new LockStandard(Name, Sentence.lock_Edit_PackProduct);

            DisableBtnNew = true;
            DisableBtnDelete = true;

            // The width saved on close (BeforeClose); the panel's own width the first time.
            Form.stockProductsEditor1.TreatmentPanelWidth = int.Parse(SpConfiguration.GetAttribute("FormStockProductsEditorManager", Form.stockProductsEditor1.TreatmentPanelWidth.ToString(), true));
        } 
        #endregion

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            ReportLoadingProgress(-1, Sentence.AfterOpenAndNew);

            Form.stockProductsEditor1.LoadData();

            _StockProduct = Form.stockProductsEditor1.StockProductTable;

            // A null table registers nothing with SpDatabase and disables the whole editor
            // instead.
            if (_StockProduct != null)
                SpDatabase.Add(_StockProduct);
            else
                Form.stockProductsEditor1.Enabled = false;
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            // Building the editor goes through InvokeMethod, and progress is reported as 100 right
            // after that call.
            InvokeMethod(() => Form.stockProductsEditor1.LoadEditor());

            ReportLoadingProgress(100, null);
        }

        protected override void BeforeClose()
        {
            Form.stockProductsEditor1.Clear();

            base.BeforeClose();

            // The width is saved after base.BeforeClose under the same attribute name the
            // constructor reads, so the next opening restores it.
            SpConfiguration.SetAttribute("FormStockProductsEditorManager", Form.stockProductsEditor1.TreatmentPanelWidth.ToString(), true);
        }

        #region HandleEvents
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // This subscription is matched by the removal in UnhandleEvents.
            Form.ecCle0.Enter += EcCle0_Enter;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.ecCle0.Enter -= EcCle0_Enter;
        }
        #endregion

        #region Event
        void EcCle0_Enter(object sender, EventArgs e)
        {
            // The query is reassigned every time the control is entered, not once at load.
            Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }


        #endregion

        protected override void Open(string key)
        {
            // The key is converted with -1 as the given default, which is the same value the field
            // starts with.
            _MaterialNomenclatureID = key.ToInt32(-1);
        }

        protected override void Cancel()
        {
            // Cancelling is handed to the editor alone, and base Cancel is not called here.
            Form.stockProductsEditor1.Cancel();
        }
    }
}
