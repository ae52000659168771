/*
 * Shows bound data as a tree whose columns are set up from a list of DisplayMembersEx entries.
 * Each change to that list rebuilds the base DisplayMembers string from the entries' column names.
 * As the base control creates each data column, the matching entry sets its header text, editor
 * type, visibility and editability. Rows can be given a set height through an image placed in each
 * cell, and DateTime columns get a date edit control. Pressing Delete removes the current item
 * from a BindingSource, or the selected row from a NormeLin.SOLVEVAN_Table.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

namespace ElnoRa.Data
{
    public class DataTreeList : SpTreeView
    {
        /// <summary>
        /// Holds the column settings; the constructor subscribes to its ListChanged, so adding,
        /// removing or replacing entries keeps base.DisplayMembers in step.
        /// </summary>
        private BindingList<DisplayMembersEx> displayMembersExList = new BindingList<DisplayMembersEx>();

        /// <summary>
        /// Used only when above zero, in OnDataNodeCreated; zero or a negative value leaves rows
        /// untouched.
        /// </summary>
        private int rowHeight;

        internal ElementStyle elementStyle;


        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BindingList<DisplayMembersEx> DisplayMembersExList
        {
            get { return displayMembersExList; }
            set
            {
                // The new list replaces the current one and the ListChanged handler moves with it,
                // so later edits to the replacement rebuild DisplayMembers.
                if (value != displayMembersExList)
                {
                    displayMembersExList.ListChanged -= DisplayMembersExList_ListChanged;
                    displayMembersExList = value;
                    displayMembersExList.ListChanged += DisplayMembersExList_ListChanged;
                    displayMembersExList_ListChanged();
                }
            }
        }

        /// <summary>
        /// The setter ignores every assignment, so the displayed columns can only change through
        /// DisplayMembersExList; the property is hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public new string DisplayMembers
        {
            get { return base.DisplayMembers; }
            set { /* Do nothing... */ }
        }

        public DataTreeList()
        {
            displayMembersExList.ListChanged += DisplayMembersExList_ListChanged;

            elementStyle = new ElementStyle();

            elementStyle.Class = "";

            elementStyle.CornerType = eCornerType.Square;

            elementStyle.Name = global::ai.cfe(5061);

            elementStyle.TextColor = System.Drawing.SystemColors.ControlText;

            this.NodeStyle = elementStyle;

            base.GroupNodeStyle = ValvoNia.UI.Variables.CategoryElementStyle.Copy();

            this.ExpandButtonType = eExpandButtonType.Triangle;

            base.NodesConnector = null;
        }

        protected override void OnDataColumnCreated(DataColumnEventArgs args)
        {
            // With no entries, columns keep the base handling; once any entry exists, a column
            // without a matching entry is hidden, and base.OnDataColumnCreated is skipped for
            // every column.
            if (this.displayMembersExList.Count > 0)
            {
                // Matches on the column's DataFieldName; when several entries share a name, only
                // the first is used.
                var list = this.displayMembersExList.Where(line => line.DataColumnName == args.ColumnHeader.DataFieldName);

                if(list.Count() > 0)
                {
                    // An empty caption keeps the header's existing text; a non-empty one is
                    // translated through TradWord.
                    if(list.First().HeaderCaption.Length > 0)
                    args.ColumnHeader.Text = list.First().HeaderCaption.TradWord();

                    switch(list.First().Editor)
                    {
                        case DataTreeListEditorType.Default:
                            args.ColumnHeader.EditorType = eCellEditorType.Default;

                            break;
                        case DataTreeListEditorType.NumericCurrency:
                            args.ColumnHeader.EditorType = eCellEditorType.NumericCurrency;

                            break;
                        case DataTreeListEditorType.NumericDouble:
                            args.ColumnHeader.EditorType = eCellEditorType.NumericDouble;

                            break;
                        case DataTreeListEditorType.NumericInteger:
                            args.ColumnHeader.EditorType = eCellEditorType.NumericInteger;

                            break;
                        case DataTreeListEditorType.Hide:
                            args.ColumnHeader.Visible = false;

                            break;
                        // Any other editor value, DateTime included, becomes Custom, which is the
                        // case OnProvideCustomCellEditor below supplies an edit control for.
                        default:
                            args.ColumnHeader.EditorType = eCellEditorType.Custom;

                            break;
                    }

                    // Editability is set for hidden columns as well as visible ones.
                    args.ColumnHeader.Editable = !list.First().ReadOnly;

                    return;
                }
                else
                {
                    args.ColumnHeader.Visible = false;

                    return;
                }
            }

            base.OnDataColumnCreated(args);
        }

        protected override void OnDataNodeCreated(DataNodeEventArgs dataNodeEventArgs)
        {
            // One blank bitmap, one pixel wide and rowHeight tall, is shared by all cells of the
            // node; for example, RowHeight 24 gives every cell a 1×24 image. A new bitmap is made
            // for each node.
            if (rowHeight > 0)
            {
                Bitmap separatorRowImage = new Bitmap(1, rowHeight);

                for (int columnIndex = 0; columnIndex < dataNodeEventArgs.Node.Cells.Count; columnIndex++)
                {
                    dataNodeEventArgs.Node.Cells[columnIndex].Images.Image = separatorRowImage;
                }
            }

            base.OnDataNodeCreated(dataNodeEventArgs);
        }

        protected override void OnProvideCustomCellEditor(CustomCellEditorEventArgs e)
        {
            // The column is found by the cell's position in its node's Cells, then looked up in
            // the tree's Columns, so cell order must follow column order.
            var hostNode = e.Cell.Parent;

            var index = hostNode.Cells.IndexOf(e.Cell);

            var dataField = hostNode.TreeControl.Columns[index].DataFieldName;

            var list = this.displayMembersExList.Where(line => line.DataColumnName == dataField);

            if(list.Count() > 0)
            {
                DataTreeListEditorType modele = list.First().Editor;

                // Default and numeric editors raise an exception on this path; only DateTime gets
                // an edit control, and Hide or any unlisted value reaches the base with no control
                // set.
                switch (modele)
                {
                    case DataTreeListEditorType.Default:
                    case DataTreeListEditorType.NumericCurrency:
                    case DataTreeListEditorType.NumericDouble:
                    case DataTreeListEditorType.NumericInteger:
                        throw new Exception(global::ai.cfe(5113));
                    case DataTreeListEditorType.DateTime:
                        e.EditControl = new DateTimeEditControl();

                        break;
                }
            }

            base.OnProvideCustomCellEditor(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a plain Delete matches; base.OnKeyDown runs in
            // every case.
            if (e.KeyData == Keys.Delete)
            {
                if (this.DataSource is BindingSource)
                {
                    ((System.Windows.Forms.BindingSource)this.DataSource).RemoveCurrent();
                }
                else if (this.DataSource is NormeLin.SOLVEVAN_Table)
                {
                    if(this.SelectedNode != null)
                    {
                        NormeLin.Row row = this.SelectedNode.DataKey as NormeLin.Row;

                        ((NormeLin.SOLVEVAN_Table)this.DataSource).Remove(row);
                    }
                }
            }

            base.OnKeyDown(e);
        }

        // Private functions

        private void displayMembersExList_ListChanged()
        {
            // For entries A, B and C the result is A, separator, B, separator, C, since the
            // separator is added before every name but the first; an empty list gives an empty
            // string.
            System.Text.StringBuilder displayMembers = new System.Text.StringBuilder();

            foreach (DisplayMembersEx element in displayMembersExList)
            {
                displayMembers.Append(displayMembers.Length > 0 ? global::ai.cfe(4978) : "");

                displayMembers.Append(element.DataColumnName);
            }

            base.DisplayMembers = displayMembers.ToString();
        }

        /// <summary>
        /// Every ListChanged kind, resets included, leads to a full rebuild.
        /// </summary>
        private void DisplayMembersExList_ListChanged(object sender, ListChangedEventArgs e)
        {
            displayMembersExList_ListChanged();
        }


    }
}
