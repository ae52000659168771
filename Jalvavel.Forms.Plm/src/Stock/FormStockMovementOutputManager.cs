/*
 * Shows one stock output movement taken from a StockMovementContext in the managed form. The
 * constructor builds the project grid columns and hides the price and unit fields when valuation
 * is off. Load then sets the measure units and, when the context holds a movement, copies its
 * fields into the controls. A movement with a product gets a compact layout in which product-only
 * rows move up into the rows of hidden profile, material, treatment, width and length fields.
 * Otherwise the profile fields stay and the product field is hidden. Last, it fetches the
 * movement's projects through the API caller.
 */
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ZalneBex.Stock;
using System.Linq;

namespace Jalvavel.Forms.Plm.Stock
{
    public sealed class FormStockMovementOutputManager : FormStandardForApiManager<FormStockMovementOutput>
    {
        private readonly StockMovementContext _stockMovementContext;
        internal FormStockMovementOutputManager(StockMovementContext stockMovementContext)
        {
            this._stockMovementContext = stockMovementContext;
            this.DisableBtnNextDbInput = true;
            BuildColumns();

            // Nothing in Load sets these four controls visible again, so they stay hidden even
            // though Load still moves them and fills their values.
            if (!_stockMovementContext.IsValuationEnabled)
            {
                this.Form.lblPrice.Visible = false;
                this.Form.tbmPrice.Visible = false;

                this.Form.lblUnit.Visible = false;
                this.Form.tbxUnit.Visible = false;
            }
        }

        public override void Load()
        {
            base.Load();
            // The width and weight editors copy this unit, so all three measures share one unit.
            // The default Unite is used when there is no context or no unit.
            this.Form.tbmLength.SP_Unite = this._stockMovementContext?.ParamUnit ?? default(Unite);
            this.Form.tbmWidth.SP_Unite = this.Form.tbmLength.SP_Unite;
            this.Form.tbmWeight.SP_Unite = this.Form.tbmLength.SP_Unite;

            // Without a movement, the form keeps its designer layout and only the units above are
            // set.
            if (_stockMovementContext?.StockMovement != null)
            {
                this.Form.dtiDate.Value = _stockMovementContext.StockMovement.StockMvtDateTime;
                this.Form.tbxUser.Text = _stockMovementContext.StockMovement.UserName;
                this.Form.tbxStorage.Text = _stockMovementContext.StockMovement.StorageName;
                this.Form.tbxOrigin.Text = _stockMovementContext.StockMovement.DetailedOrigin;
                this.Form.tbxLocation.Text = _stockMovementContext.StockMovement.LocationName;

                this.Form.tbxType.Text = _stockMovementContext.StockMovement.StockMvtType.ToString();
                if (_stockMovementContext.StockMovement.Product != null)
                {
                    // Hidden controls keep their Top, so each moved control takes the row of a
                    // control hidden in this branch.
                    this.Form.lblProduct.Top = this.Form.lblProfile.Top;
                    this.Form.tbxProduct.Top = this.Form.tbxProfile.Top;
                    this.Form.lblLength.Visible = false;
                    this.Form.tbmLength.Visible = false;
                    // This test must run before weight is moved onto the length row further down.
                    // Price takes weight's old row only while weight still sits on a row of its
                    // own.
                    if (this.Form.lblWeight.Top != this.Form.lblLength.Top)
                    {
                        this.Form.lblPrice.Top = this.Form.lblWeight.Top;
                        this.Form.tbmPrice.Top = this.Form.tbmWeight.Top;
                    }
                    this.Form.lblUnit.Top = this.Form.lblTreatment.Top;
                    this.Form.tbxUnit.Top = this.Form.tbxTreatment.Top;
                    this.Form.lblPlateOffcut.Visible = false;
                    this.Form.tbxPlateOffcut.Visible = false;
                    this.Form.tbxProduct.Text = _stockMovementContext.StockMovement.ProductName;
                    this.Form.tbxMaterial.Visible = false;
                    this.Form.lblMaterial.Visible = false;
                    this.Form.lblTracability.Top = this.Form.lblMaterial.Top;
                    this.Form.tbxTracability.Top = this.Form.tbxMaterial.Top;
                    this.Form.tbxTreatment.Visible = false;
                    this.Form.lblTreatment.Visible = false;
                    this.Form.lblWidth.Visible = false;
                    this.Form.tbmWidth.Visible = false;
                    this.Form.lblQuantity.Top = this.Form.lblWidth.Top;
                    this.Form.iiQuantity.Top = this.Form.tbmWidth.Top;
                    this.Form.lblWeight.Top = this.Form.lblLength.Top;
                    this.Form.tbmWeight.Top = this.Form.tbmLength.Top;
                    this.Form.lblProfile.Visible = false;
                    this.Form.tbxProfile.Visible = false;
                }
                else
                {
                    this.Form.lblProduct.Visible = false;
                    this.Form.tbxProduct.Visible = false;
                    this.Form.tbxProfile.Text = _stockMovementContext.StockMovement.ProfileName;
                    this.Form.tbxMaterial.Text = _stockMovementContext.StockMovement.MaterialName;
                    this.Form.tbxTreatment.Text = _stockMovementContext.StockMovement.TreatmentName;
                }
                this.Form.tbxTracability.Text = _stockMovementContext.StockMovement.TrackingNumber;
                this.Form.tbmLength.ObjectValue = _stockMovementContext.StockMovement.Length;
                this.Form.tbmWeight.ObjectValue = _stockMovementContext.StockMovement.Weight;
                this.Form.tbmPrice.ObjectValue = _stockMovementContext.StockMovement.Price;
                this.Form.tbxPlateOffcut.Text = _stockMovementContext.StockMovement.PlateOffcutName;
                this.Form.iiQuantity.Value = _stockMovementContext.StockMovement.Quantity.ToInt32(0);
                this.Form.tbmWidth.ObjectValue = _stockMovementContext.StockMovement.Width;
                this.Form.tbxUnit.Text = _stockMovementContext.StockMovement.UnitName;
                // Makes one API call per Load, using the movement's Id. Each result is wrapped in
                // a view model, and the list is built at once before it is bound to the grid.
                this.Form.dgvProjects.DataSource = _stockMovementContext.StockMgrApiCaller.GetStockMovementProjects(_stockMovementContext.StockMovement.Id).Select(x => new Forms.Plm.Stock.ViewModels.StockMovementProjectViewModel(x)).ToList();
            }
        }

        private void BuildColumns()
        {
            // Runs from the constructor, so the grid has its columns before Load sets its
            // DataSource. These columns use DisplayUnit, while the measure editors use ParamUnit.
            BuildStockColumns.StockMovementProjects(this.Form.dgvProjects, _stockMovementContext.DisplayUnit);
        }
    }
}
