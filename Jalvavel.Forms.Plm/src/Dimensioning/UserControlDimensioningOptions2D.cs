/*
 * Loads the company's serialized shop drawing options, binds them to the designer controls and an
 * editable grid, and writes them back when validated. The constructor deserializes
 * CurrentCompany.ShopDrawingOptions into one ShopDrawingOptions object, which becomes the data
 * source of bsDimensioningOption. It also binds the first company row to bsRow, builds the grid
 * columns and copies the three stored ARGB colours into the colour pickers. The three view check
 * boxes push their state into one column of every grid row. DimensioningOptions2DValidated copies
 * the colours back, serializes the object to CurrentCompany and saves it through the company
 * table.
 */
namespace Jalvavel.Forms.Plm.Dimensioning
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ElnoRa;
    using ElnoRa.Graphics.Options;
    using ValvoNia.Base;
    using ValvoNia.UI;
    using NormeLin;
    using NormeLin.Base.Company;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Traduction = ValvoNia.Base.Traduction;

    public partial class UserControlDimensioningOptions2D : SpUserControl
    {
        /// <summary>
        /// The single options instance that the bindings, DimensioningOptions and the validation
        /// handler all share; replacing it without also resetting bsDimensioningOption.DataSource
        /// would leave the controls bound to the old object.
        /// </summary>
        private ShopDrawingOptions ShopDrawingOptions;
        private Company_Table Company_Table;
        private Company_Row Company_Row;
        private int m_Id = -1;

        public UserControlDimensioningOptions2D(int id)
        {
            this.m_Id = id;
            // Must run before the following lines, because it creates the binding sources, grid
            // and pickers that they assign to.
            this.InitializeComponent();
            this.ShopDrawingOptions = ShopDrawingOptions.Deserialize(CurrentCompany.ShopDrawingOptions);
            this.bsDimensioningOption.DataSource = this.ShopDrawingOptions;
            this.Company_Table = Company_Factory.GetById(CurrentCompany.ID, (ConnectionFlavorBase)null);
            // Only the first row of the table fetched for the current company ID is bound here and
            // later updated and saved.
            this.Company_Row = this.Company_Table.GetFirst();
            this.bsRow.DataSource = this.Company_Row;
            this.InitializeGrid();
            // Colours are stored as ARGB integers, so Color.FromArgb(int) rebuilds them and ToArgb
            // in the validation handler turns them back into the same value; for example, opaque
            // red is stored as 0xFFFF0000.
            this.colorPickerButtonLinear.SelectedColor = Color.FromArgb(this.ShopDrawingOptions.ColorLinear);
            this.colorPickerButtonAngular.SelectedColor = Color.FromArgb(this.ShopDrawingOptions.ColorAngular);
            this.colorPickerButtonRadial.SelectedColor = Color.FromArgb(this.ShopDrawingOptions.ColorRadial);
        }

        /// <summary>
        /// Writes the check box state into one named column of every grid row, so each toggle
        /// overwrites whatever per-row values the user had set in that column.
        /// </summary>
        private void checkBoxViewBottom_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxViewBottom.Checked)
            {
                foreach (DataGridViewRow row in normeLinGridView.Rows)
                {
                    row.Cells[aps.aicm(131373)].Value = true;
                }
            }
            else
            {
                foreach (DataGridViewRow row2 in normeLinGridView.Rows)
                {
                    row2.Cells[aps.aicm(131373)].Value = false;
                }
            }
        }

        /// <summary>
        /// Same pattern as the bottom handler, applied to a different grid column.
        /// </summary>
        private void checkBoxViewFront_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxViewFront.Checked)
            {
                foreach (DataGridViewRow row in normeLinGridView.Rows)
                {
                    row.Cells[aps.aicm(131425)].Value = true;
                }
            }
            else
            {
                foreach (DataGridViewRow row2 in normeLinGridView.Rows)
                {
                    row2.Cells[aps.aicm(131425)].Value = false;
                }
            }
        }

        /// <summary>
        /// Same pattern as the bottom handler, applied to a third grid column.
        /// </summary>
        private void checkBoxViewTop_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxViewTop.Checked)
            {
                foreach (DataGridViewRow row in normeLinGridView.Rows)
                {
                    row.Cells[aps.aicm(131807)].Value = true;
                }
            }
            else
            {
                foreach (DataGridViewRow row2 in normeLinGridView.Rows)
                {
                    row2.Cells[aps.aicm(131807)].Value = false;
                }
            }
        }

        /// <summary>
        /// Adds one profile category column and three check box columns, each bound through
        /// DataPropertyName and given a header translated by Traduction.TradWord; setting EditGrid
        /// to true at the end opens the grid for editing until the validation handler turns it off.
        /// </summary>
        private void InitializeGrid()
        {
            SPProfileCategoryColumn profileColumn = new SPProfileCategoryColumn();
            profileColumn.Name = aps.aicm(131722);
            profileColumn.DataPropertyName = aps.aicm(131727);
            profileColumn.HeaderText = Traduction.TradWord(aps.aicm(131727));
            profileColumn.Width = 140;
            this.normeLinGridView.Columns.Add(profileColumn);

            DataGridViewColumn checkColumn1 = new DataGridViewCheckBoxColumn();
            checkColumn1.Name = aps.aicm(131823);
            checkColumn1.DataPropertyName = aps.aicm(131823);
            checkColumn1.HeaderText = Traduction.TradWord(aps.aicm(131808));
            checkColumn1.Width = 140;
            this.normeLinGridView.Columns.Add(checkColumn1);

            DataGridViewColumn checkColumn2 = new DataGridViewCheckBoxColumn();
            checkColumn2.Name = aps.aicm(131817);
            checkColumn2.DataPropertyName = aps.aicm(131817);
            checkColumn2.HeaderText = Traduction.TradWord(aps.aicm(131716));
            checkColumn2.Width = 140;
            this.normeLinGridView.Columns.Add(checkColumn2);

            DataGridViewColumn checkColumn3 = new DataGridViewCheckBoxColumn();
            checkColumn3.Name = aps.aicm(131737);
            checkColumn3.DataPropertyName = aps.aicm(131737);
            checkColumn3.HeaderText = Traduction.TradWord(aps.aicm(131813));
            checkColumn3.Width = 140;
            this.normeLinGridView.Columns.Add(checkColumn3);

            this.normeLinGridView.RowTemplateHeight = 31;
            this.normeLinGridView.ContextMenu = null;
            this.normeLinGridView.EditGrid = true;
        }

        /// <summary>
        /// Returns the live shared instance, so changes the caller makes reach the object behind
        /// the bound controls.
        /// </summary>
        public ShopDrawingOptions DimensioningOptions()
        {
            return this.ShopDrawingOptions;
        }

        /// <summary>
        /// The steps run in this order: editing is closed, the row list is emptied, and the picker
        /// colours are copied back before serialization, so the saved string carries the new
        /// colours. That string is stored both on CurrentCompany and on the company row before
        /// FactorySave persists the table.
        /// </summary>
        public void DimensioningOptions2DValidated(object sender, EventArgs e)
        {
            this.normeLinGridView.EditGrid = false;
            this.ShopDrawingOptions.ListRowDim.Clear();
            this.ShopDrawingOptions.ColorLinear = this.colorPickerButtonLinear.SelectedColor.ToArgb();
            this.ShopDrawingOptions.ColorAngular = this.colorPickerButtonAngular.SelectedColor.ToArgb();
            this.ShopDrawingOptions.ColorRadial = this.colorPickerButtonRadial.SelectedColor.ToArgb();
            CurrentCompany.ShopDrawingOptions = ShopDrawingOptions.Serialize(this.ShopDrawingOptions);
            this.normeLinGridView.Update();
            this.Company_Row.CPY_SHOPDRAWING_OPT = CurrentCompany.ShopDrawingOptions;
            this.Company_Table.FactorySave();
        }
    }
}
