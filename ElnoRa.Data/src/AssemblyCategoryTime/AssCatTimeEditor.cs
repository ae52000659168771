/*
 * Shows a grid of times per quantity and weight for one assembly category and writes each edited
 * cell back to the bound Assembly_Category_Time_Table. The distinct positive quantities and
 * weights from the table go into two sorted sets: each quantity becomes a column and each weight a
 * row, with the value kept in the column or row Tag. Reload rebuilds the grid from these sets and
 * fills each cell from the matching table record. Cell edits go through UpdateRow or RemoveRow,
 * and the add and delete buttons change the sets and the table before calling Reload again.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.Assembly_Category_Time;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.AssemblyCategoryTime
{
    [ToolboxBitmap(typeof(DevComponents.DotNetBar.ButtonX))]
    public partial class AssCatTimeEditor : ValvoNia.UI.SpUserControl
    {
        #region fields
        /// <summary>
        /// Passed to AddNewRow as the category of every record this editor creates; it stays -1
        /// unless a caller sets AssCatId.
        /// </summary>
        private int m_assCatId = -1;
        private Assembly_Category_Time_Table m_dataSource;
        /// <summary>
        /// Each row of the grid comes from a weight in this set. SortedSet keeps the values
        /// ascending and drops duplicates, so rows are always in increasing weight order.
        /// </summary>
        private SortedSet<Double> m_weightCollection = new SortedSet<Double>();
        /// <summary>
        /// Each column comes from a quantity in this set, in ascending order. A value added here
        /// with the add button reaches the table only when a cell in its column gets a positive
        /// time, so LoadCollections drops it if no time was entered.
        /// </summary>
        private SortedSet<int> m_quantityCollection = new SortedSet<int>();
        private DpiManager dpi;
        private UnitConverter unitConverter;
        #endregion

        #region properties
        /// <summary>
        /// Obtient ou définit la catégorie d'assemblage.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("SelbeRel"), Description("Obtient ou définit la catégorie d'assemblage.")]
        public int AssCatId { get => m_assCatId; set => m_assCatId = value; }

        /// <summary>
        /// Source de donnée.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("SelbeRel"), Description("Source de donnée.")]
        public Assembly_Category_Time_Table DataSource
        {
            get => m_dataSource; set
            {
                // Assigning the same table again does nothing, not even a reload.
                if (m_dataSource != value)
                {
                    // The handler is taken off the old table before the swap, so an old table
                    // never refreshes this editor.
                    if (m_dataSource != null)
                        m_dataSource.ListChanged -= mdataSource_ListChanged;
                    m_dataSource = value;
                    if (m_dataSource != null)
                        m_dataSource.ListChanged += mdataSource_ListChanged;
                    // With a null table the sets end up empty, so Reload clears the grid and
                    // disables the inputs through SetPanel.
                    ReloadAll();
                }
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the AssCatTimeEditor class.
        /// </summary>
        public AssCatTimeEditor()
        {
            dpi = DpiManager.GetDefault();
            InitializeComponent();
            // SetConfig must run after InitializeComponent, because it uses biz_weight and
            // dataGrid, which are created there.
            SetConfig();
            SetPanel();
        }
        #endregion

        private void SetConfig()
        {
            biz_weight.SP_Unite = Param.Unite;
            biz_weight.SP_Val = 0;
            unitConverter = new UnitConverter();
            // Used only to format the weight shown in each row header, with two decimals and a
            // point separator in the Param.Unite unit.
            unitConverter.SP_Nb_Decimale = 2;
            unitConverter.SP_separation_decimale = DecimalSeparator.Point;
            unitConverter.SP_Type = MeasurementType.Length;
            unitConverter.SP_Unite = Param.Unite;
            this.dataGrid.AllowDrop = false;
            this.dataGrid.MultiSelect = true;
            this.dataGrid.RowHeadersWidth = dpi.GetX(120);

            // Clicking a header changes the selection mode, which lets whole rows or columns be
            // selected for the delete buttons.
            this.dataGrid.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGrid_RowHeaderMouseClick);
            this.dataGrid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dataGrid_ColumnHeaderMouseClick);
        }
        /// <summary>
        /// Désactive les commandes de saisie.
        /// </summary>
        private void SetPanel()
        {
            try
            {
                // Only the weight input is disabled, so at startup the user can enter quantities
                // but not weights. quantity_AddButtonClick enables the weight input later.
                this.biz_weight.Enabled = false;
                this.biz_weight.DeleteButtonEnabled = false;
                this.quantity.DeleteButtonEnabled = false;
                this.checkAllButtons.Enabled = false;
                this.checkAllButtons.ShowButtons = false;
            }
            catch { }
        }

        #region methods publiques

        private void LoadCollections()
        {
            m_weightCollection = new SortedSet<Double>();
            m_quantityCollection = new SortedSet<int>();
            // Records with a count or weight not above zero give no column or row. Distinct is not
            // strictly needed, because SortedSet ignores duplicates.
            if (m_dataSource != null)
            {
                m_quantityCollection = new SortedSet<int>(
                    m_dataSource
                    .Where(row => row.ASS_CAT_TIM_NB.ToInt32(0) > 0)
                    .Select(row => row.ASS_CAT_TIM_NB.ToInt32(0)).Distinct());
                m_weightCollection = new SortedSet<Double>(
                    m_dataSource
                    .Where(row => row.ASS_CAT_TIM_WEIGHT.ToDouble(0) > 0)
                    .Select(row => row.ASS_CAT_TIM_WEIGHT.ToDouble(0)).Distinct());
            }
        }

        /// <summary>
        /// Obtient le poids pour la ligne spécifiée.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public double GetWeight(int rowIndex)
        {
            // Reads the weight that Reload stored in the row Tag, not the header text. An index
            // outside the grid throws from the Rows collection.
            return dataGrid.Rows[rowIndex].Tag.ToDouble(0d);
        }

        /// <summary>
        /// Obtient le nombre de pièce pour la colonne spécifiée.
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <returns></returns>
        public int GetQuantity(int columnIndex)
        {
            // Reads the quantity that Reload stored in the column Tag.
            return dataGrid.Columns[columnIndex].Tag.ToInt32(0);
        }
        #endregion methods publiques

        #region methods évents
        private void mdataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a Reset rebuilds the sets and the grid. Other change kinds are ignored, such as
            // a time written by UpdateRow, so the grid is not rebuilt while a cell is being
            // edited.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                LoadCollections();
                Reload();
            }
        }

        private void dataGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //pour débloquer la selection. une fois on clique sur un entete de colone on ne peux plus sélectionner les ligne. 
            dataGrid.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
        }
        private void dataGrid_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //pour débloquer la selection.une fois on clique sur un entete de ligne on ne peux plus sélectionner les colonnes.
            dataGrid.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
        }
        /// <summary>
        /// This handler is attached only at the end of Reload, so cell values written during a
        /// rebuild never reach the table.
        /// </summary>
        private void dataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_quantityCollection != null)
            {
                var qty = GetQuantity(e.ColumnIndex);
                var weight = GetWeight(e.RowIndex);
                var time = dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToDouble(-1);
                // Any value not above zero removes the record for that quantity and weight pair,
                // so clearing a cell deletes its time.
                if (time > 0)
                    UpdateRow(qty, weight, time);
                else
                    RemoveRow(qty, weight);
            }
        }
        private void RemoveRow(int quantity, double weight)
        {
            if (m_dataSource != null)
            {
                m_dataSource.RemoveByNbAndWeight(quantity, weight);
            }
        }
        private void UpdateRow(int quantity, double weight, double time)
        {
            if (m_dataSource != null)
            {
                // Creates a record when the pair has none yet. Otherwise it overwrites the time on
                // the existing record.
                var row = m_dataSource.FindByNbAndWeight(quantity, weight);
                if (row == null)
                    m_dataSource.AddNewRow(m_assCatId, quantity, weight, time);
                else
                    row.ASS_CAT_TIM_TIME = time;
            }
        }
        private void dataGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Selecting every cell also counts, which lets the delete buttons act on the whole
            // grid without a row or column selection.
            this.quantity.DeleteButtonEnabled =
            this.dataGrid.SelectedColumns.Count > 0 ||
            this.dataGrid.AreAllCellsSelected(false);

            this.biz_weight.DeleteButtonEnabled =
                this.dataGrid.SelectedRows.Count > 0 ||
                this.dataGrid.AreAllCellsSelected(false);
            // With no row selected, the weight input is reset. With no column selected, the
            // quantity input is reset.
            if (this.dataGrid.SelectedRows.Count == 0)
                biz_weight.Reset();
            if (this.dataGrid.SelectedColumns.Count == 0)
                quantity.Reset();
        }
        /// <summary>
        /// Ajout une colonne.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void quantity_AddButtonClick(object c, EventArgs e)
        {
            // Zero or negative quantities are ignored. Adding one already present leaves the set
            // unchanged but still reloads the grid.
            if (quantity.Value > 0)
            {
                if (!m_quantityCollection.Contains(quantity.Value))
                    m_quantityCollection.Add(quantity.Value);
                // A first quantity enables the weight input, so weights can be added once a column
                // exists.
                if (!biz_weight.Enabled)
                    biz_weight.Enabled = true;
                quantity.Reset();
                Reload();
            }
        }

        /// <summary>
        /// Ajout une ligne.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        private void weight_AddButtonClick(object c, EventArgs e)
        {
            // The same rules apply to weights: the value must be above zero, and adding one
            // enables the quantity input.
            if (biz_weight.SP_Val > 0)
            {
                if (!m_weightCollection.Contains(biz_weight.SP_Val))
                    m_weightCollection.Add(biz_weight.SP_Val);
                if (!quantity.Enabled)
                    quantity.Enabled = true;
                biz_weight.Reset();
                Reload();
            }
        }

        private void weight_DeleteButtonClick(object c, EventArgs e)
        {
            if (dataGrid.SelectedRows.Count > 0 || dataGrid.AreAllCellsSelected(false))
            {
                // Selected rows are used if there are any. Otherwise all cells are selected, as
                // checked above, and every row is used.
                var rows = dataGrid.SelectedRows.Count > 0
                    ? dataGrid.SelectedRows.Cast<DataGridViewRow>().ToList()
                    : dataGrid.Rows.Cast<DataGridViewRow>().ToList();
                // The weights are collected first and the grid is reloaded only after all
                // removals, because Reload clears the rows being read.
                List<double> removeList = new List<double>();
                for (int i = 0; i < rows.Count; i++)
                {
                    var weight = rows[i].Tag.ToDouble(-1);
                    if (weight > 0)
                        removeList.Add(weight);
                }
                foreach (var item in removeList)
                {
                    // Removing a weight deletes all records at that weight in the table, across
                    // every quantity, and also removes it from the set.
                    if (m_dataSource != null)
                        m_dataSource.RemoveByWeight(item);
                    m_weightCollection.Remove(item);
                }
                Reload();
            }
        }

        private void quantity_DeleteButtonClick(object c, EventArgs e)
        {
            if (dataGrid.SelectedColumns.Count > 0 || dataGrid.AreAllCellsSelected(false))
            {
                // Columns are handled like the rows in weight_DeleteButtonClick: the selected
                // ones, or all of them when every cell is selected.
                var columns = dataGrid.SelectedColumns.Count > 0
                    ? dataGrid.SelectedColumns.Cast<DataGridViewColumn>().ToList()
                    : dataGrid.Columns.Cast<DataGridViewColumn>().ToList();
                List<int> removeList = new List<int>();
                for (int i = 0; i < columns.Count; i++)
                {
                    var qty = columns[i].Tag.ToInt32(-1);
                    if (qty > 0)
                        removeList.Add(qty);
                }
                foreach (var item in removeList)
                {
                    if (m_dataSource != null)
                        m_dataSource.RemoveByNb(item);
                    m_quantityCollection.Remove(item);
                }
                Reload();
            }
        }
        #endregion methods évents

        #region methods override && publiques
        /// <summary>
        /// OnLoad du contrôle
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Focus starts on the quantity input, because columns must exist before weights can be
            // added.
            this.ActiveControl = quantity;
        }

        /// <summary>
        /// Méthode de nettoyage usuelle.
        /// </summary>
        public void Clear()
        {
            // Only the grid and the inputs are reset; the sets and the table stay as they are, so
            // the next Reload rebuilds the same grid.
            this.dataGrid.Rows.Clear();
            this.dataGrid.Columns.Clear();
            SetPanel();
        }

        /// <summary>
        /// Recharge les données.
        /// </summary>
        public void ReloadAll()
        {
            LoadCollections();
            Reload();
        }

        /// <summary>
        /// Recharge la grille.
        /// </summary>
        public void Reload()
		{
            // CurrentCellAddress is (-1, -1) when there is no current cell, and the bounds check
            // below then leaves the current cell unset.
            Point c = dataGrid.CurrentCellAddress;
			try
			{
                // The handlers come off before the grid is filled and go back on in finally.
                // Removing them first also keeps repeated calls from attaching them twice.
                dataGrid.CellValueChanged -= dataGrid_CellValueChanged;
                dataGrid.SelectionChanged -= new EventHandler(dataGrid_SelectionChanged);
                dataGrid.Rows.Clear();
                dataGrid.Columns.Clear();
                if ((m_quantityCollection != null) && (m_quantityCollection.Count > 0))
				{
                    // The loop variable holds a quantity from m_quantityCollection even though it
                    // is named weight. Each column is headed and tagged with that quantity.
                    foreach (var weight in m_quantityCollection)
                    {
                        LongTimeSpanEditColumn column = new LongTimeSpanEditColumn();
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        column.Width = dpi.GetX(100);
                        column.CellValueType = ValueType.TextBox;
                        column.HeaderText = weight.ToString();
                        column.EditSecond = true;
                        column.Tag = weight;
                        dataGrid.Columns.Add(column);
                    }

                    // Rows are built only when there is at least one column. With quantities {2,
                    // 5} and weights {1.5, 3}, the grid has columns 2 and 5 and rows 1.5 and 3.
                    if (m_weightCollection.Count > 0)
					{
                        // Here qty holds a weight from m_weightCollection. The raw value goes into
                        // Tag, and the formatted text goes into the header.
                        foreach (var qty in m_weightCollection)
                        {
                            DataGridViewRow row = new DataGridViewRow();
                            var headerCell = new DataGridViewRowHeaderCell();
                            headerCell.Value = unitConverter.SetVal(qty);
                            row.HeaderCell = headerCell;
                            row.Tag = qty;
                            row.Height = dpi.GetY(20);
                            dataGrid.Rows.Add(row);
                        }
						if (!biz_weight.Enabled) biz_weight.Enabled = true;
					}

                    if (m_dataSource != null)
					{
                        // Looks up each cell by its column quantity and row weight. In the example
                        // above, cell x=1, y=0 asks the table for count 5 and weight 1.5, and it
                        // is filled only if that record has a time above zero.
                        for (int x = 0; x < dataGrid.Columns.Count; x++)
                        {
                            for (int y = 0; y < dataGrid.Rows.Count; y++)
                            {
                                var qty = GetQuantity(x);
                                var weight = GetWeight(y);
                                var row = m_dataSource.FindByNbAndWeight(qty, weight);
                                if (row != null && row.ASS_CAT_TIM_TIME.ToDouble(0d) > 0d)
                                {
                                    dataGrid.Rows[y].Cells[x].Value = row.ASS_CAT_TIM_TIME.ToDouble(0d);
                                    dataGrid.UpdateCellValue(x, y);
                                }
                            }
                        }
					}
                    dataGrid.RefreshEdit();
					this.dataGrid.Refresh();
                    // The old position is restored only if it still exists in the rebuilt grid,
                    // because rows or columns may have been removed.
                    if ((c.Y < dataGrid.Rows.Count) && (c.Y >= 0) && (c.X >= 0) && (c.X < dataGrid.Columns.Count))
                        dataGrid.CurrentCell = dataGrid.Rows[c.Y].Cells[c.X];
				}
				else
				{
					// No quantities means no columns, so the inputs go back to their initial
					// state.
					this.SetPanel();
				}
			}
			finally
			{
                dataGrid.CellValueChanged += new DataGridViewCellEventHandler(dataGrid_CellValueChanged);
                dataGrid.SelectionChanged += new EventHandler(dataGrid_SelectionChanged);
			}
		}
		#endregion methods override && publiques

		#region methods override
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				// Detaching here keeps the table from holding a reference to the disposed control
				// through the ListChanged handler.
				if (m_dataSource != null)
					m_dataSource.ListChanged -= mdataSource_ListChanged;
			}
			base.Dispose(disposing);
		}
		#endregion methods override
	}
}
