/*
 * Shows the added and modified rows of a DataTable side by side, with original values in the left
 * tree and current values in the right tree, and lets the user accept them one node at a time or
 * in bulk. AfterOpenAndNew builds the column headers and then calls Fill. Fill makes one right
 * node per row and pairs it through NodeAttached with a left node that holds the original values,
 * or empty cells for an added row. CopyNode copies a right node's cells onto its left partner,
 * marks both as handled and enables Save and Cancel. Cancel rejects every change in the table,
 * while AfterSave rejects only the rows whose nodes were never copied.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using ElnoRa;
using ElnoRa.Data;

using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Table, TableName, PropertySort, PropertyId and AffColumn must all be set before the form
    /// opens, because AfterOpenAndNew and Fill read them without checking for null.
    /// </summary>
    public class FormCompareImportManager : FormCompareGraphicsManager<FormCompareImport>
    {
        #region Fields

        /// <summary>
        /// Source of the compared rows; only rows in the Added or Modified state are shown.
        /// </summary>
        private System.Data.DataTable Tb_Item = null;
        /// <summary>
        /// Passed to the column description lookup and to the header event, so it must be the table
        /// name that the lookup knows.
        /// </summary>
        private string _compareTablename;
        /// <summary>
        /// Names the column used both as the sort key in Fill and as the text of each node's first
        /// cell.
        /// </summary>
        private string _propertySort;
        /// <summary>
        /// Names the column whose value is converted to an int and given to each node as its
        /// identifier.
        /// </summary>
        private string _propertyId;
        /// <summary>
        /// Names and orders the columns shown after the first cell; every name must exist in the
        /// table.
        /// </summary>
        private string[] _affColumn;



        #region Colonne TypeProfile
        /// <summary>
        /// Names the column holding a character profile category; an empty string turns node icons
        /// off.
        /// </summary>
        private string _categoryProfile = string.Empty;
        /// <summary>
        /// Filled lazily on the first call to LoadImageForType and then reused.
        /// </summary>
        private ValvoNia.Base.TradCombos.ProfileTypeCollection _profileTypes;
        #endregion

        /// <summary>
        /// Stays Cancel unless AfterSave runs, so closing or cancelling reports Cancel.
        /// </summary>
        DialogResult _result = DialogResult.Cancel;

        #endregion

        #region Properties

        public System.Data.DataTable Table
        {
            get { return Tb_Item; }
            set { Tb_Item = value; }
        }

        public string TableName
        {
            get { return _compareTablename; }
            set { _compareTablename = value; }
        }

        public string PropertySort
        {
            get { return _propertySort; }
            set { _propertySort = value; }
        }

        public string PropertyId
        {
            get { return _propertyId; }
            set { _propertyId = value; }
        }

        public string[] AffColumn
        {
            get { return _affColumn; }
            set { _affColumn = value; }
        }

        public DialogResult DialogResult
        {
            get { return _result; }
        }


        public string CategoryProfile
        {
            get { return _categoryProfile; }
            set { _categoryProfile = value; }
        }

        #endregion

        #region Events

        public event TreeViewCompareCellFormattingEventHandler CellFormatting;

        public event TreeViewCompareColumnHeaderEventHandler ColumnHeaderRequired;



        #endregion

        #region Constructor

        /// <summary>
        /// Both trees get a white node style, and CopyNode later reapplies these styles to clear
        /// the orange highlight on changed cells.
        /// </summary>
        public FormCompareImportManager()
        {
            this.form.compareControl1.AdvTreeLeft.NodeStyle = NodeElementStyle.ElementStyleBackColorWhite;
            this.form.compareControl1.AdvTreeRight.NodeStyle = NodeElementStyle.ElementStyleBackColorWhite;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Handlers may replace HeaderText on the args; AfterOpenAndNew reads it back after the
        /// call.
        /// </summary>
        protected virtual void OnColumnHeaderRequired(TreeViewCompareColumnHeaderEventArgs args)
        {
            if (ColumnHeaderRequired != null)
            {
                ColumnHeaderRequired(this, args);
            }
        }

        /// <summary>
        /// Operation apres le Action_OpenRow et Action_NewItem
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            //Create columns
            this.form.compareControl1.AdvTreeLeft.Columns.Add(new ColumnHeader());
            // The first column, left without text, holds each node's own text cell, so column i +
            // 1 matches the value of _affColumn[i].
            this.form.compareControl1.AdvTreeRight.Columns.Add(new ColumnHeader());

            // A null AffColumn throws here on Length, so it has to be assigned before opening.
            string[] columns = _affColumn;

            string columnName = null;
            string header = null;

            for (int i = 0; i < columns.Length; i++)
            {
                columnName = columns[i];
                // Header text comes from the translated column description and falls back to the
                // raw column name when that comes back empty.
                header = ValvoNia.Base.Traduction.TradWord(ElnoRa.SP_Traduction.GetDescriptionForTableColonne(_compareTablename, columnName, 0));

                if (string.IsNullOrEmpty(header))
                    header = columnName;

                TreeViewCompareColumnHeaderEventArgs headerArgs = new TreeViewCompareColumnHeaderEventArgs(_compareTablename, columnName, header);

                OnColumnHeaderRequired(headerArgs);

                // The header event is raised even without a handler, and then the value computed
                // above is kept unchanged.
                header = headerArgs.HeaderText;

                //Left
                ColumnHeader hLeft = new ColumnHeader();
                hLeft.Text = header;
                // The same header and width go to both trees so the two sides line up column by
                // column.
                hLeft.Width.Absolute = 75;

                this.form.compareControl1.AdvTreeLeft.Columns.Add(hLeft);

                //Right
                ColumnHeader hRight = new ColumnHeader();
                hRight.Text = header;
                hRight.Width.Absolute = 75;

                this.form.compareControl1.AdvTreeRight.Columns.Add(hRight);
            }

            // Index 0 is the untitled column added first, and it is made wider because it shows
            // the sort text.
            this.form.compareControl1.AdvTreeLeft.Columns[0].Width.Absolute = 150;
            this.form.compareControl1.AdvTreeRight.Columns[0].Width.Absolute = 150;

            // The left title is set as is, while the right title goes through translation.
            this.form.compareControl1.HeaderTextLeft = "ORIGINE";

            // Drawing of the right tree is suspended while Fill adds nodes, and both trees receive
            // nodes there.
            this.form.compareControl1.AdvTreeRight.BeginUpdate();

            Fill();

            //Restart refresh
            this.form.compareControl1.AdvTreeRight.EndUpdate();

            this.form.compareControl1.HeaderTextRight = ValvoNia.Base.Traduction.TradWord("MODIFICATION");
        }

        /// <summary>
        /// Handling Events
        /// </summary>
        protected override void HandleEvents()
        {
            // Each handler attached here is detached in UnhandleEvents, which keeps clicks from
            // running twice if the events are hooked again.
            base.HandleEvents();

            this.form.btnBarAdd.Click += this.btnBarAdd_Click;

            this.form.btnBarUpdate.Click += this.btnBarUpdate_Click;
        }

        /// <summary>
        /// Unhandling Events
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.form.btnBarAdd.Click -= this.btnBarAdd_Click;

            this.form.btnBarUpdate.Click -= this.btnBarUpdate_Click;
        }

        /// <summary>
        /// Evenement du BtnCancel
        /// </summary>
        protected override void Cancel()
        {
            // RejectChanges on the whole table undoes every added or modified row, whether or not
            // the user copied it on screen.
            this.Enable_BtnSave(false);

            this.Tb_Item.RejectChanges();

            this.Action_Quit();

            this.Enable_BtnCancel(false);
        }

        /// <summary>
        /// Operation après le Save
        /// </summary>
        protected override void AfterSave()
        {
            // Only nodes still not copied are rolled back, so a row that appears without being
            // copied loses its changes here.
            foreach (SpCompareNode node in this.form.compareControl1.AdvTreeRight.Nodes)
            {
                if (node.StateNode != StateNode.StateNothing)
                {
                    (node.Tag as DataRow).RejectChanges();
                }
            }

            this.Enable_BtnSave(false);

            this.Enable_BtnCancel(false);

            this.Action_Quit();

            // Set last, so DialogResult reports OK only after the whole post-save step has
            // finished.
            _result = DialogResult.OK;
        }


        private void btnBarAdd_Click(object sender, EventArgs e)
        {
            SpCompareNode spCompare = null;

            // The try/finally ensures both trees resume drawing even if a copy throws.
            try
            {
                //Freeze
                this.form.compareControl1.AdvTreeLeft.BeginUpdate();
                this.form.compareControl1.AdvTreeRight.BeginUpdate();

                for (int i = 0; i < this.form.compareControl1.AdvTreeRight.Nodes.Count; i++)
                {
                    spCompare = this.form.compareControl1.AdvTreeRight.Nodes[i] as SpCompareNode;

                    // Only added rows are copied; CopyNode sets them to StateNothing, so a second
                    // click skips them.
                    if (spCompare == null || spCompare.StateNode != StateNode.StateAdd)
                        continue;


                    this.CopyNode(spCompare);
                }
            }

            finally
            {
                //Restart refresh
                this.form.compareControl1.AdvTreeLeft.EndUpdate();
                this.form.compareControl1.AdvTreeRight.EndUpdate();
            }
        }

        private void btnBarUpdate_Click(object sender, EventArgs e)
        {
            SpCompareNode spCompare = null;

            try
            {
                //Freeze
                this.form.compareControl1.AdvTreeLeft.BeginUpdate();
                this.form.compareControl1.AdvTreeRight.BeginUpdate();

                for (int i = 0; i < this.form.compareControl1.AdvTreeRight.Nodes.Count; i++)
                {
                    spCompare = this.form.compareControl1.AdvTreeRight.Nodes[i] as SpCompareNode;


                    // Mirrors btnBarAdd_Click but copies only modified rows.
                    if (spCompare == null || spCompare.StateNode != StateNode.StateUpdateModif)
                        continue;

                    this.CopyNode(spCompare);
                }
            }

            finally
            {
                //Restart refresh
                this.form.compareControl1.AdvTreeLeft.EndUpdate();
                this.form.compareControl1.AdvTreeRight.EndUpdate();
            }
        }

        private void Fill()
        {
            SpCompareNode node = null;
            SpCompareNode nodeOrigin = null;

            // An empty filter with the state flags Added and ModifiedCurrent selects new rows and
            // the current version of changed rows, sorted by _propertySort; deleted and unchanged
            // rows are left out.
            DataRow[] rows = Tb_Item.Select(string.Empty, _propertySort, System.Data.DataViewRowState.Added | System.Data.DataViewRowState.ModifiedCurrent);

            for (int i = 0; i < rows.Length; i++)
            {
                System.Data.DataRow row = rows[i];

                // The last argument is true when the sort text is empty.
                node = new SpCompareNode(row[this._propertySort].ToString(), row[_propertyId].ToInt32(), Level.Niveau0, row[_propertySort].ToString() == string.Empty);
                node.Tag = row;


                // The icon is loaded only when a profile column is set and this row has a value in
                // it.
                if (_categoryProfile != string.Empty && row[_categoryProfile] != DBNull.Value)
                {
                    var bitmap = this.LoadImageForType((Profile_Category)Convert.ToChar(row[_categoryProfile]));

                    if (bitmap != null)
                        node.Image = bitmap;
                }

                //Maj des affichages
                foreach (string column in _affColumn)
                {
                    // The current value is made into a string before the formatting event, so
                    // handlers get a string on the right side.
                    node.CreateStringCell(column, this.OnTreeViewCompareCellFormatting(column, row[column].ToString()).ToString(), null);

                    // IsFieldUpdate marks just the changed columns, and the cell just added is the
                    // last one, so it gets the orange style.
                    if (row.RowState == DataRowState.Modified && row.ToSpRow().IsFieldUpdate(column))
                        node.Cells[node.Cells.Count - 1].StyleNormal = NodeElementStyle.ElementStyleBackColorOrange;
                }


                //Update
                if (row.RowState == DataRowState.Modified)
                {
                    node.StateNode = StateNode.StateUpdateModif;

                    //Mise a jour du node gauche
                    nodeOrigin = new SpCompareNode(row[this._propertySort, DataRowVersion.Original].ToString(), row[_propertyId].ToInt32(), Level.Niveau0, row[_propertySort, DataRowVersion.Original].ToString() == string.Empty);
                    // The left node is built from the Original row version, so it shows the values
                    // before the change.
                    nodeOrigin.StateNode = StateNode.StateUpdateModif;

                    if (_categoryProfile != string.Empty && row[_categoryProfile, DataRowVersion.Original] != DBNull.Value)
                    {
                        var bitmap = this.LoadImageForType((Profile_Category)Convert.ToChar(row[_categoryProfile, DataRowVersion.Original]));

                        if (bitmap != null)
                            nodeOrigin.Image = bitmap;
                    }

                    foreach (string column in _affColumn)
                    {
                        // Here the raw Original object goes to the formatting handler, unlike the
                        // string passed for the right side.
                        nodeOrigin.CreateStringCell(column, this.OnTreeViewCompareCellFormatting(column, row[column, DataRowVersion.Original]).ToString(), null);
                    }

                    this.form.compareControl1.AdvTreeLeft.Nodes.Add(nodeOrigin);
                    nodeOrigin.ExpandVisibility = eNodeExpandVisibility.Visible;

                    // NodeAttached is the link that CopyNode follows to write into the left tree.
                    node.NodeAttached = nodeOrigin;
                }
                else
                {
                    // Any row that is not Modified is Added here, because the Select above returns
                    // only those two states.
                    node.StateNode = StateNode.StateAdd;

                    //Mise a jour du node gauche
                    nodeOrigin = new SpCompareNode();

                    // A blank 16x16 image takes the icon's place so that the empty left node lines
                    // up with its right partner.
                    if (_categoryProfile != string.Empty)
                        nodeOrigin.Image = new Bitmap(16, 16);

                    foreach (string column in _affColumn)
                    {
                        // One empty cell per column keeps the cell counts of both nodes equal,
                        // which CopyNode needs when it indexes them.
                        nodeOrigin.CreateStringCell(column, string.Empty, null);
                    }

                    this.form.compareControl1.AdvTreeLeft.Nodes.Add(nodeOrigin);
                    nodeOrigin.ExpandVisibility = eNodeExpandVisibility.Visible;

                    node.NodeAttached = nodeOrigin;
                }

                // Adds the copy button as the last cell, after all value cells.
                CreateAndAddCell(node);
                node.ExpandVisibility = eNodeExpandVisibility.Visible;
                this.form.compareControl1.AdvTreeRight.Nodes.Add(node);
            }
        }

        private ButtonItem CreateCellCopyBtn(SpCompareNode node)
        {
            ButtonItem btnCopy = new ButtonItem();
            btnCopy.FixedSize = new Size(26, 11);
            // The button keeps its node in Tag so btnCopy_Click can find the node to copy.
            btnCopy.Tag = node;

            btnCopy.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            btnCopy.Style = eDotNetBarStyle.Office2010;

            Cell bntCellCopy = new Cell();
            bntCellCopy.HostedItem = btnCopy;
            // The name "copy" lets CopyNode find this cell and remove its button.
            bntCellCopy.Name = "copy";
            node.Cells.Add(bntCellCopy);

            return btnCopy;
        }

        private void CreateAndAddCell(SpCompareNode node)
        {
            StateNode state = node.StateNode;

            // Only the two states set by Fill get a button; any other state adds no cell.
            switch (state)
            {
                case StateNode.StateUpdateModif:

                    var btnCopy = CreateCellCopyBtn(node);

                    btnCopy.Text = global::Jalvavel.Forms.Base.Properties.Resources.FormCompareImport_CopyCellMidle;
                    btnCopy.Tooltip = ValvoNia.Base.Traduction.TradWord(global::Jalvavel.Forms.Base.Properties.Resources.FormCompareImport_CopyMidleTooltip);
                    btnCopy.Click += this.btnCopy_Click;

                    break;

                case StateNode.StateAdd:

                    var btnAddCopy = CreateCellCopyBtn(node);

                    btnAddCopy.Text = global::Jalvavel.Forms.Base.Properties.Resources.FormCompareImport_CopyCellCopy;
                    btnAddCopy.Tooltip = Traduction.TradWord(global::Jalvavel.Forms.Base.Properties.Resources.FormCompareImport_CopyRightTooltip);
                    btnAddCopy.Click += this.btnCopy_Click;

                    break;
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // The click is applied to the node whose button was clicked.
            this.CopyNode(((ButtonItem)sender).Tag as SpCompareNode);
        }

        private void CopyNode(SpCompareNode node)
        {
            // The loop stops before the last cell, which is the copy button cell; the left node
            // has exactly that many cells because Fill gives it one per column.
            for (int i = 0; i < node.Cells.Count - 1; i++)
            {
                node.NodeAttached.Cells[i].Text = node.Cells[i].Text;

                // Resetting both sides to the tree styles clears the orange highlight of changed
                // cells.
                node.NodeAttached.Cells[i].StyleNormal = this.form.compareControl1.AdvTreeLeft.NodeStyle;
                node.Cells[i].StyleNormal = this.form.compareControl1.AdvTreeRight.NodeStyle;
            }

            node.NodeAttached.Image = node.Image;

            // StateNothing takes the node out of the bulk copy loops and keeps AfterSave from
            // rejecting its row.
            node.StateNode = StateNode.StateNothing;
            node.NodeAttached.StateNode = StateNode.StateNothing;

            // The cell remains but loses its button, so the last cell still holds no value on
            // later copies.
            if (node.Cells["copy"] != null)
                node.Cells["copy"].HostedItem = null;

            this.form.compareControl1.AdvTreeLeft.Refresh();
            this.form.compareControl1.AdvTreeRight.Refresh();

            // Once something is copied, Quit is disabled and the user has to save or cancel.
            this.Enable_BtnSave(true);
            this.form.tsBtnQuit.Enabled = false;
            this.Enable_BtnCancel(true);
        }

        /// <summary>
        /// Chargement du bitmap
        /// </summary>
        /// <param name="actorType"></param>
        /// <returns></returns>
        private Image LoadImageForType(Profile_Category actorType)
        {
            try
            {
                // The collection is fetched once and kept in _profileTypes for all later rows.
                if (_profileTypes == null)
                    _profileTypes = ValvoNia.Base.TradCombos.ProfileTypeCollection.GetAll();

                // The 24x20 icon is converted to a bitmap, then resized to 16x16, and the
                // intermediate bitmap is disposed by the using block.
                using (Bitmap source = _profileTypes[actorType].Icon24x20.ToBitmap())
                    return new Bitmap(source, new Size(16, 16));

            }
            catch (Exception ex)
            {
                // Any failure, including a category missing from the collection, is rethrown
                // wrapped with this message.
                throw new Exception("Error to load bitmapIcon", ex);
            }
        }

        private object OnTreeViewCompareCellFormatting(string field, object value)
        {

            // A handler can replace Value on the args, and the new value is what becomes the cell
            // text.
            if (CellFormatting != null)
            {
                TreeViewCompareCellFormattingEventArgs formatArgs = new TreeViewCompareCellFormattingEventArgs(field, value);
                CellFormatting(this, formatArgs);
                return formatArgs.Value;
            }

            // With no subscriber the value comes back unchanged, so Fill shows the raw column
            // text.
            return value;

        }
        #endregion
    }
}
