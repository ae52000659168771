using System;
using ElnoRa;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.UI;
using ValvoNia.Base;
using Traduction = ValvoNia.Base.Traduction;
using ZalneBex.Ship;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Gestionnaire du formulaire de déstockage des produits d'expédition.
    /// </summary>
    public sealed class FormShippingProductDestockManager : FormManager<FormShippingProductDestock>
    {
        /// <summary>
        /// Contexte du formulaire.
        /// </summary>
        private readonly ShippingProductDestockContext shippingProductDestockContext;

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// <see cref="FormShippingProductDestockManager"/>.
        /// </summary>
        /// <param name="shippingProductDestockContext">Contexte du formulaire.</param>
        internal FormShippingProductDestockManager(ShippingProductDestockContext shippingProductDestockContext)
        {
            this.shippingProductDestockContext = shippingProductDestockContext ?? throw new ArgumentNullException(nameof(this.shippingProductDestockContext));
        }

        /// <summary>
        /// Initialise les contrôles du formulaire avec le contexte.
        /// </summary>
        private void InitializeData()
        {
            Form.shippingProductDestockControl.Initialize(shippingProductDestockContext);

            // The count is read after Initialize so that it reflects the products taken from the
            // context. Nothing else in this manager refreshes the label.
            UpdateStateLabel();
        }

        /// <summary>
        /// Définit les handles du formulaire.
        /// </summary>
        private void DefineHandle()
        {
            // The control's close request ends the dialog as Cancel, like the Cancel button. It is
            // subscribed only after InitializeData, so a request raised during Initialize is not
            // handled.
            Form.shippingProductDestockControl.RequestClose += (() => { Form.DialogResult = DialogResult.Cancel; Form.Close(); });
        }
        /// <summary>
        /// Met à jour le statut de la barre d'état affichant le nombre de
        /// produits à déstocker.
        /// </summary>
        private void UpdateStateLabel()
        {
            string productLabel = Traduction.TradWord("Produits");
            // With a count of 3, the label reads "Quantité Produits à déstocker : 3 " followed by
            // the translated word.
            string message = string.Format("Quantité Produits à déstocker : {0} {1}", Form.shippingProductDestockControl.GetShippingProductCount(), productLabel);
            Form.lblState.Text = message;
        }

        /// <summary>
        /// Charge le formulaire.
        /// </summary>
        public override void Load()
        {
            // Run the base load first, then fill the control from the context, then wire the close
            // request.
            base.Load();
            InitializeData();
            DefineHandle();
        }

        /// <summary>
        /// Définit les événements du formulaire.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;
        }

        /// <summary>
        /// Supprime les événements du formulaire.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // This removes exactly the handlers added in HandleEvents, so handling events again
            // does not attach the click handlers twice.
            Form.btnCancel.Click -= BtnCancel_Click;
            Form.btnOk.Click -= BtnOk_Click;
        }


        /// <summary>
        /// Méthode appelée lors du clic sur le bouton Ok.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            (bool Success, List<IShippingProductToDestockDto> ShippingProductToDestock) shippingProductToDestockResult = Form.shippingProductDestockControl.GetShippingProductToDestock();
            bool success = shippingProductToDestockResult.Success;
            List<IShippingProductToDestockDto> shippingProductToDestocks = shippingProductToDestockResult.ShippingProductToDestock;
            if (!success)
            {
                try
                {
                    if (shippingProductDestockContext.StockMgrApiCaller.DestockShippingProducts(shippingProductDestockContext.CompanyId, shippingProductToDestocks, false))
                    {
                        // DialogResult is set before Close so the caller sees OK. When the call
                        // returns false, the dialog stays open.
                        Form.DialogResult = DialogResult.OK;
                        Form.Close();
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the error is shown and the dialog stays open, so the user
                    // can try again or cancel.
                    ElnoRa.MessageBox.Show(ex);
                }
            }
        }

        /// <summary>
        /// Méthode appelée lors du clic sur le bouton Annuler.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // The result is set explicitly so the caller reads Cancel whichever way the dialog is
            // closed.
            Form.DialogResult = DialogResult.Cancel;
            Form.Close();
        }
    }
}
