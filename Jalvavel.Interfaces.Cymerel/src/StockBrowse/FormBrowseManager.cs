/*
 * Sets up a stock browsing dialog. The constructor defines the grid's columns, binds the stocks
 * table of the supplied DataSet to the grid through a BindingSource, and shows the date-time value
 * from the first row of the stock parameters table. Columns are created and given resource headers
 * before any data is attached. The OK and Refresh buttons only set the dialog's result to OK or
 * Yes, leaving the caller to decide what each means. HandleEvents and UnhandleEvents attach and
 * detach these two handlers after the base class does its own work.
 */
#region Imports

using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Cymerel.Properties;
using System;
using System.Data;
using System.Windows.Forms;
using String = NstJcc.String;

#endregion

namespace Jalvavel.Interfaces.Cymerel.StockBrowse
{
    // 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
    using Resources = Jalvavel.Interfaces.Cymerel.Properties.Resources;

    public sealed class FormBrowseManager :
        FormBaseDialogManager<FormBrowse>
    {
        /// <summary>
        /// Supplied by the caller and kept for the manager's lifetime; a null value makes the
        /// constructor throw at the first table lookup.
        /// </summary>
        private readonly DataSet dataSet;

        public FormBrowseManager(DataSet dataSet)
        {
            this.dataSet = dataSet;
            // BuildColumn runs first so the grid's columns and headers exist before any table is
            // bound to it.
            BuildColumn();
            // Either table may be absent: a missing stocks table leaves the grid with its columns
            // but no rows, and a missing parameters table leaves the date box as the form set it.
            if (this.dataSet.Tables.Contains(String.Tb_Stocks))
            {
                var bs = new BindingSource();
                bs.DataSource = this.dataSet.Tables[String.Tb_Stocks];
                Form.dgvBrowse.DataSource = bs;
            }
            if (this.dataSet.Tables.Contains(String.Tb_StockParams))
            {
                DataTable dt = this.dataSet.Tables[String.Tb_StockParams];
                // Only the first row is read, so extra rows are ignored and an empty table leaves
                // the date box unchanged; the row must have the date-time column or the indexer
                // throws.
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    Form.tbDateTime.Text = dr[String.Fld_StockParam_DateTime].ToString();

                }

            }
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOK.Click += BtnOKClick;
            Form.btnRefresh.Click += BtnRefreshClick;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnOK.Click -= BtnOKClick;
            Form.btnRefresh.Click -= BtnRefreshClick;
        }

        /// <summary>
        /// Yes serves as the refresh signal so the caller can tell it apart from OK; setting
        /// DialogResult on a modal form also closes it.
        /// </summary>
        void BtnRefreshClick(object o, EventArgs a)
        {
            Form.DialogResult = DialogResult.Yes;
        }

        void BtnOKClick(object o, EventArgs a)
        {

            Form.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Adds fourteen columns in display order, then sets each header by looking the column up
        /// with the same field constant it was created with; that lookup relies on each column
        /// being reachable by that constant, or the indexer gives null and setting HeaderText
        /// throws.
        /// </summary>
        private void BuildColumn()
        {

            // Place
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fid_Stock_Place, null));

            // Location
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Stock_Drawer, null));

            // Quantity
            var columnDev = SP_DataGridViewColumn.AddTextBoxMesureColumn(String.Fld_Stock_Quantity, String.Fld_Stock_Quantity, Unite.None, MeasurementType.Nombre, false);
            // The three measure columns share the same set-up, zero for NbDecimale and right
            // alignment, and differ only in the field and MeasurementType passed in.
            columnDev.NbDecimale = 0;
            columnDev.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Form.dgvBrowse.Columns.Add(columnDev);

            // Max
            columnDev = SP_DataGridViewColumn.AddTextBoxMesureColumn(String.Fld_Stock_DrawerCapacity, String.Fld_Stock_DrawerCapacity, Unite.None, MeasurementType.None, false);
            columnDev.NbDecimale = 0;
            columnDev.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Form.dgvBrowse.Columns.Add(columnDev);

            // Keep it up to date
            columnDev = SP_DataGridViewColumn.AddTextBoxMesureColumn(String.Fld_Stock_IsTight, String.Fld_Stock_IsTight, Unite.None, MeasurementType.Bool, false);
            columnDev.NbDecimale = 0;
            columnDev.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Form.dgvBrowse.Columns.Add(columnDev);

            // Product
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Product_Identifier, null));

            // Denomination
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Product_Denomination, null));


            // Identifier
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Stock_PlaceIdentifier, null));


            // denomination
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Stock_PlaceDenomination, null));

            // Definition
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Product_Definition, null));

            // Proprietary
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Product_Proprietary, null));

            // Family
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Product_Family, null));

            // Supplier
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Product_Supplier, null));

            // Comment
            Form.dgvBrowse.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(String.Fld_Stock_Comment, null));

            // Headers
            Form.dgvBrowse.Columns[String.Fid_Stock_Place].HeaderText = Resources.CymerelBrowseDawerTitle;
            // Header order here need not match column order, since each header is found by name
            // rather than by position.
            Form.dgvBrowse.Columns[String.Fld_Stock_Drawer].HeaderText = Resources.CymerelBrowseDawerName;
            Form.dgvBrowse.Columns[String.Fld_Stock_DrawerCapacity].HeaderText = Resources.CymerelBarCodeMaxTitle;
            Form.dgvBrowse.Columns[String.Fld_Stock_Quantity].HeaderText = Resources.CymerelBrowseQttTitle;
            Form.dgvBrowse.Columns[String.Fld_Stock_IsTight].HeaderText = Resources.CymerelBrowseKUTTitle;
            Form.dgvBrowse.Columns[String.Fld_Product_Identifier].HeaderText = Resources.CymerelBrowseProduct1Title;
            Form.dgvBrowse.Columns[String.Fld_Product_Denomination].HeaderText = Resources.CymerelBrowseProduct9Title;
            Form.dgvBrowse.Columns[String.Fld_Stock_PlaceIdentifier].HeaderText = Resources.CymerelBrowseIdentifierTitle;
            Form.dgvBrowse.Columns[String.Fld_Stock_PlaceDenomination].HeaderText = Resources.CymerelBrowseDenominationTitle;
            Form.dgvBrowse.Columns[String.Fld_Product_Definition].HeaderText = Resources.CymerelBrowseDefinitionTitle;
            Form.dgvBrowse.Columns[String.Fld_Product_Proprietary].HeaderText = Resources.CymerelBrowseProprietaryTitle;
            Form.dgvBrowse.Columns[String.Fld_Product_Family].HeaderText = Resources.CymerelBrowseFamilyTitle;
            Form.dgvBrowse.Columns[String.Fld_Product_Supplier].HeaderText = Resources.CymerelBrowseSupplierTitle;
            Form.dgvBrowse.Columns[String.Fld_Stock_Comment].HeaderText = Resources.CymerelBrowseCommentTitle;

        }

    }
}
