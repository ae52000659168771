// Written from its callers (in no part): the drop-down panel of SelectStockEditor, the stock picker of the
// anomaly screen (FormAnomalyStockManager). It lists the stock rows of the optimisation's stock table that
// fit the anomaly's bar (same profile, material and treatment, at least its length; the bar's own stock row
// left out), each with the quantity still free: its NST_QTY less its NST_USED_QTY and less what the other
// anomalies of the screen took (NestDorrevikUsedCollection, shared by the column). The user checks rows and
// gives a quantity; SetValue writes the checked rows into Value and books them in the shared collection,
// releasing what the previous value had booked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Nesting
{
    [ToolboxItem(false)]
    public class SelectStockEditorPanel : UserControl
    {
        private const string ColSelect = "dgvcSelect";
        private const string ColLength = "dgvcLength";
        private const string ColFree = "dgvcFree";
        private const string ColQty = "dgvcQty";

        private readonly SelectStockEditor owner;
        private readonly DataGridView dgvStock;
        private readonly List<Neststk_Row> stockRows = new List<Neststk_Row>();
        private NestDorrevikAnomalyCollection value;
        // What Value held when it was handed to the panel: SetValue gives it back to the shared collection.
        private NestDorrevikAnomalyCollection booked;

        public SelectStockEditorPanel(SelectStockEditor owner, OptimizeCuttingAnomaly optimizeCuttingAnomaly, OptimizeCuttingViewTable optimizeCuttingViewTable, NestDorrevikUsedCollection nestDorrevikUsedCollection)
        {
            this.owner = owner;
            OptimizeCuttingAnomaly = optimizeCuttingAnomaly;
            OptimizeCuttingViewTable = optimizeCuttingViewTable;
            NestDorrevikUsedCollection = nestDorrevikUsedCollection;

            dgvStock = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvStock.Columns.Add(new DataGridViewCheckBoxColumn { Name = ColSelect, HeaderText = "Select" });
            dgvStock.Columns.Add(new DataGridViewTextBoxColumn { Name = ColLength, HeaderText = "Long.", ReadOnly = true });
            dgvStock.Columns.Add(new DataGridViewTextBoxColumn { Name = ColFree, HeaderText = "Disponible", ReadOnly = true, ValueType = typeof(int) });
            dgvStock.Columns.Add(new DataGridViewTextBoxColumn { Name = ColQty, HeaderText = "QTY", ValueType = typeof(int) });
            Controls.Add(dgvStock);
            Size = new System.Drawing.Size(320, 160);
        }

        public OptimizeCuttingAnomaly OptimizeCuttingAnomaly { get; set; }

        public OptimizeCuttingViewTable OptimizeCuttingViewTable { get; set; }

        public NestDorrevikUsedCollection NestDorrevikUsedCollection { get; set; }

        /// <summary>The chosen stock rows and quantities; setting it checks the matching rows of the list.</summary>
        public NestDorrevikAnomalyCollection Value
        {
            get { return value; }
            set
            {
                this.value = value;
                booked = value;
                ShowValue();
            }
        }

        /// <summary>Fills the list with the stock rows that fit the anomaly's bar.</summary>
        public void LoadEditor()
        {
            stockRows.Clear();
            dgvStock.Rows.Clear();
            if (OptimizeCuttingAnomaly == null || OptimizeCuttingViewTable == null || OptimizeCuttingViewTable.NestDorrevikTable == null)
                return;

            OptimizeCutting bar = OptimizeCuttingAnomaly.OptimizeCutting;
            Neststk_Row barStock = bar.NestDorrevikRow;
            double barLength = OptimizeCuttingAnomaly.NST_LEN.ToDouble(0.0);
            foreach (Neststk_Row row in OptimizeCuttingViewTable.NestDorrevikTable)
            {
                if (row == barStock)
                    continue;
                if (!SameId(row.PRF_ID, OptimizeCuttingAnomaly.PRF_ID) || !SameId(row.MAT_ID, OptimizeCuttingAnomaly.MAT_ID) || !SameId(row.TRT_ID, OptimizeCuttingAnomaly.TRT_ID))
                    continue;
                if (row.NST_LEN.ToDouble(0.0) < barLength)
                    continue;
                stockRows.Add(row);
                dgvStock.Rows.Add(false, row.NST_LEN, FreeQuantity(row), 0);
            }
            ShowValue();
        }

        /// <summary>Unchecks every row.</summary>
        public void ClearSelection()
        {
            foreach (DataGridViewRow gridRow in dgvStock.Rows)
            {
                gridRow.Cells[ColSelect].Value = false;
                gridRow.Cells[ColQty].Value = 0;
            }
        }

        /// <summary>Writes the checked rows (with a quantity above zero) into Value and books them in the shared collection.</summary>
        public void SetValue()
        {
            var result = new NestDorrevikAnomalyCollection();
            for (int i = 0; i < stockRows.Count; i++)
            {
                DataGridViewRow gridRow = dgvStock.Rows[i];
                int qty = gridRow.Cells[ColQty].Value.ToInt32(0);
                if (gridRow.Cells[ColSelect].Value.ToBoolean(false) && qty > 0)
                    result.Add(new NestDorrevikAnomaly { NestDorrevikRow = stockRows[i], Qty = qty, Length = stockRows[i].NST_LEN.ToDouble(0.0) });
            }
            if (NestDorrevikUsedCollection != null)
            {
                if (booked != null)
                {
                    foreach (NestDorrevikAnomaly item in booked)
                        Book(item.NestDorrevikRow, -item.Qty);
                }
                foreach (NestDorrevikAnomaly item in result)
                    Book(item.NestDorrevikRow, item.Qty);
            }
            value = result;
            booked = result;
        }

        /// <summary>Translates the column headers.</summary>
        public void DoTrad()
        {
            foreach (DataGridViewColumn column in dgvStock.Columns)
                column.HeaderText = Traduction.TradWord(column.HeaderText);
        }

        /// <summary>Commits the cell being edited, then validates as a container does.</summary>
        public new bool Validate()
        {
            dgvStock.EndEdit();
            return base.Validate();
        }

        private void ShowValue()
        {
            for (int i = 0; i < stockRows.Count; i++)
            {
                NestDorrevikAnomaly chosen = null;
                if (value != null)
                {
                    foreach (NestDorrevikAnomaly item in value)
                    {
                        if (item.NestDorrevikRow == stockRows[i])
                            chosen = item;
                    }
                }
                dgvStock.Rows[i].Cells[ColSelect].Value = chosen != null;
                dgvStock.Rows[i].Cells[ColQty].Value = chosen != null ? chosen.Qty : 0;
                dgvStock.Rows[i].Cells[ColFree].Value = FreeQuantity(stockRows[i]);
            }
        }

        // The row's free quantity: its stock less what is used, less what the other anomalies took
        // (this editor's own booking is counted as free again).
        private int FreeQuantity(Neststk_Row row)
        {
            int free = row.NST_QTY.ToInt32(0) - row.NST_USED_QTY.ToInt32(0);
            if (NestDorrevikUsedCollection != null)
            {
                foreach (NestDorrevikUsed used in NestDorrevikUsedCollection)
                {
                    if (used.NestDorrevikRow == row)
                        free -= used.Qty;
                }
            }
            if (booked != null)
            {
                foreach (NestDorrevikAnomaly item in booked)
                {
                    if (item.NestDorrevikRow == row)
                        free += item.Qty;
                }
            }
            return free;
        }

        private void Book(Neststk_Row row, int qty)
        {
            NestDorrevikUsed used = NestDorrevikUsedCollection.Find(u => u.NestDorrevikRow == row);
            if (used == null)
            {
                used = new NestDorrevikUsed(row);
                NestDorrevikUsedCollection.Add(used);
            }
            used.Qty += qty;
            if (used.Qty <= 0)
                NestDorrevikUsedCollection.Remove(used);
        }

        private static bool SameId(object a, object b)
        {
            return a.ToInt32(-1) == b.ToInt32(-1);
        }
    }
}
