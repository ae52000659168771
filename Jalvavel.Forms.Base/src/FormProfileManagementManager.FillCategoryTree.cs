/*
 * Builds and maintains the profile editor's tree view from the profile table, in one of two
 * layouts. In category mode FillCategoryTree makes one root node per profile type and fills it
 * with that category's rows. In flat mode FillProfileList puts every row at the root. AddColumns
 * supplies the column headers for either layout, and UpdateCategoryNodeText keeps each category
 * label's count current. ProfileTable_ListChanged applies later row additions, deletions and edits
 * to whichever layout allowRefresh selects, relying on the tree's current selection and on
 * category nodes carrying their Profile_Category in Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    public partial class FormProfileManagementManager : FormStandardManager<FormProfileManagement>
    {
        #region Private methods
        private void FillCategoryTree()
        {
            // The image list is assigned before any node is created, so every node added below can
            // show its image.
            Form.tvEditProfile.ImageList = Form.imageListProfiles;
            foreach (ProfileType profileType in profileTypes)
            {
                // Tag holds the category value, which AddColumns casts back to Profile_Category
                // and ProfileTable_ListChanged compares against a new row's category.
                var node = new Node
                {
                    Text = profileType.Text,
                    Image = profileType.Image24x20,
                    Tag = profileType.ProfileCategory,
                    ContextMenu = Form.cmCreateProfileListCategoryNode
                };
                Form.tvEditProfile.Nodes.Add(node);
                // This runs after Text is set, because FillCategoryNode filters rows by the node's
                // plain text before it appends the count.
                FillCategoryNode(node);
            }
        }

        private void FillCategoryNode(Node categoryNode)
        {
            // The filter matches rows whose PRF_CAT equals the node's text exactly, so the text
            // must still be the bare category label at this point.
            var tag = Profile_Table.PRF_CAT + " = '" + categoryNode.Text + "'";
            // Matching rows come back ordered by PRF_ID, which fixes the order of the child nodes
            // added below.
            var profile_RowArray = profileTable.Select(tag, "PRF_ID");
            // Empty categories get neither a count suffix nor column headers. The ItemAdded
            // handler adds headers later when the first profile arrives.
            if (profile_RowArray.Length != 0)
            {
                categoryNode.Text = categoryNode.Text + " (" + profile_RowArray.Length.ToString() + ")";
                AddColumns(categoryNode);
            }

            for (var index = 0; index < profile_RowArray.Length; ++index)
            {
                // Children are built without dimension descriptions or a tree, because the
                // category node's own NodesColumns define their columns.
                var node = new ProfileTreeView(profile_RowArray[index], null, null) { ContextMenu = Form.cmEditProfileListProfileNode };
                categoryNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// With a category node, the headers go on that node and use the category's dimension list.
        /// Without one, they go on the tree itself and use dimDescriptions, for the flat list.
        /// </summary>
        private void AddColumns(Node categoryNode = null)
        {
            // The column layout is the path column, one column per dimension except the two
            // angles, then material, quota, column7, weight and section.
            ProfileDimDescriptionList dimList = null;
            if (categoryNode != null)
            {
                dimList = ProfileHelper.GetDimList((Profile_Category)categoryNode.Tag);
            }
            else
            {
                dimList = dimDescriptions;
            }
            var columnHeader1 = new ColumnHeader();
            columnHeader1.Text = Traduction.TradWord("path");
            // Each header is added to the category node's NodesColumns in category mode, or to the
            // tree's root Columns in flat mode.
            columnHeader1.Width.Absolute = 140;
            if (categoryNode != null)
            {
                categoryNode.NodesColumns.Add(columnHeader1);
            }
            else
            {
                Form.tvEditProfile.Columns.Add(columnHeader1);
            }

            foreach (ProfileDimDescription profileDimDescription in dimList)
            {
                var columnHeader2 = new ColumnHeader();
                // ANGLE_1 and ANGLE_2 get no column. Every other dimension's column Name comes
                // from Profile_Factory, so it lines up with that dimension's field.
                if (profileDimDescription.Dim != ProfileDim.ANGLE_1 && profileDimDescription.Dim != ProfileDim.ANGLE_2)
                {
                    columnHeader2.Name = Profile_Factory.GetFieldNameForDim(profileDimDescription.Dim);
                    columnHeader2.Text = profileDimDescription.Dim.GetTrad();
                    columnHeader2.Width.Absolute = 60;
                    if (categoryNode != null)
                        categoryNode.NodesColumns.Add(columnHeader2);
                    else
                        Form.tvEditProfile.Columns.Add(columnHeader2);
                }
            }

            var columnHeader3 = new ColumnHeader();
            columnHeader3.Name = "PRM_MATERIAL";
            columnHeader3.Text = Traduction.TradWord("material");
            columnHeader3.Width.Absolute = 60;
            if (categoryNode != null)
                categoryNode.NodesColumns.Add(columnHeader3);
            else
                Form.tvEditProfile.Columns.Add(columnHeader3);
            var columnHeader4 = new ColumnHeader();
            columnHeader4.Name = "TF_UF_QL";
            columnHeader4.Text = Traduction.TradWord("quota");
            columnHeader4.Width.Absolute = 60;
            if (categoryNode != null)
                categoryNode.NodesColumns.Add(columnHeader4);
            else
                Form.tvEditProfile.Columns.Add(columnHeader4);
            var columnHeader7 = new ColumnHeader();
            columnHeader7.Name = "COLUMN_7";
            columnHeader7.Text = Traduction.TradWord("column7");
            columnHeader7.Width.Absolute = 60;
            if (categoryNode != null)
                categoryNode.NodesColumns.Add(columnHeader7);
            else
                Form.tvEditProfile.Columns.Add(columnHeader7);
            var columnHeader5 = new ColumnHeader();
            columnHeader5.Name = "CO1_PRICE";
            columnHeader5.Text = Traduction.TradWord("weight");
            columnHeader5.Width.Absolute = 50;
            if (categoryNode != null)
            {
                // The comparer receives the column count before the header is added, which is the
                // index this header will occupy. For example, on an empty collection with three
                // non-angle dimensions, path is 0, the dimensions are 1 to 3, then material 4,
                // quota 5 and column7 6, so weight gets 7.
                columnHeader5.SortComparer = new NodeComparer(categoryNode.NodesColumns.Count, false);
                columnHeader5.SortComparerReverse = new NodeComparer(categoryNode.NodesColumns.Count, true);
                categoryNode.NodesColumns.Add(columnHeader5);
            }
            else
            {
                columnHeader5.SortComparer = new NodeComparer(Form.tvEditProfile.Columns.Count, false);
                columnHeader5.SortComparerReverse = new NodeComparer(Form.tvEditProfile.Columns.Count, true);
                Form.tvEditProfile.Columns.Add(columnHeader5);
            }

            var columnHeader6 = new ColumnHeader();
            columnHeader6.Name = "SECTION";
            columnHeader6.Text = Traduction.TradWord("section");
            columnHeader6.Width.Absolute = 50;
            if (categoryNode != null)
            {
                // Section is added after weight, so the same count taken now is one higher. In the
                // example above it gives 8.
                columnHeader6.SortComparer = new NodeComparer(categoryNode.NodesColumns.Count, false);
                columnHeader6.SortComparerReverse = new NodeComparer(categoryNode.NodesColumns.Count, true);
                categoryNode.NodesColumns.Add(columnHeader6);
            }
            else
            {
                columnHeader6.SortComparer = new NodeComparer(Form.tvEditProfile.Columns.Count, false);
                columnHeader6.SortComparerReverse = new NodeComparer(Form.tvEditProfile.Columns.Count, true);
                Form.tvEditProfile.Columns.Add(columnHeader6);
            }

            // Once all headers exist, the nodes are sorted by the path column.
            columnHeader1.Sort();
        }

        private void UpdateCategoryNodeText(Node categoryNode)
        {
            // The label is rebuilt from only the first character of the current text plus the
            // child count. For example, text "X (2)" with three children becomes "X (3)", and with
            // no children it becomes "X". Empty text would make Substring throw.
            var str = categoryNode.Text.Substring(0, 1);
            if (categoryNode.Nodes.Count > 0)
            {
                categoryNode.Text = str + " (" + categoryNode.Nodes.Count + ")";
            }
            else
            {
                categoryNode.Text = str;
            }
        }

        /// <summary>
        /// Each row of linkedProfileTables names a schema owner and a table. The prf_id values from every such table
        /// are merged into one set, so a profile used in several places appears once.
        /// </summary>
        private HashSet<int> GetUsedProfileIds()
        {
            // Duplicates across the linked tables collapse here, because HashSet.Add ignores ids
            // already present.
            var intSet = new HashSet<int>();
            foreach (DataRow row in linkedProfileTables.Rows)
            {
                var str1 = row["SCHEMA_OWNER"].ToString();
                var str2 = row["TABLE_NAME"].ToString();
                var intSet2 = new HashSet<int>();
                // Each linked table is queried separately through a reader named by its schema
                // owner and table name.
                var dataReaderProfileUsed = Profile_Factory.GetDataReaderProfileUsed(str1, str2);
                try
                {
                    while (dataReaderProfileUsed.Read())
                    {
                        intSet.Add(dataReaderProfileUsed["prf_id"].ToInt32(0));
                    }

                    dataReaderProfileUsed.Close();
                }
                finally
                {
                    // Dispose runs in finally, so the reader is released even when Read or the
                    // value conversion throws partway through a table.
                    dataReaderProfileUsed?.Dispose();
                }

                intSet.UnionWith(intSet2);
            }

            return intSet;
        }

        /// <summary>
        /// Flat mode lists every row at the root and uses the dimDescriptions columns for all of them.
        /// </summary>
        private void FillProfileList()
        {
            // The headers go on the tree itself, using dimDescriptions, before any row nodes are
            // added.
            AddColumns();
            var profile_RowArray = profileTable.Select();
            for (var index = 0; index < profile_RowArray.Length; ++index)
            {
                var profileRow = profile_RowArray[index];
                // In flat mode each node gets dimDescriptions and the tree, in contrast to
                // category mode where both are null.
                var contextMenu = new ProfileTreeView(profileRow, dimDescriptions, Form.tvEditProfile) { ContextMenu = Form.cmEditProfileListProfileNode };
                ProfileType profileType = null;
                foreach (ProfileType profileType1 in profileTypes)
                {
                    // The category is matched on trimmed text, and the first profile type that
                    // matches wins. A row whose category matches no type is still listed, just
                    // without an image.
                    if (profileType1.Text.Trim() == profileRow.PRF_CAT.ToString().Trim())
                    {
                        profileType = profileType1;
                        break;
                    }
                }

                if (profileType != null)
                {
                    contextMenu.Image = profileType.Image24x20;
                }

                Form.tvEditProfile.Nodes.Add(contextMenu);
            }

            // One sort after all rows are added orders the whole root list.
            Form.tvEditProfile.Nodes.Sort();
        }

        /// <summary>
        /// This keeps the tree in step with the profile table. allowRefresh selects tree mode, where rows sit
        /// under category nodes. Otherwise rows form a flat root list.
        /// </summary>
        private void ProfileTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The new row is read from the table's AddedItem, not from the event arguments.
                var profileRow = profileTable.AddedItem.DataRow.ToSpRow() as Profile_Row;
                ProfileTreeView node = null;
                // In tree mode the node is built without the dimDescriptions columns and tree, because the
                // parent category supplies its own headers.
                if (allowRefresh)
                    node = new ProfileTreeView(profileRow, null, null);
                else
                    node = new ProfileTreeView(profileRow, dimDescriptions, Form.tvEditProfile);
                if (allowRefresh)
                {
                    foreach (Node node1 in Form.tvEditProfile.Nodes)
                    {
                        // The new node goes under the first root node whose category equals the
                        // row's category.
                        if (node1.Tag.ToProfileCategory() == profileRow.GetCategory())
                        {
                            try
                            {
                                // A category that had no children also had no headers (see
                                // FillCategoryNode), so they are created before its first child is
                                // added. If this fails, the error is shown but the node is still
                                // added.
                                if (!node1.HasChildNodes)
                                    AddColumns(node1);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex);
                            }

                            // The node is expanded, sorted into place and selected, and the count
                            // in the label is then refreshed from the new child total.
                            node1.Expand();
                            node1.Nodes.Add(node);
                            node1.Nodes.Sort();
                            Form.tvEditProfile.SelectedNode = node;
                            UpdateCategoryNodeText(node1);
                            break;
                        }
                    }
                }
                else
                {
                    Form.tvEditProfile.Nodes.Add(node);
                    foreach (ProfileType profileType in profileTypes)
                    {
                        if (profileType.Text.Trim() == profileRow.PRF_CAT.ToString().Trim())
                        {
                            node.Image = profileType.Image24x20;
                            break;
                        }
                    }

                    // In flat mode the root list is re-sorted so the new row takes its ordered
                    // position.
                    Form.tvEditProfile.Nodes.Sort();
                }

                if (node != null)
                {
                    Form.tvEditProfile.SelectedNode = node;
                    // The context menu is set here as well as in the tree-mode branch, so nodes
                    // from both branches get it.
                    node.ContextMenu = Form.cmEditProfileListProfileNode;
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // A deletion always removes the tree's current selection. The node is not looked
                // up from the event, so the deleted row must be the selected one.
                try
                {
                    if (allowRefresh)
                    {
                        var parent = Form.tvEditProfile.SelectedNode.Parent;
                        Node node = null;
                        // The next sibling, or else the previous one, is recorded before Remove,
                        // while the selection still has its neighbours.
                        if (Form.tvEditProfile.SelectedNode.NextNode != null)
                        {
                            node = Form.tvEditProfile.SelectedNode.NextNode;
                        }
                        else if (Form.tvEditProfile.SelectedNode.PrevNode != null)
                        {
                            node = Form.tvEditProfile.SelectedNode.PrevNode;
                        }

                        Form.tvEditProfile.SelectedNode.Remove();
                        if (parent != null)
                        {
                            // When the last child goes, the category's headers are cleared and the
                            // node collapses back to its empty state, matching a category filled
                            // with no rows. Otherwise selection moves to the recorded neighbour.
                            if (!parent.HasChildNodes)
                            {
                                parent.NodesColumns.Clear();
                                parent.Collapse();
                                Form.tvEditProfile.SelectedNode = parent;
                            }
                            else
                            {
                                Form.tvEditProfile.SelectedNode = node;
                            }

                            UpdateCategoryNodeText(parent);
                        }
                    }
                    else
                    {
                        Form.tvEditProfile.SelectedNode.Remove();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex);
                }
            }
            else
            {
                // Edits are handled only in flat mode. Every other change type, and edits in
                // category mode, stop here.
                if (e.ListChangedType != ListChangedType.ItemChanged || allowRefresh)
                    return;
                var index = Form.tvEditProfile.SelectedNode.Index;
                // Clearing the selection and setting it again to the node at the same index
                // re-applies the selection to the edited row.
                Form.tvEditProfile.SelectedNode = null;
                Form.tvEditProfile.SelectedNode = Form.tvEditProfile.Nodes[index];
            }
        }
        #endregion
    }
}
