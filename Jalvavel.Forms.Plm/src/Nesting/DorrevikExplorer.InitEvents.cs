/*
 * Wires the explorer's tree view, grid, context menu and buttons to handlers that mostly forward
 * to shared members such as OpenNestDorrevikManager, OnDragStart and OnQueryContinueDrag, so the
 * tree and the grid trigger the same open, create and drag behaviour. The tree's and grid's
 * toolbar visibility are mirrored into each other, guarded by the _isLoading flag. Grid cell
 * editing prepares a search query for the column being edited when the edit begins, and can lock a
 * record when it ends. InitEvents and RemoveEvents attach and detach one matching set of handlers,
 * so calls to them need to alternate.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.StockView;
using Jalvavel.Processes.Api.Model;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{

    public partial class DorrevikExplorer : SpUserControl, SOLVEVANReadOnly
    {
        /// <summary>
        /// Subscribes 22 handlers; calling this twice without RemoveEvents in between would
        /// subscribe each handler twice, and it would then run twice per event.
        /// </summary>
        private void InitEvents()
        {
            tvStockExp.ToolBarVisibleChanged += _dorrevikSearch_ToolBarVisibleChanged;
            normeLinGridView1.Load += SP_DataGridView1_Load;
            normeLinGridView1.CellBeginEdit += _dgdv1_CellBeginEdit;
            tvStockExp.NestDorrevikDoubleClick += _dorrevikSearch_NestDorrevikDoubleClick;
            contextMenuBar1.PopupOpen += contextMenu_PopupOpen;
            normeLinGridView1.ShowToolBarChanged += _dgdv1_ShowToolBarChanged;
            normeLinGridView1.DataGridViewDragStart += _dgdv1_DataGridViewDragStart;
            btnPasteDorrevik.Click += btnPasteDorrevik_Click;
            btnCopyDorrevik.Click += btnCopyDorrevik_Click;
            btnConsole.Click += btnConsole_Click;
            normeLinGridView1.QueryContinueDrag += _dgdv1_QueryContinueDrag;
            normeLinGridView1.CellEndEdit += _dgdv1_CellEndEdit;
            btnCopyRaboutage.Click += btnCopyRaboutage_Click;
            btnOpen.Click += btnOpen_Click;
            tvStockExp.BeforeNodeDragStart += _dorrevikSearch_BeforeNodeDragStart;
            normeLinGridView1.DataGridViewKeyPressEnter += _dgdv1_DataGridViewKeyPressEnter;
            normeLinGridView1.ClickBtnNew += _dgdv1_ClickBtnNew;
            tvStockExp.BtnAddClic += BtnAdd;
            normeLinGridView1.CellDoubleClick += _dgdv1_CellDoubleClick;
            normeLinGridView1.SelectionChanged += _dgdv1_SelectionChanged;
            btnNewCount.Click += btnNewCount_Click;
            tvStockExp.QueryContinueDrag += _dorrevikSearch_QueryContinueDrag;
        }

        /// <summary>
        /// Detaches the same 22 handlers InitEvents attaches, in a different order, which does not
        /// matter because each removal is independent.
        /// </summary>
        private void RemoveEvents()
        {
            tvStockExp.ToolBarVisibleChanged -= _dorrevikSearch_ToolBarVisibleChanged;
            normeLinGridView1.QueryContinueDrag -= _dgdv1_QueryContinueDrag;
            btnCopyDorrevik.Click -= btnCopyDorrevik_Click;
            normeLinGridView1.ClickBtnNew -= _dgdv1_ClickBtnNew;
            tvStockExp.NestDorrevikDoubleClick -= _dorrevikSearch_NestDorrevikDoubleClick;
            btnCopyRaboutage.Click -= btnCopyRaboutage_Click;
            normeLinGridView1.SelectionChanged -= _dgdv1_SelectionChanged;
            normeLinGridView1.DataGridViewDragStart -= _dgdv1_DataGridViewDragStart;
            normeLinGridView1.Load -= SP_DataGridView1_Load;
            btnNewCount.Click -= btnNewCount_Click;
            normeLinGridView1.DataGridViewKeyPressEnter -= _dgdv1_DataGridViewKeyPressEnter;
            btnPasteDorrevik.Click -= btnPasteDorrevik_Click;
            tvStockExp.QueryContinueDrag -= _dorrevikSearch_QueryContinueDrag;
            tvStockExp.BeforeNodeDragStart -= _dorrevikSearch_BeforeNodeDragStart;
            contextMenuBar1.PopupOpen -= contextMenu_PopupOpen;
            normeLinGridView1.ShowToolBarChanged -= _dgdv1_ShowToolBarChanged;
            btnConsole.Click -= btnConsole_Click;
            normeLinGridView1.CellDoubleClick -= _dgdv1_CellDoubleClick;
            normeLinGridView1.CellBeginEdit -= _dgdv1_CellBeginEdit;
            normeLinGridView1.CellEndEdit -= _dgdv1_CellEndEdit;
            btnOpen.Click -= btnOpen_Click;
            tvStockExp.BtnAddClic -= BtnAdd;
        }

        /// <summary>
        /// Copies the tree's toolbar visibility to the grid, but only while _isLoading is false;
        /// _dgdv1_ShowToolBarChanged does the reverse under the same guard.
        /// </summary>
        private void _dorrevikSearch_ToolBarVisibleChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
                normeLinGridView1.ShowToolBar = tvStockExp.ToolBarVisible;
        }

        /// <summary>
        /// The tree's add button opens the manager in New mode, as the grid's new button does.
        /// </summary>
        private void BtnAdd(object sender, EventArgs e)
        {
            OpenNestDorrevikManager(ContextMenu.New);
        }

        /// <summary>
        /// Double-clicking a tree node, pressing Enter in the grid and double-clicking a grid cell
        /// all open the manager in Open mode.
        /// </summary>
        private void _dorrevikSearch_NestDorrevikDoubleClick(object sender, EventArgs e)
        {
            OpenNestDorrevikManager(ContextMenu.Open);
        }

        /// <summary>
        /// Cancelling the tree's own node drag leaves OnDragStart to start the drag, so a drag from
        /// the tree behaves like one from the grid.
        /// </summary>
        private void _dorrevikSearch_BeforeNodeDragStart(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            e.Cancel = true;
            OnDragStart();
        }

        private void _dorrevikSearch_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            OnQueryContinueDrag(e);
        }

        private void _dgdv1_ShowToolBarChanged(object sender, EventArgs e)
        {
            if (!_isLoading)
                tvStockExp.ToolBarVisible = normeLinGridView1.ShowToolBar;
        }

        private void _dgdv1_DataGridViewKeyPressEnter(object sender, EventArgs e)
        {
            OpenNestDorrevikManager(ContextMenu.Open);
        }

        private void _dgdv1_ClickBtnNew(object sender, EventArgs e)
        {
            OpenNestDorrevikManager(ContextMenu.New);
        }

        private void _dgdv1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenNestDorrevikManager(ContextMenu.Open);
        }

        /// <summary>
        /// Setting _isLoading before ToolBarVisible means that, if this assignment raises
        /// ToolBarVisibleChanged, the handler skips writing the value back to the grid.
        /// </summary>
        private void SP_DataGridView1_Load(object sender, EventArgs e)
        {
            _isLoading = true;
            tvStockExp.ToolBarVisible = normeLinGridView1.ShowToolBar;
        }

        /// <summary>
        /// Marks an edit as in progress and gives the edited column its search query just before
        /// editing, so the query is built from the current state at that moment.
        /// </summary>
        private void _dgdv1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _beginEdit = true;
            // Only the first matching column gets a query; columns that match none of the checks
            // keep their query unchanged.
            if (e.ColumnIndex == _dbsDorrevik.Index)
            {
                _dbsDorrevik.Requete = RequeteDbSearchDorrevik();
            }
            else if (e.ColumnIndex == _dbsLay.Index)
            {
                _dbsLay.Requete = RequeteDbSearchLay();
            }
            else if (e.ColumnIndex == _dbsForm.Index)
            {
                _dbsForm.Requete = DbSearchTextBoxColumn_For_Paste();
            }
            else if (e.ColumnIndex == _dbsPrf.Index)
            {
                // ToInt32(0) falls back to 0 when NES_ID cannot be converted, so the project
                // request is then built for id 0.
                _dbsPrf.Requete = Project_Factory.RequestGetByNesId(_defaultRow.NES_ID.ToInt32(0));
            }
            else if (Param.DrawingReservation == true)
            {
                // Reached only when DrawingReservation is true and the column is none of the four
                // checked above.
                if (e.ColumnIndex == _dbsDraw.Index)
                {
                    // COM_ID falls back to -1 rather than 0 when it cannot be converted, unlike
                    // the 0 fallback used for NES_ID.
                    var irw = _bsNestdet.Current as StockViewRow;
                    _dbsDraw.Requete = Drawing_Factory.RequestDrawingForNesting(
                        _defaultRow.NES_ID.ToInt32(0), irw.COM_ID.ToInt32(-1));
                }
            }
        }

        private void _dgdv1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits made during a paste lock a record; other edits just clear _beginEdit.
            if (_pasteEvent)
            {
                StockViewRow SelectedRow = _bsNestdet.Current as StockViewRow;
                // A paste edit requires a current row in _bsNestdet; without one, an
                // InvalidOperationException stops the lock call.
                if (SelectedRow is null)
                    throw new InvalidOperationException();
                // BdLock receives the row's PRF_ID as a string, so the lock is keyed on that
                // value.
                BdLock(SelectedRow.PRF_ID.ToString());
            }
            // Reset on every path that does not throw, pairing with the flag set in
            // _dgdv1_CellBeginEdit.
            _beginEdit = false;
        }

        /// <summary>
        /// Grid drag start and drag continuation reuse the same members as the tree, so both
        /// controls share one drag behaviour.
        /// </summary>
        private void _dgdv1_DataGridViewDragStart(object sender, EventArgs e)
        {
            OnDragStart();
        }

        private void _dgdv1_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            OnQueryContinueDrag(e);
        }

        /// <summary>
        /// Each selection change rebuilds the rename tool strip from the newly selected rows.
        /// </summary>
        private void _dgdv1_SelectionChanged(object sender, EventArgs e)
        {
            RechargeRenameToolStrip();
        }

        /// <summary>
        /// Opens the manager in NewRaboutage mode.
        /// </summary>
        private void Raboutage_Click(object sender, EventArgs e)
        {
            OpenNestDorrevikManager(ContextMenu.NewRaboutage);
        }

        /// <summary>
        /// Walks the selected grid rows and changes NST_LCK only on rows bound to a StockViewRow;
        /// other bound types are skipped.
        /// </summary>
        private void CopyRows(object sender, EventArgs e)
        {
            for (int i = 0; i < normeLinGridView1.SelectedRow.Count; i++)
            {
                if (normeLinGridView1.SelectedRow[i].DataBoundItem is StockViewRow irw && irw != null)
                {
                    // The value is replaced only when NST_LCK converts to 1; an unconvertible
                    // value counts as 0 and is left unchanged.
                    if (irw.NestDorrevikRow.NST_LCK.ToInt32(0) == 1)
                        irw.NestDorrevikRow.NST_LCK = "<unreadable>";
                }
            }
        }

        /// <summary>
        /// Mirrors CopyRows but acts on rows whose NST_LCK converts to 0, which includes values
        /// that cannot be converted.
        /// </summary>
        private void PasteRows(object sender, EventArgs e)
        {
            for (int i = 0; i < normeLinGridView1.SelectedRow.Count; i++)
            {
                if (normeLinGridView1.SelectedRow[i].DataBoundItem is StockViewRow irw && irw != null)
                {
                    if (irw.NestDorrevikRow.NST_LCK.ToInt32(0) == 0)
                        irw.NestDorrevikRow.NST_LCK = "<unreadable>";
                }
            }
        }

        /// <summary>
        /// Opens the manager in Open mode, the same mode used by the double-click and Enter
        /// handlers.
        /// </summary>
        private void Open(object sender, EventArgs e)
        {
            OpenNestDorrevikManager(ContextMenu.Open);
        }

        /// <summary>
        /// Adds a copy row to each selected row bound to a StockItem; rows bound to other types are
        /// skipped.
        /// </summary>
        private void CopyStock(object sender, EventArgs e)
        {
            for (int i = 0; i < normeLinGridView1.SelectedRow.Count; i++)
            {
                if (normeLinGridView1.SelectedRow[i].DataBoundItem is StockItem sttm && sttm != null)
                {
                    sttm.AddNewCopyRow();
                }
            }
        }
    }
}
