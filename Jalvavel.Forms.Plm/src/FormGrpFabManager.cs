/*
 * Drives the editor for one fabrication group: it loads the group row with its detail,
 * tool-assignment and prefix tables, binds them to the form, checks them before saving and, on
 * delete, locks and clears the records that point at the group. New or Open fill grpTable, _row
 * and the child tables, and AfterOpenAndNew, which reads all of them, then loads the company
 * tooling, hooks the change and insert events and registers the tables with SpDatabase. The three
 * tool lists are a view over tableGrpTool: the buttons, drag-and-drop and key handlers move list
 * items and create, reflag or remove the matching rows together. BeforeSave reports problems
 * through SetError and e.Cancel, and the locks that Delete takes are released in BeforeClose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using ElnoRa;
using Jalvavel.Forms.Data;
using System.Drawing;
using ElnoRa.Data.Alridex;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.GrpDet;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.WsPathGrp;
using NormeLin.Plm.Grp_Ws_Way;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;


namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Works on the FormGrpFab controls through this.Form; every field below belongs to one manager
    /// instance and is shared by all the handlers and overrides, so a handler that runs before New
    /// or Open meets null tables.
    /// </summary>
    public sealed class FormGrpFabManager : FormStandardManager<Jalvavel.Forms.Plm.FormGrpFab>
    {
        /// <summary>
        /// Scales the designer sizes in the constructor; each call scales the value it is given, so
        /// applying it twice to the same property would scale it twice.
        /// </summary>
        private ValvoNia.Base.DpiManager _dpiManager;


        /// <summary>
        /// Holds the group row being edited; it is either the caller's table from GrpfabTableEnter
        /// or one loaded by the factory, and it is the first table registered with SpDatabase.
        /// </summary>
        private NormeLin.Plm.GrpFab.GrpFab_Table grpTable;
        /// <summary>
        /// Set by a caller that wants the group edited inside its own table; New and Open read it,
        /// so it must be assigned before either runs.
        /// </summary>
        private NormeLin.Plm.GrpFab.GrpFab_Table _grpFabTableEnter;
        /// <summary>
        /// The group row bound to grpFab_RowBindingSource; its GRP_ID is copied onto new detail,
        /// tool and prefix rows, and it becomes the lock key.
        /// </summary>
        private NormeLin.Plm.GrpFab.GrpFab_Row _row;
        /// <summary>
        /// Tooling of the company selected in ecCle0, loaded in AfterOpenAndNew; each list item
        /// carries one of its rows in Tag, which the move handlers use to read TOL_ID.
        /// </summary>
        private NormeLin.Base.Tooling.Tooling_Table tableTooling;
        /// <summary>
        /// Tool assignments of the group: a row with GTO_FLG 1 or 2 places the tool in the
        /// mandatory or forbidden list, and a tool with no row stays available.
        /// </summary>
        private NormeLin.Plm.GrpTool.GrpTool_Table tableGrpTool;
        /// <summary>
        /// Detail rows shown in dgvGrpDet through grpDetTableBindingSource; BeforeSave requires at
        /// least one and rejects rows whose first ten cells repeat.
        /// </summary>
        private NormeLin.Plm.GrpDet.GrpDet_Table tableGrpDet;
        /// <summary>
        /// Prefix rows bound to dgvPrefix through grpFabPrefix; BeforeSave rejects a repeated
        /// prefix.
        /// </summary>
        private NormeLin.Plm.GrpFabPrefix.GrpFabPrefix_Table tableGrpPrefix;
        /// <summary>
        /// Parameter table that BeforeSave adds to SpDatabase only when the company already has
        /// parts; null whenever the last save did not add one.
        /// </summary>
        private NormeLin.Base.Param.Param_Table _tableParam;
        /// <summary>
        /// Lock on the parts that use this group, taken in Delete only after the user confirms;
        /// released in BeforeClose.
        /// </summary>
        private NormeLin.Base.Lock.LockRequete lockRequete;
        /// <summary>
        /// Lock on the WsPathGrp rows of the group, taken in Delete when no caller table was
        /// supplied.
        /// </summary>
        private NormeLin.Base.Lock.LockRequete lockRequeteWsPathGrp;
        /// <summary>
        /// Lock on the Grp_Ws_Way rows of the group, taken in Delete only after the WsPathGrp lock
        /// succeeded.
        /// </summary>
        private NormeLin.Base.Lock.LockRequete lockRequeteGrpTool;
        /// <summary>
        /// True once lockRequete was granted; keeps a repeated delete from asking again and tells
        /// BeforeClose whether there is a lock to release.
        /// </summary>
        private bool lockRequeteIsAcquired;
        /// <summary>
        /// Result of the WsPathGrp lock request; BeforeClose releases that lock only when this is
        /// true.
        /// </summary>
        private bool lockWsPathGrpIsAcquired;
        /// <summary>
        /// Result of the Grp_Ws_Way lock request; Delete asks again while it is false, and
        /// BeforeClose releases only when it is true.
        /// </summary>
        private bool lockGrpToolIsAcquired;
        /// <summary>
        /// WsPathGrp rows of the group: New loads an empty set with -1, Delete either takes the
        /// caller's table or loads the group's rows under a lock, and BeforeClose sets it back to
        /// null.
        /// </summary>
        private NormeLin.Plm.WsPathGrp.WsPathGrp_Table tableWsWayGrp;
        /// <summary>
        /// Caller-supplied WsPathGrp table; when set, Delete works on it directly and takes neither
        /// routing lock.
        /// </summary>
        private NormeLin.Plm.WsPathGrp.WsPathGrp_Table _tableWsPathGrpEnter;
        /// <summary>
        /// Grp_Ws_Way rows of the group, loaded only in Delete once its lock is held; null
        /// otherwise, which makes Delete skip that table.
        /// </summary>
        private NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Table tableGrpWsWay;


        #region Getters/Setters

        /// <summary>
        /// Read by New and Open; in Open the group row is then looked up in this table by primary
        /// key instead of being loaded from the database.
        /// </summary>
        public NormeLin.Plm.GrpFab.GrpFab_Table GrpfabTableEnter
        {
            get { return _grpFabTableEnter; }
            set { _grpFabTableEnter = value; }
        }

        /// <summary>
        /// Read only by Delete; when it is set the Grp_Ws_Way table is not loaded, so only the rows
        /// of this table are removed.
        /// </summary>
        public NormeLin.Plm.WsPathGrp.WsPathGrp_Table WsPathGrpTableEnter
        {
            get { return _tableWsPathGrpEnter; }
            set { _tableWsPathGrpEnter = value; }
        }

        #endregion Getters/Setters


        #region Constructors

        /// <summary>
        /// Sets up the controls that do not depend on the opened record: the cut-to-length combo,
        /// translation and required-field settings, DPI scaling and the standard lock; the lock key
        /// is added later, once a GRP_ID is known.
        /// </summary>
        public FormGrpFabManager()
            : base()
        {

            _dpiManager = DpiManager.GetDefault();

            this.Form.cbCutToLength.DisplayMember = global::aps.aicm(33198);
            this.Form.cbCutToLength.ValueMember = global::aps.aicm(33157);
            // The combo items come from the GrpFabCutToLength values through TradComboListHelper
            // and are translated by DoTrad before the list is bound.
            TradComboList<TradComboListItem> itemCBCuttoLen = TradComboListHelper.GetAll<GrpFabCutToLength>();
            itemCBCuttoLen.DoTrad();
            this.Form.cbCutToLength.DataSource = itemCBCuttoLen;

            // Trad builds the text of lblMin and lblMax itself from a translated word plus an
            // extra string.
            SetTradControlException(Form.lblMin, Form.lblMax);

            ChampObligatoire(Form.tbGrpNam, Form.dgvPrefix);

            //DPI//
            this.Form.dgvGrpDet.RowHeadersWidth = _dpiManager.GetX(this.Form.dgvGrpDet.RowHeadersWidth);
            // Widths are scaled with GetX and heights with GetY; the loop scales every column of
            // dgvGrpDet once from its designer width.
            this.Form.dgvGrpDet.ColumnHeadersHeight = _dpiManager.GetY(this.Form.dgvGrpDet.ColumnHeadersHeight);
            this.Form.dgvGrpDet.RowTemplate.Height = _dpiManager.GetY(this.Form.dgvGrpDet.RowTemplate.Height);
            foreach (DataGridViewColumn colone in this.Form.dgvGrpDet.Columns)
            {
                colone.Width = _dpiManager.GetX(colone.Width);
            }

            // Created with the manager's Name only; Open, and AfterSave for a new group, give it
            // the key built from GRP_ID.
            LockStandard = new NormeLin.Base.Lock.LockStandard(this.Name, global::aps.aicm(33180));

            //DPI//
            this.Form.listViewUsinage.TileSize = this._dpiManager.Get(this.Form.listViewUsinage.TileSize);
            // Tile sizes are scaled on both axes with Get, so the three tool lists keep their tile
            // layout at any DPI.
            this.Form.listViewObligatoire.TileSize = this._dpiManager.Get(this.Form.listViewObligatoire.TileSize);
            this.Form.listViewInterdit.TileSize = this._dpiManager.Get(this.Form.listViewInterdit.TileSize);

        }

        #endregion Constructors

        #region Handlers

        /// <summary>
        /// Hooked in AfterOpenAndNew to both tableGrpDet and tableGrpTool, so any change to a
        /// detail or tool row goes through ModificationRow.
        /// </summary>
        private void GrpDet_Table_DataRowChange(object sender, DataRowChangeEventArgs e)
        {
            this.ModificationRow();
        }

        /// <summary>
        /// After the group row is inserted, its assigned GRP_ID is copied onto every pending
        /// detail, tool and prefix row; these rows were created with the placeholder id of a new
        /// group, so without this step they would be saved pointing at the wrong group.
        /// </summary>
        private void GrpTableFEC_OnAfterInsertRowInDatabase(object sender, EventArgs e)
        {
            foreach (NormeLin.Plm.GrpDet.GrpDet_Row rowone in tableGrpDet)
            {
                rowone.GRP_ID = _row.GRP_ID;
            }
            foreach (NormeLin.Plm.GrpTool.GrpTool_Row rowone in tableGrpTool)
            {
                rowone.GRP_ID = _row.GRP_ID;
            }
            foreach (NormeLin.Plm.GrpFabPrefix.GrpFabPrefix_Row rowone in tableGrpPrefix)
            {
                rowone.GRP_ID = _row.GRP_ID;
            }
        }

        /// <summary>
        /// Refreshes the form first, then puts focus on the main control of the chosen tab: index 0
        /// the name box, index 1 the available-tools list, index 2 the detail grid; any other index
        /// leaves focus unchanged.
        /// </summary>
        private void tsGeneral_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            this.Form.Refresh();
            if (this.Form.tsGeneral.SelectedTabIndex == 0)
            {
                this.Form.tbGrpNam.Focus();
            }
            else if (this.Form.tsGeneral.SelectedTabIndex == 2)
            {
                this.Form.dgvGrpDet.Focus();
            }
            else if (this.Form.tsGeneral.SelectedTabIndex == 1)
            {
                this.Form.listViewUsinage.Focus();
            }
        }

        private void tsGeneral_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Tab)
            {
                if (e.Control)
                {
                    Form.tsGeneral.SelectNextTab();
                }
            }
        }

        /// <summary>
        /// The query is set again each time the box gets focus, so it offers the companies of the
        /// current user.
        /// </summary>
        private void ecCle0_Enter(object sender, EventArgs e)
        {
            Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        /// <summary>
        /// Built from the key currently in ecCle0, so the group choices follow whichever company
        /// was picked last.
        /// </summary>
        private void ecCle1_Enter(object sender, EventArgs e)
        {
            Form.ecCle1.Requete = NormeLin.Plm.GrpFab.GrpFab_Factory.sRequeteGrpFabForCompany(Convert.ToInt32(Form.ecCle0.ValeurCle));
        }

        /// <summary>
        /// Rebuilds the three lists from the company tooling: a tool with no group-tool row goes to
        /// the available list, flag 1 goes to mandatory, flag 2 goes to forbidden. A tool whose row
        /// has any other flag appears in no list.
        /// </summary>
        void FillList()
        {
            // All three lists are cleared first, so calling this again, as Cancel does, rebuilds
            // them instead of adding duplicates.
            this.Form.listViewUsinage.Clear();
            this.Form.listViewInterdit.Clear();
            this.Form.listViewObligatoire.Clear();
            foreach (NormeLin.Base.Tooling.Tooling_Row rowOne in this.tableTooling)
            {
                // One lookup per tool by TOL_ID; the item is built the same way in both branches,
                // only the target list differs.
                NormeLin.Plm.GrpTool.GrpTool_Row gtoRowByToolId = this.tableGrpTool.FindTolId(Convert.ToInt32(rowOne.TOL_ID));
                ListViewItem item;
                if (gtoRowByToolId == null)
                {
                    // Only the first of the four sub-items holds text, the tool name; image index
                    // -1 shows no image.
                    item = new ListViewItem(new string[] { rowOne.TOL_NAM.ToString(), "", "", "" }, -1);
                    item.Tag = rowOne;
                    this.Form.listViewUsinage.Items.Add(item);
                }
                else
                {
                    item = new ListViewItem(new string[] { rowOne.TOL_NAM.ToString(), "", "", "" }, -1);
                    item.Tag = rowOne;
                    if (Convert.ToInt32(gtoRowByToolId.GTO_FLG) == 1)
                        this.Form.listViewObligatoire.Items.Add(item);
                    else if (Convert.ToInt32(gtoRowByToolId.GTO_FLG) == 2)
                        this.Form.listViewInterdit.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Takes the first selected item and deselects it on each pass until none are left, because
        /// the selection shrinks while items move between lists. Each tool gets a new row with flag
        /// 1, meaning mandatory.
        /// </summary>
        private void btnObligatoireSet_Click(object sender, EventArgs e)
        {
            // Ignored while the record is locked for writing, since the new rows could not be
            // saved.
            if (this.Verrou == Verrou.BloqueEnEcriture)
            {
                return;
            }
            while (this.Form.listViewUsinage.SelectedItems.Count > 0)
            {
                ListViewItem item = this.Form.listViewUsinage.SelectedItems[0];
                item.Selected = false;
                NormeLin.Base.Tooling.Tooling_Row rowTooling = item.Tag as NormeLin.Base.Tooling.Tooling_Row;
                // The row is built on the table's schema and only joins tableGrpTool through
                // NewRow; for a new group GRP_ID is the placeholder, which the insert handler
                // replaces with the real id.
                NormeLin.Plm.GrpTool.GrpTool_Row rowGrpTool = new NormeLin.Plm.GrpTool.GrpTool_Row(this.tableGrpTool.GetTable());
                rowGrpTool.GRP_ID = Convert.ToInt32(this._row.GRP_ID);
                rowGrpTool.TOL_ID = Convert.ToInt32(rowTooling.TOL_ID);
                rowGrpTool.GTO_FLG = 1;
                this.tableGrpTool.NewRow(rowGrpTool);
                // Removed from its list before being added to the other one, because WinForms
                // refuses to add a ListViewItem that still belongs to another ListView.
                this.Form.listViewUsinage.Items.Remove(item);
                this.Form.listViewObligatoire.Items.Add(item);
            }
        }

        /// <summary>
        /// Ignored while the record is locked, because removing rows would change data that cannot
        /// be saved.
        /// </summary>
        private void btnObligatoireRemove_Click(object sender, EventArgs e)
        {
            if (this.Verrou == Verrou.BloqueEnEcriture)
            {
                return;
            }
            // Deselects each item before moving it, so the loop ends once every selected item has
            // been moved.
            while (this.Form.listViewObligatoire.SelectedItems.Count > 0)
            {
                ListViewItem item = this.Form.listViewObligatoire.SelectedItems[0];
                item.Selected = false;
                NormeLin.Base.Tooling.Tooling_Row rowTooling = item.Tag as NormeLin.Base.Tooling.Tooling_Row;
                // The tool is found by TOL_ID; when no row exists the item still moves back to the
                // available list, so list and table end up in the same state either way.
                NormeLin.Plm.GrpTool.GrpTool_Row rowGrpTool = this.tableGrpTool.FindTolId(Convert.ToInt32(rowTooling.TOL_ID));
                if (rowGrpTool != null)
                {
                    this.tableGrpTool.Remove(rowGrpTool);
                }
                this.Form.listViewObligatoire.Items.Remove(item);
                this.Form.listViewUsinage.Items.Add(item);
            }
        }

        /// <summary>
        /// The same as the mandatory setter, except that the new rows are flagged 2, meaning
        /// forbidden.
        /// </summary>
        private void btnInterditSet_Click(object sender, EventArgs e)
        {
            if (this.Verrou == Verrou.BloqueEnEcriture)
            {
                return;
            }
            // Same loop as the mandatory setter, ending when the available list has no selection
            // left.
            while (this.Form.listViewUsinage.SelectedItems.Count > 0)
            {
                ListViewItem item = this.Form.listViewUsinage.SelectedItems[0];
                item.Selected = false;
                NormeLin.Base.Tooling.Tooling_Row rowTooling = item.Tag as NormeLin.Base.Tooling.Tooling_Row;
                NormeLin.Plm.GrpTool.GrpTool_Row rowGrpTool = new NormeLin.Plm.GrpTool.GrpTool_Row(this.tableGrpTool.GetTable());
                rowGrpTool.GRP_ID = Convert.ToInt32(this._row.GRP_ID);
                rowGrpTool.TOL_ID = Convert.ToInt32(rowTooling.TOL_ID);
                // Flag 2 is the value FillList reads back to place the tool in the forbidden list.
                rowGrpTool.GTO_FLG = 2;
                this.tableGrpTool.NewRow(rowGrpTool);
                this.Form.listViewUsinage.Items.Remove(item);
                this.Form.listViewInterdit.Items.Add(item);
            }
        }

        /// <summary>
        /// Mirrors the mandatory remove: the tool's row is deleted and the tool returns to the
        /// available list.
        /// </summary>
        private void btnInterditRemove_Click(object sender, EventArgs e)
        {
            if (this.Verrou == Verrou.BloqueEnEcriture)
            {
                return;
            }
            while (this.Form.listViewInterdit.SelectedItems.Count > 0)
            {
                ListViewItem item = this.Form.listViewInterdit.SelectedItems[0];
                item.Selected = false;
                NormeLin.Base.Tooling.Tooling_Row rowTooling = item.Tag as NormeLin.Base.Tooling.Tooling_Row;
                // Looks up the tool's single row by TOL_ID; a tool with no row is moved without
                // changing the table.
                NormeLin.Plm.GrpTool.GrpTool_Row rowGrpTool = this.tableGrpTool.FindTolId(Convert.ToInt32(rowTooling.TOL_ID));
                if (rowGrpTool != null)
                {
                    this.tableGrpTool.Remove(rowGrpTool);
                }
                this.Form.listViewInterdit.Items.Remove(item);
                this.Form.listViewUsinage.Items.Add(item);
            }
        }

        /// <summary>
        /// The drag payload is the name of the list the drag came from, not the items; the move
        /// always applies to the current selection in that list.
        /// </summary>
        private void _listViewUsinage_DragDrop(object sender, DragEventArgs e)
        {
            string source = (string)e.Data.GetData(DataFormats.StringFormat);
            // A drag from the available list onto itself matches neither branch and does nothing;
            // the called handlers check Verrou, so this method does not.
            if (source == this.Form.listViewObligatoire.Name)
            {
                btnObligatoireRemove_Click(this, new EventArgs());
                return;
            }
            if (source == this.Form.listViewInterdit.Name)
            {
                btnInterditRemove_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Accepts every effect so a drop is always allowed; DragDrop decides what happens from the
        /// source name.
        /// </summary>
        private void _listViewUsinage_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// The payload is the list's Name string, which every DragDrop handler compares against.
        /// </summary>
        private void _listViewUsinage_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.Form.listViewUsinage.DoDragDrop(this.Form.listViewUsinage.Name, DragDropEffects.Copy);
        }

        private void _listViewUsinage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.O || e.KeyData == Keys.I)
            {
                ListViewItem focusedItem = this.Form.listViewUsinage.FocusedItem;
                if (focusedItem != null)
                {
                    // Taken before the move, because the focused item leaves the list and loses
                    // its index.
                    int index = focusedItem.Index;
                    if (e.KeyData == Keys.O)
                    {
                        btnObligatoireSet_Click(this, new EventArgs());
                    }
                    else if (e.KeyData == Keys.I)
                    {
                        btnInterditSet_Click(this, new EventArgs());
                    }
                    for (int no = 0; no < this.Form.listViewUsinage.SelectedItems.Count; no++)
                    {
                        this.Form.listViewUsinage.SelectedItems[no].Selected = false;
                    }
                    // The first branch keeps the same position when an item still sits there;
                    // otherwise the item before it is used, and when the list is now empty nothing
                    // is focused.
                    if (index < this.Form.listViewUsinage.Items.Count && index >= 0)
                    {
                        this.Form.listViewUsinage.Items[index].Focused = true;
                        this.Form.listViewUsinage.Items[index].Selected = true;
                    }
                    else if (index - 1 < this.Form.listViewUsinage.Items.Count)
                    {
                        if (index - 1 >= 0)
                        {
                            this.Form.listViewUsinage.Items[index - 1].Focused = true;
                            this.Form.listViewUsinage.Items[index - 1].Selected = true;
                        }
                    }
                    e.SuppressKeyPress = false;
                }
            }
        }

        private void _listViewObligatoire_DragDrop(object sender, DragEventArgs e)
        {
            // The lock is checked here because the forbidden branch below changes rows directly
            // instead of going through a handler that checks it.
            if (this.Verrou == Verrou.BloqueEnEcriture)
            {
                return;
            }
            // A drop coming from the mandatory list itself matches neither branch and does
            // nothing.
            string source = (string)e.Data.GetData(DataFormats.StringFormat);
            if (source == this.Form.listViewUsinage.Name)
            {
                btnObligatoireSet_Click(this, new EventArgs());
                return;
            }
            // Moving from forbidden to mandatory only changes the existing row's flag; no row is
            // removed and re-added.
            if (source == this.Form.listViewInterdit.Name)
            {
                while (this.Form.listViewInterdit.SelectedItems.Count > 0)
                {
                    ListViewItem item = this.Form.listViewInterdit.SelectedItems[0];
                    item.Selected = false;
                    NormeLin.Base.Tooling.Tooling_Row rowTooling = item.Tag as NormeLin.Base.Tooling.Tooling_Row;
                    NormeLin.Plm.GrpTool.GrpTool_Row rowGrpTool = this.tableGrpTool.FindTolId(Convert.ToInt32(rowTooling.TOL_ID));
                    if (rowGrpTool != null)
                    {
                        // A tool with no row, which should not appear in the forbidden list, is
                        // moved without any table change.
                        rowGrpTool.GTO_FLG = 1;
                    }
                    this.Form.listViewInterdit.Items.Remove(item);
                    this.Form.listViewObligatoire.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Accepts every effect, like the other two lists; only the source name in DragDrop decides
        /// the move.
        /// </summary>
        private void _listViewObligatoire_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// The drag starts from listViewUsinage, but the payload names listViewObligatoire, and
        /// that name is all the drop handlers read.
        /// </summary>
        private void _listViewObligatoire_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.Form.listViewUsinage.DoDragDrop(this.Form.listViewObligatoire.Name, DragDropEffects.Copy);
        }

        /// <summary>
        /// Delete sends the selected tools back to the available list and then restores focus the
        /// same way as the available list's key handler.
        /// </summary>
        private void _listViewObligatoire_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key is handled; the focused item is needed first because its index
            // sets where the focus goes after the removal.
            ListViewItem focusedItem = this.Form.listViewObligatoire.FocusedItem;
            if (focusedItem != null)
            {
                int index = focusedItem.Index;
                if (e.KeyData == Keys.Delete)
                {
                    btnObligatoireRemove_Click(this, new EventArgs());
                    for (int no = 0; no < this.Form.listViewObligatoire.SelectedItems.Count; no++)
                    {
                        this.Form.listViewObligatoire.SelectedItems[no].Selected = false;
                    }
                    // Example: with one item removed from a one-item list, index 0 is not below a
                    // count of 0 and index - 1 is -1, so nothing gets focus.
                    if (index < this.Form.listViewObligatoire.Items.Count && index >= 0)
                    {
                        this.Form.listViewObligatoire.Items[index].Focused = true;
                        this.Form.listViewObligatoire.Items[index].Selected = true;
                    }
                    else if (index - 1 < this.Form.listViewObligatoire.Items.Count)
                    {
                        if (index - 1 >= 0)
                        {
                            this.Form.listViewObligatoire.Items[index - 1].Focused = true;
                            this.Form.listViewObligatoire.Items[index - 1].Selected = true;
                        }
                    }
                    e.SuppressKeyPress = false;
                }
            }
        }

        private void _listViewInterdit_DragDrop(object sender, DragEventArgs e)
        {
            // Checked here for the same reason as in the mandatory list: the branch from the
            // mandatory list edits flags directly.
            if (this.Verrou == Verrou.BloqueEnEcriture)
            {
                return;
            }
            // A drop from the forbidden list onto itself matches neither branch and does nothing.
            string source = (string)e.Data.GetData(DataFormats.StringFormat);
            if (source == this.Form.listViewUsinage.Name)
            {
                btnInterditSet_Click(this, new EventArgs());
                return;
            }
            // Moving from mandatory to forbidden only flips the flag to 2 on the existing row.
            if (source == this.Form.listViewObligatoire.Name)
            {
                while (this.Form.listViewObligatoire.SelectedItems.Count > 0)
                {
                    ListViewItem item = this.Form.listViewObligatoire.SelectedItems[0];
                    item.Selected = false;
                    NormeLin.Base.Tooling.Tooling_Row rowTooling = item.Tag as NormeLin.Base.Tooling.Tooling_Row;
                    NormeLin.Plm.GrpTool.GrpTool_Row rowGrpTool = this.tableGrpTool.FindTolId(Convert.ToInt32(rowTooling.TOL_ID));
                    if (rowGrpTool != null)
                    {
                        rowGrpTool.GTO_FLG = 2;
                    }
                    this.Form.listViewObligatoire.Items.Remove(item);
                    this.Form.listViewInterdit.Items.Add(item);
                }
            }
        }

        private void _listViewInterdit_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// The payload names listViewInterdit, so the drop handlers take the selection of the
        /// forbidden list.
        /// </summary>
        private void _listViewInterdit_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.Form.listViewUsinage.DoDragDrop(this.Form.listViewInterdit.Name, DragDropEffects.Copy);
        }

        /// <summary>
        /// Same Delete handling as the mandatory list, calling the forbidden remove handler and
        /// restoring focus by index.
        /// </summary>
        private void _listViewInterdit_KeyDown(object sender, KeyEventArgs e)
        {
            ListViewItem focusedItem = this.Form.listViewInterdit.FocusedItem;
            if (focusedItem != null)
            {
                int index = focusedItem.Index;
                if (e.KeyData == Keys.Delete)
                {
                    // Moves every selected tool back to the available list and deletes their rows;
                    // the focus is set afterwards from the saved index.
                    btnInterditRemove_Click(this, new EventArgs());
                    for (int no = 0; no < this.Form.listViewInterdit.SelectedItems.Count; no++)
                    {
                        this.Form.listViewInterdit.SelectedItems[no].Selected = false;
                    }
                    if (index < this.Form.listViewInterdit.Items.Count && index >= 0)
                    {
                        this.Form.listViewInterdit.Items[index].Focused = true;
                        this.Form.listViewInterdit.Items[index].Selected = true;
                    }
                    else if (index - 1 < this.Form.listViewInterdit.Items.Count)
                    {
                        if (index - 1 >= 0)
                        {
                            this.Form.listViewInterdit.Items[index - 1].Focused = true;
                            this.Form.listViewInterdit.Items[index - 1].Selected = true;
                        }
                    }
                    e.SuppressKeyPress = false;
                }
            }
        }

        /// <summary>
        /// Adds one detail row for the current group with the category string from aps.aicm(32916);
        /// unlike btnAddAll it does not look for an existing row, so repeated rows are left to the
        /// duplicate check in BeforeSave.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {

            GrpDet_Row row = new GrpDet_Row(this.tableGrpDet.GetTable());

            row.GRP_ID = _row.GRP_ID;
            row.GDT_CAT = global::aps.aicm(32916);
            this.tableGrpDet.NewRow(row);

            // The grid is bound to tableGrpDet through a binding source; Refresh redraws it so the
            // new row shows at once.
            this.Form.dgvGrpDet.Refresh();

        }

        /// <summary>
        /// Adds one detail row for each character of the category string, skipping a category that
        /// already has a row with no prefix, so pressing it again adds no duplicates.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            // Each character of this string is used as a separate category value.
            string strCat = global::aps.aicm(36673).ToString();
            foreach (char cat in strCat)
            {
                // Only a row with the same category and a DBNull prefix counts as existing; a row
                // of that category with a prefix does not stop a new one being added.
                NormeLin.Plm.GrpDet.GrpDet_Row row = this.tableGrpDet.FindByCatAndPre(cat.ToString(), DBNull.Value);
                if (row == null)
                {
                    row = new GrpDet_Row(this.tableGrpDet.GetTable());
                    row.GDT_CAT = cat.ToString();
                    // GRP_ID is the current group's, which for a new group is replaced by the real
                    // id once the group is inserted.
                    row.GRP_ID = _row.GRP_ID;
                    this.tableGrpDet.NewRow(row);
                }
            }

            this.Form.dgvGrpDet.Refresh();
        }

        /// <summary>
        /// Walks the selection from the end so that removing rows does not shift the indexes still
        /// to be visited.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Ignored while locked for writing, because the removed rows could not be saved.
            if (this.Verrou == Verrou.BloqueEnEcriture)
            {
                return;
            }
            for (int no = this.Form.dgvGrpDet.SelectedRows.Count - 1; no >= 0; no--)
            {
                DataGridViewRow row = this.Form.dgvGrpDet.SelectedRows[no];
                // Each grid row is bound to a GrpDet_Row, so the removal goes through tableGrpDet
                // and the grid follows its data source.
                this.tableGrpDet.Remove((NormeLin.Plm.GrpDet.GrpDet_Row)row.DataBoundItem);
            }
        }

        /// <summary>
        /// Insert adds a detail row exactly as the Add button does; other keys pass through
        /// untouched.
        /// </summary>
        private void dgvGrpDet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Insert)
            {
                btnAdd_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Compares cell values for the duplicate check. Both null, or both DBNull, count as equal;
        /// values of different runtime types are never equal, so 1 (int) and 1.0 (double) differ;
        /// any type not listed here compares as not equal, even when the values match.
        /// </summary>
        private bool AreEqual(object value, object newValue)
        {
            if (value == null && newValue == null)
                return true;
            if (value == DBNull.Value && newValue == DBNull.Value)
                return true;
            // From here on at least one side is non-null and non-DBNull, so the GetType calls
            // below cannot hit a null.
            if ((value == null && newValue != null) || (value == DBNull.Value && newValue != DBNull.Value))
                return false;
            if ((value != null && newValue == null) || (value != DBNull.Value && newValue == DBNull.Value))
                return false;
            if (value.GetType() != newValue.GetType())
                return false;
            // Each listed type is unboxed and compared by value; the casts cannot fail because
            // both sides were shown to have the same type.
            if (value.GetType() == typeof(string))
                return (string)value == (string)newValue;
            if (value.GetType() == typeof(char))
                return (char)value == (char)newValue;
            if (value.GetType() == typeof(Int32))
                return (Int32)value == (Int32)newValue;
            if (value.GetType() == typeof(double))
                return (double)value == (double)newValue;
            if (value.GetType() == typeof(float))
                return (float)value == (float)newValue;
            return false;
        }

        /// <summary>
        /// Runs the base translation first, then translates each grid header and panel text with
        /// TradWord; the panel texts are put into a format string from aps.aicm, and lblMax and
        /// lblMin get an extra string in front of or after the translated word.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            this.Form.dataGridViewTextBoxPrefixe.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxPrefixe.HeaderText);
            this.Form.dataGridViewTextBoxMinEAile.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxMinEAile.HeaderText);
            this.Form.dataGridViewTextBoxMinAile.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxMinAile.HeaderText);

            this.Form.pnlMaximum.Text = String.Format(global::aps.aicm(36846), Traduction.TradWord(this.Form.pnlMaximum.Text));
            this.Form.dataGridViewTextBoxMaxEAme.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxMaxEAme.HeaderText);
            this.Form.dataGridViewTextBoxMaxEAile.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxMaxEAile.HeaderText);
            this.Form.dataGridViewTextBoxMaxAme.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxMaxAme.HeaderText);
            this.Form.dataGridViewTextBoxMaxAile.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxMaxAile.HeaderText);

            this.Form.dataGridViewTextBoxMinEAme.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxMinEAme.HeaderText);
            this.Form.pnlMinimum.Text = String.Format(global::aps.aicm(36384), Traduction.TradWord(this.Form.pnlMinimum.Text));
            this.Form.dataGridViewTextBoxMinAme.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxMinAme.HeaderText);

            this.Form.lblMax.Text = global::aps.aicm(36416) + Traduction.TradWord(this.Form.lblMax.Text);
            this.Form.dataGridViewTextBoxCategorie.HeaderText = Traduction.TradWord(this.Form.dataGridViewTextBoxCategorie.HeaderText);
            this.Form.lblMin.Text = Traduction.TradWord(this.Form.lblMin.Text) + global::aps.aicm(36540);
        }

        #endregion Handlers

        /// <summary>
        /// Gives each measure column of the detail grid the current Param.Unite, then rebuilds the
        /// prefix grid with a single text column; base.Initialize runs after these columns exist.
        /// </summary>
        protected override void Initialize()
        {
            for (int index = 0; index < this.Form.dgvGrpDet.Columns.Count; index++)
            {
                ElnoRa.SPTextBoxMesureColumn column = this.Form.dgvGrpDet.Columns[index] as SPTextBoxMesureColumn;
                if (column != null)
                {
                    column.Unite = Param.Unite;
                }
            }

            this.Form.dgvPrefix.Columns.Clear();

            // The column's names come from aps.aicm, and its header text is translated with
            // TradWord when the column is built.
            SP_TextBoxDataGridViewColumn column1 = SP_DataGridViewColumn.AddSPTextBoxColumn(global::aps.aicm(36566),
                global::aps.aicm(36155),
                false,
                Traduction.TradWord(global::aps.aicm(36124)));
            // Typed prefixes are forced to upper case; the column is 150 wide and sorts
            // automatically.
            column1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            column1.Width = 150;
            column1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.dgvPrefix.Columns.Add(column1);
            this.Form.dgvPrefix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            base.Initialize();
        }

        /// <summary>
        /// A new, unsaved row is detached when cancelled, so the form rebinds to the first stored
        /// row before refreshing the lists.
        /// </summary>
        protected override void Cancel()
        {
            if (this._row.State == DataRowState.Detached)
            {
                this._row = grpTable.GetFirst();
                this.Form.grpFab_RowBindingSource.DataSource = this._row;
            }
            // ResetBindings(false) tells the bound controls to read the values again without
            // rebuilding their layout.
            this.Form.grpFab_RowBindingSource.ResetBindings(false);


            // Rebuilds the three tool lists from tableGrpTool as it stands after the cancel.
            FillList();


            // Refreshes the detail grid's binding the same way so it shows the current rows.
            this.Form.grpDetTableBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// A new group uses placeholder ids (-1 or 0) to load empty child tables; the real GRP_ID
        /// is filled in after insert.
        /// </summary>
        protected override void New(string key1, string nom)
        {
            if (this.GrpfabTableEnter != null)
            {
                grpTable = this.GrpfabTableEnter;
            }
            else
            {
                grpTable = NormeLin.Plm.GrpFab.GrpFab_Factory.GetById(-1);
            }

            // The row takes the table's schema but only joins grpTable through NewRow, after its
            // name and company are set.
            this._row = new NormeLin.Plm.GrpFab.GrpFab_Row(grpTable.GetTable());
            // The name is cut to the column length so that binding and saving do not fail; for
            // example, a 60-character name with a limit of 50 keeps its first 50 characters.
            if (nom != null && nom.Length > this.grpTable.GRP_NAM_LENGTH)
                nom = nom.Substring(0, this.grpTable.GRP_NAM_LENGTH);
            // A null name is kept as null; only a name longer than the column is shortened.
            this._row.GRP_NAM = nom;

            this.tableGrpPrefix = NormeLin.Plm.GrpFabPrefix.GrpFabPrefix_Factory.GetById(-1);
            this.tableGrpTool = NormeLin.Plm.GrpTool.GrpTool_Factory.GetByGrpId(0);
            // Converting key1 with Convert.ToInt32 gives 0 for a null string and throws for text
            // that is not a number.
            this._row.CPY_ID = System.Convert.ToInt32(key1);

            this.tableWsWayGrp = NormeLin.Plm.WsPathGrp.WsPathGrp_Factory.GetByGrpId(-1);

            // The row is added before the detail table is loaded; the lock key stays unset until
            // AfterSave, when the new group has an id.
            grpTable.NewRow(this._row);
            this.tableGrpDet = NormeLin.Plm.GrpDet.GrpDet_Factory.GetByGrpId(0);

        }

        /// <summary>
        /// Uses the caller's table when one is given, so edits stay in the caller's data set;
        /// otherwise the group is loaded by id from key2.
        /// </summary>
        protected override void Open(string key1, string key2)
        {
            if (this.GrpfabTableEnter != null)
            {
                grpTable = this.GrpfabTableEnter;
                // With a caller table the group is found by key2 in memory; the child tables below
                // are still loaded from the database by that row's GRP_ID.
                this._row = grpTable.FindPrimaryKey(key2);
            }
            else
            {
                grpTable = NormeLin.Plm.GrpFab.GrpFab_Factory.GetById(Convert.ToInt32(key2));
                // Loading by id returns a table with the group's row, and GetFirst takes that row
                // as the one edited.
                this._row = grpTable.GetFirst();
            }

            this.tableGrpTool = NormeLin.Plm.GrpTool.GrpTool_Factory.GetByGrpId(Convert.ToInt32(this._row.GRP_ID));
            this.tableGrpDet = NormeLin.Plm.GrpDet.GrpDet_Factory.GetByGrpId(Convert.ToInt32(this._row.GRP_ID));
            // The standard lock key is built from GRP_ID, so two editors of the same group use the
            // same key.
            this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this._row.GRP_ID.ToString());

            // Open does not load tableWsWayGrp; Delete loads it under a lock when it is needed.
            this.tableGrpPrefix = NormeLin.Plm.GrpFabPrefix.GrpFabPrefix_Factory.GetByGrpId(Convert.ToInt32(this._row.GRP_ID));
        }

        /// <summary>
        /// Each range is checked only when both its min and max are above zero; a value of zero or
        /// empty means no bound. For example, min 100 with max 0 passes, while min 100 with max 50
        /// sets an error.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            //Min<Max
            //Longueur
            if (_row.GRP_LMIN.ToDouble(0) > 0)
            {
                if (_row.GRP_LMAX.ToDouble(0) > 0)
                {
                    if (_row.GRP_LMAX.ToDouble(0) < _row.GRP_LMIN.ToDouble(0))
                    {
                        // Each of the five ranges uses the same message, set on the box of the
                        // maximum value.
                        base.SetError(Form.tbmMaxLength, global::aps.aicm(36261), true);
                    }
                }
            }
            //Largeur
            if (_row.GRP_WIMIN.ToDouble(0) > 0)
            {
                if (_row.GRP_WIMAX.ToDouble(0) > 0)
                {
                    if (_row.GRP_WIMAX.ToDouble(0) < _row.GRP_WIMIN.ToDouble(0))
                    {
                        base.SetError(Form.tbmMaxWidth, global::aps.aicm(36261), true);
                    }
                }
            }
            //Poids
            if (_row.GRP_WMIN.ToDouble(0) > 0)
            {
                if (_row.GRP_WMAX.ToDouble(0) > 0)
                {
                    if (_row.GRP_WMAX.ToDouble(0) < _row.GRP_WMIN.ToDouble(0))
                    {
                        base.SetError(Form.tbmMaxWeight, global::aps.aicm(36261), true);
                    }
                }
            }
            //Angle
            if (_row.GRP_AMIN.ToDouble(0) > 0)
            {
                if (_row.GRP_AMAX.ToDouble(0) > 0)
                {
                    if (_row.GRP_AMAX.ToDouble(0) < _row.GRP_AMIN.ToDouble(0))
                    {
                        base.SetError(Form.tbmMaxAngle, global::aps.aicm(36261), true);
                    }
                }
            }

            //DMAX
            if (_row.GRP_DMIN.ToDouble(0) > 0)
            {
                if (_row.GRP_DMAX.ToDouble(0) > 0)
                {
                    if (_row.GRP_DMAX.ToDouble(0) < _row.GRP_DMIN.ToDouble(0))
                    {
                        base.SetError(Form.tbmMaxDiam, global::aps.aicm(36261), true);
                    }
                }
            }

            // Finds duplicate detail rows by comparing the first ten cells with every earlier row
            // that was kept. A duplicate turns yellow and flags an error, while the first copy
            // stays white; for example, rows A, B, A mark only the third row.
            List<DataGridViewRow> grpdetRows = new List<DataGridViewRow>();
            grpdetRows.Clear();
            bool existe = false;
            // Each row is compared only with earlier rows that were not duplicates, so the first
            // copy of a group of equal rows always stays white.
            for (int no = 0; no < this.Form.dgvGrpDet.Rows.Count; no++)
            {
                existe = false;
                for (int i = 0; i < grpdetRows.Count; i++)
                {
                    // Only cells 0 to 9 are compared, so the grid must have at least ten columns,
                    // and a difference in any later column does not make two rows distinct.
                    if (AreEqual(grpdetRows[i].Cells[0].Value, this.Form.dgvGrpDet.Rows[no].Cells[0].Value) &&
                        AreEqual(grpdetRows[i].Cells[1].Value, this.Form.dgvGrpDet.Rows[no].Cells[1].Value) &&
                        AreEqual(grpdetRows[i].Cells[2].Value, this.Form.dgvGrpDet.Rows[no].Cells[2].Value) &&
                        AreEqual(grpdetRows[i].Cells[3].Value, this.Form.dgvGrpDet.Rows[no].Cells[3].Value) &&
                        AreEqual(grpdetRows[i].Cells[4].Value, this.Form.dgvGrpDet.Rows[no].Cells[4].Value) &&
                        AreEqual(grpdetRows[i].Cells[5].Value, this.Form.dgvGrpDet.Rows[no].Cells[5].Value) &&
                        AreEqual(grpdetRows[i].Cells[6].Value, this.Form.dgvGrpDet.Rows[no].Cells[6].Value) &&
                        AreEqual(grpdetRows[i].Cells[7].Value, this.Form.dgvGrpDet.Rows[no].Cells[7].Value) &&
                        AreEqual(grpdetRows[i].Cells[8].Value, this.Form.dgvGrpDet.Rows[no].Cells[8].Value) &&
                        AreEqual(grpdetRows[i].Cells[9].Value, this.Form.dgvGrpDet.Rows[no].Cells[9].Value))
                    {
                        existe = true;
                    }
                }
                // Every duplicate is flagged rather than only the first one, so the user sees all
                // of them at once.
                if (existe == true)
                {
                    // Switching to the detail tab shows the highlighted rows to the user.
                    this.Form.tsGeneral.SelectedTab = this.Form.tiDetail;
                    this.Form.dgvGrpDet.Rows[no].DefaultCellStyle.BackColor = Color.Yellow;
                    base.SetError(Form.lblError, global::aps.aicm(36243), true);
                }
                else
                {
                    this.Form.dgvGrpDet.Rows[no].DefaultCellStyle.BackColor = Color.White;
                    grpdetRows.Add(this.Form.dgvGrpDet.Rows[no]);
                }
            }
            // Redraws the grid so the new yellow and white row colours show.
            this.Form.dgvGrpDet.Refresh();
            // A group must have at least one detail row; saving with none shows an error on the
            // detail tab.
            if (this.tableGrpDet.Count == 0)
            {
                this.Form.tsGeneral.SelectedTab = this.Form.tiDetail;
                // This error uses its own message, shown in lblError like the duplicate error.
                base.SetError(Form.lblError, global::aps.aicm(36345), true);

            }


            grpdetRows.Clear();
            existe = false;
            // Prefixes must be unique. A duplicate cancels the save directly through e.Cancel and
            // puts its message in the row's ErrorText rather than in the form error label.
            for (int no = 0; no < this.Form.dgvPrefix.Rows.Count; no++)
            {
                // Only cell 0, the prefix, is compared; the break stops at the first earlier
                // match.
                existe = false;
                for (int i = 0; i < grpdetRows.Count; i++)
                {
                    if (AreEqual(grpdetRows[i].Cells[0].Value, this.Form.dgvPrefix.Rows[no].Cells[0].Value))
                    {
                        existe = true;
                        break;
                    }
                }
                if (existe == true)
                {
                    this.Form.tsGeneral.SelectedTab = this.Form.tiPiece;
                    this.Form.dgvPrefix.Rows[no].DefaultCellStyle.BackColor = Color.Yellow;
                    // The message is translated and shown on the row itself rather than in
                    // lblError.
                    this.Form.dgvPrefix.Rows[no].ErrorText = Traduction.TradWord(global::aps.aicm(36243));
                    e.Cancel = true;
                }
                else
                {
                    this.Form.dgvPrefix.Rows[no].DefaultCellStyle.BackColor = Color.White;
                    grpdetRows.Add(this.Form.dgvPrefix.Rows[no]);
                }
            }

            // Reset on every save so that AfterSave only removes a parameter table that this save
            // actually added.
            if (this._tableParam != null)
            {
                // Removes the table a failed or earlier save left registered, so it is never added
                // twice.
                this.SpDatabase.Remove(this._tableParam);
            }
            this._tableParam = null;
            // When the company already has parts, this parameter is set to 1 and saved in the same
            // transaction as the group.
            if (NormeLin.Plm.Part.Part_Factory.HasPartForCompany(this._row.CPY_ID.ToInt32(0)))
            {
                // The parameter is read for the group's company, with its name taken from
                // aps.aicm(35874).
                this._tableParam = NormeLin.Base.Param.Param_Factory.GetParam(Convert.ToInt32(this._row.CPY_ID), global::aps.aicm(35874));
                this.SpDatabase.Add(this._tableParam);
                // When the parameter has no row nothing is set, but the table is still saved with
                // the group.
                NormeLin.Base.Param.Param_Row row = this._tableParam.GetFirst();
                if (row != null)
                {
                    row.SetValParam(1);
                }
            }
        }

        /// <summary>
        /// Clears commands left queued by an earlier delete, then registers the tables for saving.
        /// grpTable is added first so that its insert, which fixes GRP_ID, happens before the child
        /// tables are saved.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            this.SpDatabase.dbcExecBeforeFirstTable.Clear();
            // The tooling comes from the company key in ecCle0, not from the row's CPY_ID.
            this.tableTooling = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCompany(Convert.ToInt32(this.Form.ecCle0.ValeurCle));
            FillList();
            // Each handler is removed before it is added again, so calling this more than once on
            // the same tables does not attach it twice; removing a handler that was never attached
            // does nothing.
            this.tableGrpDet.DataRowChange -= new DataRowChangeEventHandler(GrpDet_Table_DataRowChange);
            this.tableGrpTool.DataRowChange -= new DataRowChangeEventHandler(GrpDet_Table_DataRowChange);
            this.grpTable.OnAfterInsertRowInDatabase -= new NormeLin.AfterInsertRowInDatabase(GrpTableFEC_OnAfterInsertRowInDatabase);
            this.tableGrpDet.DataRowChange += new DataRowChangeEventHandler(GrpDet_Table_DataRowChange);
            this.tableGrpTool.DataRowChange += new DataRowChangeEventHandler(GrpDet_Table_DataRowChange);
            this.grpTable.OnAfterInsertRowInDatabase += new NormeLin.AfterInsertRowInDatabase(GrpTableFEC_OnAfterInsertRowInDatabase);
            this.SpDatabase.Add(this.grpTable);
            this.SpDatabase.Add(this.tableGrpPrefix);
            this.SpDatabase.Add(this.tableGrpTool);
            this.SpDatabase.Add(this.tableGrpDet);
            this.Form.grpFab_RowBindingSource.DataSource = this._row;
            this.Form.grpDetTableBindingSource.DataSource = this.tableGrpDet;
            this.Form.grpFabPrefix.DataSource = this.tableGrpPrefix;
            // The text limits come from the table's column lengths, so the form never accepts a
            // longer name, description or prefix than the database holds.
            this.Form.tbGrpNam.MaxLength = this.grpTable.GRP_NAM_LENGTH;
            this.Form.tbGrpDest.MaxLength = this.grpTable.GRP_DES_LENGTH;
            this.Form.dataGridViewTextBoxPrefixe.MaxLength = this.tableGrpDet.GDT_PRE_LENGTH;
            this.Form.dataGridViewTextBoxPrefixe.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Form.tsGeneral.SelectedTabIndex = 0;
            // Gives every prefix row added through the binding the current group's id.
            this.tableGrpPrefix.AddingNew += new System.ComponentModel.AddingNewEventHandler(Plm_GrpPrefix__AddingNew);
        }

        /// <summary>
        /// Deletion first asks to confirm when parts use the group, then locks those parts and
        /// queues commands that run before the first table is saved to clear the group from them;
        /// it then locks and removes the routing rows. Any refused lock or cancelled prompt sets
        /// e.Cancel, and the group's own rows are removed only when nothing cancelled.
        /// </summary>
        protected override void Delete(CancelEventArgs e)
        {
            // The confirmation and the part lock are needed only when some part refers to this
            // group.
            if (NormeLin.Plm.Part.Part_Factory.HasPartForThisGroup(Convert.ToInt32(this._row.GRP_ID)))
            {
                if (ElnoRa.MessageBox.Show(Traduction.TradWord(global::aps.aicm(35195)) + Environment.NewLine + Traduction.TradWord(global::aps.aicm(35260)),
                    Traduction.TradWord(global::aps.aicm(35305)), SP_Message_Image.Error,
                    MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    if (this.lockRequeteIsAcquired == false)
                    {
                        // Created once per form; after it is granted, a second delete attempt does
                        // not ask for it again.
                        this.lockRequete = new NormeLin.Base.Lock.LockRequete(global::aps.aicm(35319), NormeLin.Plm.Part.Part_Factory.sRequetePartForGrpId(Convert.ToInt32(this._row.GRP_ID)), this.Name);
                        this.lockRequeteIsAcquired = this.lockRequete.Add(true);
                    }
                    // A refused lock cancels the delete; the clearing commands below are then
                    // dropped again at the end of this method.
                    if (this.lockRequeteIsAcquired == false)
                        e.Cancel = true;
                    //ON RESET LE GRP_ID SUR LES PLAQUE CONCERNES
                    this.SpDatabase.dbcExecBeforeFirstTable.Clear();
                    // Both commands are built from the group id and run before the first table is
                    // saved, so the parts no longer point at the group by the time it is deleted.
                    this.SpDatabase.dbcExecBeforeFirstTable.Add(NormeLin.Plm.Fabdet.Fabdet_Factory.GetCommandDeleteGrpId(this._row.GRP_ID.ToInt32(0)));
                    this.SpDatabase.dbcExecBeforeFirstTable.Add(NormeLin.Plm.Part.Part_Factory.dcReinitGrpIdPart(Convert.ToInt32(this._row.GRP_ID)));
                }
            }

            int grpId;
            DataRow[] rows;
            NormeLin.Plm.WsPathGrp.WsPathGrp_Row rowWsPathGrp;

            if (WsPathGrpTableEnter != null)
            {
                tableWsWayGrp = WsPathGrpTableEnter;
            }
            else
            {


                // Falls back to -1 when GRP_ID cannot be read, so the lock and load queries match
                // no group rather than throwing.
                grpId = this._row.GRP_ID.ToInt32(-1);
                // The routing table is loaded only once per form; a repeated delete attempt reuses
                // it instead of taking the lock again.
                if (tableWsWayGrp == null)
                {
                    // Both routing locks run the factory's query for the group id and use this
                    // form's Name.
                    this.lockRequeteWsPathGrp = new NormeLin.Base.Lock.LockRequete(global::aps.aicm(35278), NormeLin.Plm.WsPathGrp.WsPathGrp_Factory.RequeteWsPathGrpForGrpId(grpId), this.Name, 2);
                    this.lockWsPathGrpIsAcquired = this.lockRequeteWsPathGrp.Add(true);
                    if (lockWsPathGrpIsAcquired == false)
                    {
                        tableWsWayGrp = null;//RESET TABLE WS WAY GROUP
                        e.Cancel = true;
                    }
                    else
                    {
                        // Loaded only after the lock is held, so no other editor changes these
                        // rows before the delete is saved.
                        tableWsWayGrp = NormeLin.Plm.WsPathGrp.WsPathGrp_Factory.GetByGrpId(grpId);
                    }
                }

                // The second lock is only tried when the first one succeeded, so a failed first
                // lock never leaves a second lock held.
                if (e.Cancel == false && this.lockGrpToolIsAcquired == false)
                {
                    this.lockRequeteGrpTool = new NormeLin.Base.Lock.LockRequete(global::aps.aicm(35288), NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Factory.RequeteGrpWsWayForGrpId(grpId), this.Name, 4);
                    this.lockGrpToolIsAcquired = this.lockRequeteGrpTool.Add(true);
                    if (lockGrpToolIsAcquired == false)
                    {
                        tableGrpWsWay = null;//RESET TABLE GRP WS WAY
                        e.Cancel = true;
                    }
                    else
                    {
                        // Loaded only once its lock is held; on a refusal the table stays null and
                        // the code below skips it.
                        tableGrpWsWay = NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Factory.GetByGrpId(grpId);
                    }
                }

            }

            // Runs only when nothing cancelled, so a refused delete leaves the routing rows
            // untouched.
            if (tableWsWayGrp != null && !e.Cancel)
            {
                // The table may already have been registered by an earlier delete attempt; adding
                // it twice would save it twice.
                if (!this.SpDatabase.Contains(this.tableWsWayGrp))
                {
                    this.SpDatabase.Add(this.tableWsWayGrp);
                }

                if (null != this.tableWsWayGrp)
                {

                    // The filter is the string from aps.aicm(34851) followed by the group id;
                    // every row that matches is removed.
                    rows = this.tableWsWayGrp.SelectDataRows(global::aps.aicm(34851) + this._row.GRP_ID.ToString());
                    for (int index = 0; index < rows.Length; index++)
                    {
                        // A row that does not convert to WsPathGrp_Row is skipped rather than
                        // removed.
                        rowWsPathGrp = rows[index].ToSpRow<NormeLin.Plm.WsPathGrp.WsPathGrp_Row>();

                        if (rowWsPathGrp != null)
                            this.tableWsWayGrp.Remove(rowWsPathGrp);
                    }
                }
            }

            if (tableGrpWsWay != null && !e.Cancel)
            {
                if (!this.SpDatabase.Contains(this.tableGrpWsWay))
                {
                    this.SpDatabase.Add(this.tableGrpWsWay);
                }

                // Same filter as for the WsPathGrp rows, applied to the Grp_Ws_Way table.
                rows = this.tableGrpWsWay.SelectDataRows(global::aps.aicm(34851) + this._row.GRP_ID.ToString());
                NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Row rowGrpWsRow;
                for (int index = 0; index < rows.Length; index++)
                {
                    rowGrpWsRow = rows[index].ToSpRow<NormeLin.Plm.Grp_Ws_Way.Grp_Ws_Way_Row>();

                    if (rowGrpWsRow != null)
                        this.tableGrpWsWay.Remove(rowGrpWsRow);
                }


            }

            // Prefix, tool and detail rows are deleted with the group so no child rows point at a
            // removed group.
            if (!e.Cancel)
            {
                // The group row is removed with Remove while the child tables are emptied with
                // Delete(false); all are saved together through SpDatabase.
                this.tableGrpPrefix.Delete(false);
                this.grpTable.Remove(this._row);
                this.tableGrpTool.Delete(false);
                this.tableGrpDet.Delete(false);
            }
            else
            {
                this.SpDatabase.dbcExecBeforeFirstTable.Clear();
            }

        }

        /// <summary>
        /// Removes the unsaved row so that the caller's shared table does not keep the abandoned
        /// new group.
        /// </summary>
        protected override void BeforeCancelNew()
        {
            // The base runs first; then the unsaved group row is removed from grpTable.
            base.BeforeCancelNew();
            if (this.grpTable != null)
            {
                if (this._row != null)
                {
                    this.grpTable.Remove(this._row);
                }
            }
        }

        /// <summary>
        /// Runs each time the form is shown: opens the first tab, gives every min and max measure
        /// box the current unit, and disables the detail grid while the record is locked for
        /// writing.
        /// </summary>
        protected override void FormVisible()
        {
            this.Form.tsGeneral.SelectedTabIndex = 0;
            this.Form.tbmMinWidth.SP_Unite = Param.Unite;
            this.Form.tbmMinWeight.SP_Unite = Param.Unite;
            this.Form.tbmMinLength.SP_Unite = Param.Unite;
            this.Form.tbmMinDiam.SP_Unite = Param.Unite;
            this.Form.tbmMaxWidth.SP_Unite = Param.Unite;
            this.Form.tbmMaxWeight.SP_Unite = Param.Unite;
            this.Form.tbmMaxLength.SP_Unite = Param.Unite;
            this.Form.tbmMaxDiam.SP_Unite = Param.Unite;
            this.Form.dgvGrpDet.Enabled = this.Verrou != Verrou.BloqueEnEcriture;
            this.Form.tbGrpNam.Focus();
        }

        /// <summary>
        /// The parameter table is unregistered so that later saves do not save it again; a newly
        /// created group now gets a lock key because its id exists.
        /// </summary>
        protected override void AfterSave()
        {
            // Unregisters the parameter table once it has been saved with the group.
            if (this._tableParam != null)
            {
                this.SpDatabase.Remove(this._tableParam);
            }
            if (this.bEnCreation)
            {
                this.LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(this._row.GRP_ID.ToString());
            }
        }

        /// <summary>
        /// Only a row that is stored and not deleted is returned to the caller. Each lock is
        /// released only if it was actually acquired.
        /// </summary>
        protected override void BeforeClose()
        {
            if (this._row != null)
            {
                if (this._row.State != DataRowState.Added)
                {
                    if (this._row.State != DataRowState.Detached)
                    {
                        // Returns the group's id and name to the caller through Retour.
                        this.Retour = new ElnoRa.Data.FormRetour(this._row.GRP_ID.ToString(), this._row.GRP_NAM.ToString());
                    }
                }
            }
            // Each lock object is released and set to null only when its flag shows it was
            // granted.
            if (this.lockRequete != null)
            {
                if (lockRequeteIsAcquired)
                {
                    this.lockRequete.Delete();
                    this.lockRequete = null;
                }
            }
            if (this.lockRequeteWsPathGrp != null)
            {
                if (lockWsPathGrpIsAcquired)
                {
                    this.lockRequeteWsPathGrp.Delete();
                    this.lockRequeteWsPathGrp = null;
                }
            }
            if (this.lockRequeteGrpTool != null)
            {
                if (lockGrpToolIsAcquired)
                {
                    this.lockRequeteGrpTool.Delete();
                    this.lockRequeteGrpTool = null;
                }
            }

            // Cleared so a later delete loads the routing rows again instead of reusing this
            // table.
            tableWsWayGrp = null;

            if (this.grpTable != null)
            {
                // Detaches the insert handler from grpTable, which may be the caller's table and
                // outlive this form.
                this.grpTable.OnAfterInsertRowInDatabase -= new NormeLin.AfterInsertRowInDatabase(GrpTableFEC_OnAfterInsertRowInDatabase);
            }

            // The base close runs after the locks are released.
            base.BeforeClose();
        }

        /// <summary>
        /// Attaches all the form handlers; every one attached here is detached by a matching line
        /// in UnhandleEvents.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnAdd.Click += new EventHandler(btnAdd_Click);
            this.Form.btnAddAll.Click += new EventHandler(btnAddAll_Click);
            this.Form.btnRemove.Click += new EventHandler(btnRemove_Click);
            this.Form.dgvGrpDet.KeyDown += new KeyEventHandler(dgvGrpDet_KeyDown);

            //Handler pour les outillages
            this.Form.listViewUsinage.ItemDrag += new ItemDragEventHandler(_listViewUsinage_ItemDrag);
            this.Form.listViewObligatoire.ItemDrag += new ItemDragEventHandler(_listViewObligatoire_ItemDrag);
            this.Form.listViewInterdit.ItemDrag += new ItemDragEventHandler(_listViewInterdit_ItemDrag);
            this.Form.listViewUsinage.DragOver += new DragEventHandler(_listViewUsinage_DragOver);
            this.Form.listViewObligatoire.DragOver += new DragEventHandler(_listViewObligatoire_DragOver);
            this.Form.listViewInterdit.DragOver += new DragEventHandler(_listViewInterdit_DragOver);

            this.Form.listViewUsinage.DragDrop += new DragEventHandler(_listViewUsinage_DragDrop);
            this.Form.listViewObligatoire.DragDrop += new DragEventHandler(_listViewObligatoire_DragDrop);
            this.Form.listViewInterdit.DragDrop += new DragEventHandler(_listViewInterdit_DragDrop);

            this.Form.listViewUsinage.KeyDown += new KeyEventHandler(_listViewUsinage_KeyDown);
            this.Form.listViewObligatoire.KeyDown += new KeyEventHandler(_listViewObligatoire_KeyDown);
            this.Form.listViewInterdit.KeyDown += new KeyEventHandler(_listViewInterdit_KeyDown);

            this.Form.btnObligatoireSet.Click += new EventHandler(btnObligatoireSet_Click);
            this.Form.btnObligatoireRemove.Click += new EventHandler(btnObligatoireRemove_Click);

            this.Form.btnInterditSet.Click += new EventHandler(btnInterditSet_Click);
            this.Form.btnInterditRemove.Click += new EventHandler(btnInterditRemove_Click);

            this.Form.tsGeneral.KeyDown += new KeyEventHandler(tsGeneral_KeyDown);
            this.Form.ecCle0.Enter += new EventHandler(ecCle0_Enter);
            this.Form.ecCle1.Enter += new EventHandler(ecCle1_Enter);

            this.Form.dgvPrefix.ClickBtnNew += new BtnNewClickEventHandler(dgvPrefix_ClickBtnNew);

            this.Form.dgvPrefix.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(dgvPrefix_EndRowsRemoved);
            this.Form.tsGeneral.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(tsGeneral_SelectedTabChanged);
        }

        /// <summary>
        /// Detaches exactly the handlers HandleEvents attached, after the base ones.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnAdd.Click -= new EventHandler(btnAdd_Click);
            this.Form.btnAddAll.Click -= new EventHandler(btnAddAll_Click);
            this.Form.btnRemove.Click -= new EventHandler(btnRemove_Click);
            this.Form.dgvGrpDet.KeyDown -= new KeyEventHandler(dgvGrpDet_KeyDown);

            //Handler pour les outillages
            this.Form.listViewUsinage.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this._listViewUsinage_ItemDrag);
            this.Form.listViewObligatoire.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this._listViewObligatoire_ItemDrag);
            this.Form.listViewInterdit.ItemDrag -= new System.Windows.Forms.ItemDragEventHandler(this._listViewInterdit_ItemDrag);
            this.Form.listViewUsinage.DragOver -= new System.Windows.Forms.DragEventHandler(this._listViewUsinage_DragOver);
            this.Form.listViewObligatoire.DragOver -= new System.Windows.Forms.DragEventHandler(this._listViewObligatoire_DragOver);
            this.Form.listViewInterdit.DragOver -= new System.Windows.Forms.DragEventHandler(this._listViewInterdit_DragOver);

            this.Form.listViewUsinage.DragDrop -= new System.Windows.Forms.DragEventHandler(this._listViewUsinage_DragDrop);
            this.Form.listViewObligatoire.DragDrop -= new System.Windows.Forms.DragEventHandler(this._listViewObligatoire_DragDrop);
            this.Form.listViewInterdit.DragDrop -= new System.Windows.Forms.DragEventHandler(this._listViewInterdit_DragDrop);

            this.Form.listViewUsinage.KeyDown -= new System.Windows.Forms.KeyEventHandler(this._listViewUsinage_KeyDown);
            this.Form.listViewObligatoire.KeyDown -= new System.Windows.Forms.KeyEventHandler(this._listViewObligatoire_KeyDown);
            this.Form.listViewInterdit.KeyDown -= new System.Windows.Forms.KeyEventHandler(this._listViewInterdit_KeyDown);

            this.Form.btnObligatoireSet.Click -= new EventHandler(btnObligatoireSet_Click);
            this.Form.btnObligatoireRemove.Click -= new EventHandler(btnObligatoireRemove_Click);

            this.Form.btnInterditSet.Click -= new EventHandler(btnInterditSet_Click);
            this.Form.btnInterditRemove.Click -= new EventHandler(btnInterditRemove_Click);

            this.Form.tsGeneral.KeyDown -= new KeyEventHandler(tsGeneral_KeyDown);
            this.Form.ecCle0.Enter -= new EventHandler(ecCle0_Enter);
            this.Form.ecCle1.Enter -= new EventHandler(ecCle1_Enter);
            this.Form.dgvPrefix.ClickBtnNew -= new BtnNewClickEventHandler(dgvPrefix_ClickBtnNew);
            this.Form.dgvPrefix.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvPrefix_EndRowsRemoved);

            this.Form.tsGeneral.SelectedTabChanged -= new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(tsGeneral_SelectedTabChanged);
        }

        /// <summary>
        /// Switches the prefix grid out of edit mode once rows have been removed.
        /// </summary>
        void dgvPrefix_EndRowsRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            if (Form.dgvPrefix.EditGrid == true)
            {
                Form.dgvPrefix.EditGrid = false;
            }
        }

        /// <summary>
        /// Prefix rows added through the binding get the current group's id, which for a new group
        /// is replaced by the real id after insert.
        /// </summary>
        void Plm_GrpPrefix__AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            ((NormeLin.Plm.GrpFabPrefix.GrpFabPrefix_Row)e.NewObject).GRP_ID = this._row.GRP_ID;
        }

        /// <summary>
        /// Switches the grid to edit mode and then moves to the last visible row, which is the
        /// newly added one.
        /// </summary>
        void dgvPrefix_ClickBtnNew(object sender, EventArgs e)
        {
            // Edit mode is turned on before the current cell moves, so the new row can be typed
            // into at once.
            if (Form.dgvPrefix.EditGrid == false)
            {
                Form.dgvPrefix.EditGrid = true;

            }

            Form.dgvPrefix.CurrentCell = Form.dgvPrefix.Rows[Form.dgvPrefix.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[0];
        }
    }
}
