/*
 * Manages an edit form for product dimension rows bound through a BindingSource and adapts its
 * controls to the number of dimensions that apply. The constructor marks the length field, or the
 * length and width fields, as required from that count, then applies the current row's state once.
 * After that, position changes and edits to the PDM_QTY column re-run BSSet. BSSet shows the
 * quantity limit controls according to PDM_STD and enables the dimension inputs only on newly
 * added rows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin.Base.ProductDimension;
using Jalvavel.Forms.Data;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Base.Properties;

namespace Jalvavel.Forms.Base.Product
{
    public sealed class FormProductDimensionManager : FormEditBindingSourceManager<FormProductDimension>
    {
        /// <summary>
        /// Fixed at construction. Only 0, 1 and 2 are handled: any other value marks no field as
        /// required and leaves the Enabled state of the dimension inputs unchanged on added rows.
        /// </summary>
        private readonly int nbDimension;
        public FormProductDimensionManager(BindingSource bs,int nBDimension) :
            base(bs)
        {
            nbDimension = nBDimension;
            // With 1 only length is required, with 2 length and width are required, and with 0
            // neither is.
            switch (nbDimension)
            {
                case 1:
                    ChampObligatoire(Form.tbmLength);
                    break;
                case 2:
                    ChampObligatoire(Form.tbmLength, Form.tbmWidth);
                    break;
            case 0:
                    break;
            }

            // Applies the row-dependent states to whatever row is current at construction, rather
            // than waiting for the first position change.
            BindingSource_CurrentChanged(this, new EventArgs());
        }


        public override void Load()
        {
            base.Load();
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            bsBase.PositionChanged += BindingSource_CurrentChanged;
            bsBase.ListChanged += BindingSource_ListChanged;
            bsBase.AddingNew += bsBase_AddingNew;
        }

        /// <summary>
        /// Detaches the same three handlers that HandleEvents attaches, in reverse order.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            bsBase.AddingNew -= bsBase_AddingNew;
            bsBase.ListChanged -= BindingSource_ListChanged;
            bsBase.PositionChanged -= BindingSource_CurrentChanged;
        }
        private void BindingSource_CurrentChanged(object sender, EventArgs e)
        {
            BSSet();
        }

        private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Changes with no property descriptor, such as rows being added or removed, are
            // ignored, and among column changes only PDM_QTY triggers BSSet.
            if (e.PropertyDescriptor != null)
                if (e.PropertyDescriptor.Name ==nameof(ProductDimension_Row.PDM_QTY)) BSSet();

        }

        private void BSSet()
        {
            // Returns without touching the form when there is no current item or it is not a
            // ProductDimension_Row, for example on an empty list.
            if (!(bsBase.Current is ProductDimension_Row drv)) return;
            // All seven controls follow the same PDM_STD.ToBoolean(false) result, so they are
            // shown or enabled together.
            Form.lblQuantityMax.Visible = drv.PDM_STD.ToBoolean(false);
            Form.lblQuantityMin.Visible = drv.PDM_STD.ToBoolean(false);
            Form.iiQuantityAlert.Visible = drv.PDM_STD.ToBoolean(false);
            Form.lblQuantityAlert.Visible = drv.PDM_STD.ToBoolean(false);
            Form.iiQuantityMax.Visible = drv.PDM_STD.ToBoolean(false);
            Form.iiQuantityMin.Visible = drv.PDM_STD.ToBoolean(false);
            Form.chbUseUp.Enabled = drv.PDM_STD.ToBoolean(false);

            // Dimension inputs are editable only while the row is newly added, and both stay
            // disabled on existing rows whatever nbDimension is. For example, nbDimension 1 on an
            // added row enables length but not width.
            if (drv.State == System.Data.DataRowState.Added)
            {
                switch (nbDimension)
                {
                    case 0:
                        Form.tbmLength.Enabled = false;
                        Form.tbmWidth.Enabled = false;
                        break;
                    case 1:
                        Form.tbmLength.Enabled = true;
                        Form.tbmWidth.Enabled = false;
                        break;
                    case 2:
                        Form.tbmLength.Enabled = true;
                        Form.tbmWidth.Enabled = true;
                        break;
                }
            }
            else
            {
                Form.tbmLength.Enabled = false;
                Form.tbmWidth.Enabled = false;
            }

        }
        private  void bsBase_AddingNew(object sender, AddingNewEventArgs e)
        {
        }
    }
}
