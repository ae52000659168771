/*
 * Shows product dimension rows in a grid dialog and reports the length, width and product id of
 * the row the user picks. Each constructor fills the binding source from ProductDimension_Factory,
 * then builds the grid columns and only then loads the grid. The OK button and a double-click on a
 * data cell both go through SaveData, which copies the current row into the three properties and
 * marks the dialog OK before closing. Cancel zeroes length and width and closes without touching
 * DialogResult.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.ProductDimension;
using System;

namespace Jalvavel.Forms.Base.Product
{
    public sealed class FormListProductDimensionManager : FormBaseDialogManager<FormListProductDimension>
    {
        /// <summary>
        /// Backing fields for the chosen row's values; they stay 0 until SaveData copies a row into
        /// them.
        /// </summary>
        private double length;
        private double width;
        private int productId;



        public double PDM_LEN
        {
            get { return length; }
            set { length = value; }
        }
        public double PDM_WDT
        {
            get { return width; }
            set { width = value; }
        }

        public int PRD_ID
        {
            get { return productId; }
            set { productId = value; }
        }

        public FormListProductDimensionManager()
        {
            Form.Text = Traduction.TradWord(global::bl.bfi(49866));

            Form.bsProductDimension.DataSource = ProductDimension_Factory.GetBookingError();

            // With onlyStandard false and booking true, the frozen image column and the trailing
            // booking-only column are added, but the frozen text column is skipped.
            InitProductDimension(false, true);

            // Runs only after InitProductDimension has added every column.
            Form.dgvProductDimension.LoadDataAuto();

        }
        public FormListProductDimensionManager(int idProduct, bool onlyStandard, bool positiveStock)
        {
            Form.Text = Traduction.TradWord(global::bl.bfi(49437));

            Form.bsProductDimension.DataSource = ProductDimension_Factory.GetByProduct(idProduct, onlyStandard, positiveStock, null);

            // Here booking is false, so the frozen text column is added and the trailing column is
            // not; the image column appears only when onlyStandard is false.
            InitProductDimension(onlyStandard, false);

            Form.dgvProductDimension.LoadDataAuto();

            this.PDM_LEN = 0 ;
            this.PDM_WDT = 0;
            this.PRD_ID = 0;
            // Starts as Cancel, so closing without a pick reports Cancel; only SaveData with a
            // current row changes it to OK.
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }



        private void InitProductDimension(bool onlyStandard, bool booking)
        {
            SP_ImageColumn imageColumn;
            if (!onlyStandard)
            {
                imageColumn = SP_DataGridViewColumn.AddImageColumn(global::bl.bfi(49504), SP_ImageColumnType.ImageBookProduct, true);
                // A frozen column stays in view when the grid scrolls horizontally.
                imageColumn.Frozen = true;
                Form.dgvProductDimension.Columns.Add(imageColumn);                
            }
            if (!booking)
            {
                Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::bl.bfi(49482), global::bl.bfi(49635), true, Traduction.TradWord(global::bl.bfi(49248)), 100));
                // Freezes the last visible column. In a DataGridView every column to the left of a
                // frozen one is frozen too, so the image column, when present, stays fixed with
                // it.
                Form.dgvProductDimension.Columns.GetLastColumn(System.Windows.Forms.DataGridViewElementStates.Visible, System.Windows.Forms.DataGridViewElementStates.None).Frozen = true;
            }
            Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::bl.bfi(49256), global::bl.bfi(49635), Param.Unite, MeasurementType.NoUnit, true, true, false, true));

            Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(global::bl.bfi(49232), global::bl.bfi(49635), Param.Unite, MeasurementType.NoUnit, true, true, false, true));
            Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn(global::bl.bfi(49323), global::bl.bfi(49635), true));
            Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn(global::bl.bfi(49329), global::bl.bfi(49635), true));
            Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn(global::bl.bfi(49319), global::bl.bfi(49635), true));
            Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddCheckBoxColumn(global::bl.bfi(49240), global::bl.bfi(49635), false));
            Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::bl.bfi(49216), global::bl.bfi(49635), true, Traduction.TradWord(global::bl.bfi(49224)), 100));

            // This last column exists only in the list built by the parameterless constructor.
            if (booking)
            {
                Form.dgvProductDimension.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(global::bl.bfi(49293), global::bl.bfi(49635), true, Traduction.TradWord(global::bl.bfi(49393)), 100));
            }
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnCancel.Click += btnCancel_Click;
            Form.btnOk.Click += btnOK_Click;
            Form.dgvProductDimension.CellDoubleClick += dgvProductDimension_CellDoubleClick;
        }
        /// <summary>
        /// Detaches the same three handlers in reverse order, so nothing attached in HandleEvents
        /// stays subscribed.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.dgvProductDimension.CellDoubleClick -= dgvProductDimension_CellDoubleClick;
            Form.btnOk.Click -= btnOK_Click;
            Form.btnCancel.Click -= btnCancel_Click;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // PRD_ID is not reset here, and DialogResult keeps whatever value it already had.
            this.PDM_LEN = 0;
            this.PDM_WDT = 0;
            Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        /// Any data cell counts as a choice here, the same as pressing OK.
        /// </summary>
        private void dgvProductDimension_CellDoubleClick(object sender, EventArgs e)
        {
            var cellArgs = e as System.Windows.Forms.DataGridViewCellEventArgs;
            // A row index below 0 is the header row, so double-clicking a header does nothing. If
            // the arguments are not cell arguments, the click still counts as a choice.
            if (cellArgs != null && cellArgs.RowIndex < 0)
                return;
            SaveData();
        }

        private void SaveData()
        {
            // Current is the binding source's selected item; it is null when the list is empty or
            // the item is not a ProductDimension_Row.
            var row = Form.bsProductDimension.Current as ProductDimension_Row;

            if (row != null)
            {
                this.PDM_LEN = row.PDM_LEN.ToDouble();
                this.PRD_ID = row.PRD_ID.ToInt32();
                this.PDM_WDT = row.PDM_WDT.ToDouble();
                ((System.Windows.Forms.Form)this.Form).DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            // Closes in every case, so with no current row the dialog ends with its earlier
            // DialogResult and the properties unchanged.
            this.Close();  
        }


    }
}
