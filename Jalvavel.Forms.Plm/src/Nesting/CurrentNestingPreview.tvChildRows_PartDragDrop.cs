/*
 * Handles drag and drop, reordering, Delete-key removal, column setup and cell editor setup for
 * the AdvTree lists that show the parts of the current nesting bar, one list per flange. A drop
 * first goes through tvChildRows_PartDragDrop: it checks the dragged rows and saves and clears the
 * primary key of the NestItem table. It then either inserts rows that come from an outside source
 * or another list into nestingBarRow, or records the start index for a reorder within one list.
 * tvChildRows_NodeDragDropped then renumbers ITM_ORD, recomputes the bar and puts the saved key
 * back. The two handlers share isLoading, isModified, stepValue and dataColumns, so the second
 * relies on the state the first leaves for the same drop.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Api.Model;
using ValvoNia.Base.Enums;
#endregion

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Aperçu de l'imbrication courante
    /// </summary>
    public partial class CurrentNestingPreview : SpUserControl, SOLVEVANReadOnly
    {
        #region EVENEMENTS divers

        #region GESTION DES DROP DES ELEMENTS

        /// <summary>
        /// Drag&amp;drop des barres
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void tvChildRows_PartDragDrop(object obj, TreeDragDropEventArgs e)
        {
            int i;

            // The sender is the list that receives the drop, which may be the upper or the lower
            // flange list.
            AdvTree tvChildRows = obj as AdvTree;

            try
            {
                // These checks run before the primary key is touched, so a rejected drop throws
                // into the catch block with the table unchanged and nothing moved.
                if (e.Nodes != null)
                {
                    //V12 : on ne peut déplacer que les barres non pres pour profilé
                    int BAR_SPLIT = nestingBarRow.BAR_R90.ToInt32(0);
                    // When BAR_R90 is 1, a dragged row must allow its automatic 90-degree
                    // rotation. Here only the first node is tested; the loop below tests every
                    // node when several are dragged.
                    if (BAR_SPLIT == 1)
                    {
                        NormeLin.Plm.Nestdet.Nestdet_Row nestdet_row = (e.Nodes[0].DataKey as NormeLin.Plm.Nestdet.Nestdet_Row);
                        if (nestdet_row != null && nestdet_row.AutoRotation90(BAR_SPLIT == 1) == false)
                        {
                            e.Cancel = true;
                            // The exception is caught at the end of this method and shown to the
                            // user. Setting Cancel first stops the tree from applying the drop.
                            throw new InvalidOperationException(Strings.HMI_0000);
                        }
                    }

                    //v3.5
                    //on interdit de déplacer des barres de workspace diffférentes
                    if (e.Nodes.Length > 1)
                    {
                        // GetNestdetRow accepts both kinds of DataKey, so this check works for
                        // nodes dragged from another list and from an outside source.
                        int ws_id = GetNestdetRow(e.Nodes[0].DataKey).WS_ID.ToInt32(0);
                        // Index 0 is compared with itself, which always matches, but the loop
                        // still runs the rotation test on it.
                        for (int i_node = 0; i_node < e.Nodes.Length; i_node++)
                        {
                            if (ws_id != GetNestdetRow(e.Nodes[i_node].DataKey).WS_ID.ToInt32(0))
                            {
                                e.Cancel = true;
                                throw new InvalidOperationException(Strings.HMI_0001);
                            }

                            if (BAR_SPLIT == 1)
                            {
                                NormeLin.Plm.Nestdet.Nestdet_Row nestdet_row = (e.Nodes[i_node].DataKey as NormeLin.Plm.Nestdet.Nestdet_Row);
                                if (nestdet_row != null && nestdet_row.AutoRotation90(BAR_SPLIT == 1) == false)
                                {
                                    e.Cancel = true;
                                    throw new InvalidOperationException(Strings.HMI_0000);
                                }
                            }

                        }
                    }

                }

                // isModified starts false and becomes true only on a drop between lists.
                // NodeDragDropped uses it to skip its renumbering when the rows were already
                // inserted here.
                this.isLoading = true;
                this.isModified = false;
                this.stepValue = -1;

                //on désactive la clé primaire pour pouvoir réordonner
                this.dataColumns = ((DataTable)this.nestingBarRow.OptimizeCuttingViewTable.NestItemTable.GetTable()).PrimaryKey;
                ((DataTable)this.nestingBarRow.OptimizeCuttingViewTable.NestItemTable.GetTable()).PrimaryKey = null;

                // The primary key is removed before this point and restored on the cross-list
                // success or cancel path or in NodeDragDropped; an exception in between leaves it
                // in dataColumns.
                if (e.Nodes != null && e.Nodes.Length > 0)
                {
                    // The drop counts as coming from elsewhere when the node has no tree (outside
                    // source) or belongs to another tree. Otherwise it is a reorder within the
                    // same list.
                    if (e.Nodes[0].TreeControl == null || e.Nodes[0].TreeControl != obj)
                    {
                        this.isModified = true;
                        // One slot per dragged node, filled in drag order and passed in that order
                        // to AddRangePart.
                        NormeLin.Plm.Nestdet.Nestdet_Row[] elms = new NormeLin.Plm.Nestdet.Nestdet_Row[e.Nodes.Length];
                        for (i = 0; i < e.Nodes.Length; i++)
                        {
                            // For an outside source the DataKey is cast with as, so a key of
                            // another type leaves a null in elms.
                            NormeLin.Plm.Nestdet.Nestdet_Row row = null;
                            //depuis une source externe
                            if (e.Nodes[0].TreeControl == null)
                                row = e.Nodes[i].DataKey as NormeLin.Plm.Nestdet.Nestdet_Row;
                            else//depuis une autre liste
                            {
                                //on déplace
                                OptimizeCuttingItem item = e.Nodes[i].DataKey as OptimizeCuttingItem;

                                // A row that may not be deleted from its source list cancels the
                                // whole drop. Items removed from the source in earlier passes of
                                // this loop are not put back.
                                if (!item.CanDeleteObject())
                                {
                                    e.Cancel = true;
                                    break;
                                }
                                else
                                {
                                    // The row is taken before the item is removed, so the row
                                    // moves to the new list while the item leaves the source bar.
                                    row = item.NestDetRow;
                                    //evenement
                                    ChildRowRemovingEventArgs e2 = new ChildRowRemovingEventArgs(item, false);
                                    this.OnChildRowRemoving(e2);
                                    // Listeners of OnChildRowRemoving can veto the move by setting
                                    // Cancel, which ends the loop like a row that cannot be
                                    // deleted.
                                    if (e2.Cancel == false)
                                    {
                                        //suppression
                                        this.nestingBarRow.ChildRows.Remove(item);
                                    }
                                    else
                                    {
                                        e.Cancel = true;
                                        break;
                                    }

                                }

                            }
                            // If the loop breaks, the remaining slots stay null, but elms is not
                            // used on that path.
                            elms[i] = row;
                        }

                        //ajout
                        if (!e.Cancel)
                        {
                            // The insert index is one past the drop target, clamped to the bound
                            // list's size. Example: with 3 rows and InsertPosition 1, no is 2.
                            // With InsertPosition 5, no is 6 and is clamped to 3. An empty list
                            // always inserts at 0.
                            int no = 0;
                            if (tvChildRows.Nodes.Count > 0)
                                no = e.InsertPosition + 1;

                            if (no < 0)
                                no = 0;
                            if (no > ((BindingSource)tvChildRows.DataSource).Count)
                                no = ((BindingSource)tvChildRows.DataSource).Count;

                            //on détermine sur quelle liste on a ajouté
                            ValvoNia.Base.Enums.Flange flange = ValvoNia.Base.Enums.Flange.Sup;
                            // Only a drop on tvChildRowsAileInf targets the lower flange; any
                            // other list adds to the upper flange.
                            if (object.ReferenceEquals(tvChildRows, tvChildRowsAileInf))
                                flange = ValvoNia.Base.Enums.Flange.Inf;
                            // The rows are added through the bar model rather than by moving tree
                            // nodes, so the bound list shows them once the data changes.
                            this.nestingBarRow.AddRangePart(elms, no, flange, -1);

                            // Cancel is set after the insert so the tree does not also move the
                            // dragged nodes itself. OnPartDragDrop listeners therefore see a
                            // cancelled event.
                            e.Cancel = true;
                            this.OnPartDragDrop(e);
                            this.isLoading = false;

                            ((DataTable)this.nestingBarRow.OptimizeCuttingViewTable.NestItemTable.GetTable()).PrimaryKey = this.dataColumns;
                            // Clearing dataColumns marks the saved key as already restored for
                            // this drop.
                            this.dataColumns = null;

                            // The unit quantities of the bar are checked again after the insert,
                            // with the key back in place.
                            this.nestingBarRow.CheckItemsQtyUnitaire();

                            // The first inserted row becomes the selected one.
                            tvChildRows.SelectedIndex = no;
                            this.OnSelectedIndexChanged(false, tvChildRows);
                        }
                        else
                        {
                            ((DataTable)this.nestingBarRow.OptimizeCuttingViewTable.NestItemTable.GetTable()).PrimaryKey = this.dataColumns;
                            this.dataColumns = null;
                            this.isLoading = false;
                        }
                    }
                    else
                    {
                        // For a reorder within one list, only the start index is kept. The key
                        // stays cleared and isLoading stays true until NodeDragDropped runs.
                        this.stepValue = e.Nodes[0].TreeControl.Nodes.IndexOf(e.Nodes[0]);
                    }
                }

            }
            catch (Exception ex)
            {
                // Every error in the checks or the insert ends here and is shown to the user.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Returns the Nestdet row behind a node key: from an OptimizeCuttingItem, or by a direct
        /// cast when the key is already the row.
        /// </summary>
        private static NormeLin.Plm.Nestdet.Nestdet_Row GetNestdetRow(object key)
        {
            OptimizeCuttingItem item = key as OptimizeCuttingItem;
            // The direct cast throws InvalidCastException for any other key type, which
            // PartDragDrop's catch block shows to the user.
            return item != null ? item.NestDetRow : (NormeLin.Plm.Nestdet.Nestdet_Row)key;
        }

        /// <summary>
        /// Réordonnement des barres (drag&amp;drop effectué dans un même controle)
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void tvChildRows_NodeDragDropped(object obj, TreeDragDropEventArgs e)
        {
            // Runs after a drop that was not cancelled, so in practice after a reorder within one
            // list.
            AdvTree tvChildRows = obj as AdvTree;
            //sauvegarde pour le rafraichissemnt de Pos_Length
            int index = e.Node.Index;
            // A drop between lists has already renumbered and recomputed through AddRangePart, so
            // this block only runs for a reorder.
            if (!this.isModified)
            {
                //on met à jour l'ordre des éléments
                this.nestingBarRow.ClearSousBarre();
                // Order numbers are 1-based and follow the new node order: for three nodes they
                // become 1, 2 and 3.
                for (int i = 0; i < tvChildRows.Nodes.Count; i++)
                {
                    OptimizeCuttingItem i_item = (tvChildRows.Nodes[i].DataKey as OptimizeCuttingItem);
                    i_item.NestItemRow.ITM_ORD = (tvChildRows.Nodes[i].Index + 1);
                }

                //on refait le calcul des longueurs
                this.nestingBarRow.SuspendComputing = true;
                // SuspendComputing wraps UpdateOrderItem so the lengths are not recomputed while
                // the order is updated. A single ComputeLength call runs at the end instead.
                this.nestingBarRow.UpdateOrderItem();
                this.nestingBarRow.SuspendComputing = false;

                //rafale des notchs
                if (this.nestingBarRow.NestBarRow.BAR_NOTCH.ToInt32(0) == 3 ||
                    this.nestingBarRow.NestBarRow.BAR_NOTCH.ToInt32(0) == 2 ||
                    this.nestingBarRow.NestBarRow.BAR_SAWING_MACRO.ToInt32(0) > 0 ||
                    (this.nestingBarRow.LinearNestingParameters != null &&
                     (this.nestingBarRow.LinearNestingParameters.AlveolBeamDefinition != null || this.nestingBarRow.LinearNestingParameters.CommonCut)))
                {
                    // Notches are recomputed only when the node actually changed position.
                    // Example: stepValue 2 and new index 2 means it was dropped in place, so
                    // nothing is done.
                    if (index != this.stepValue)
                        this.nestingBarRow.UpdateNotchAuto();
                }

            }

            //on réactive la clé primaire 
            ((DataTable)this.nestingBarRow.OptimizeCuttingViewTable.NestItemTable.GetTable()).PrimaryKey = this.dataColumns;
            this.dataColumns = null;
            this.isLoading = false;

            // The moved node stays selected at its new index.
            tvChildRows.SelectedIndex = index;
            this.OnSelectedIndexChanged(true, tvChildRows);

            // This runs on every call, including when the order loop was skipped.
            this.nestingBarRow.ComputeLength(false, false);
        }

        /// <summary>
        /// L'utilisateur supprime une barre en appuyant sur la touche
        /// </summary>
        private void tvChildRows_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses are ignored while the list is being refreshed.
            if (!this.isRefreshing)
            {
                BindingSource tv = (sender as AdvTree).DataSource as BindingSource;
                if (tv != null && tv.Current != null)
                {
                    OptimizeCuttingItem msi = tv.Current as OptimizeCuttingItem;
                    // Rows that may not be deleted ignore the key entirely, whatever key it is.
                    if (msi.CanDeleteObject())
                    {
                        int ITM_RET = Convert.ToInt32(msi.ITM_RET);

                        switch (e.KeyData)
                        {
                            #region CASE_DELETE

                            // Delete is the only key handled; all other keys do nothing.
                            case Keys.Delete:

                                {
                                    ChildRowRemovingEventArgs e2 = new ChildRowRemovingEventArgs(msi, false);
                                    this.OnChildRowRemoving(e2);
                                    if (e2.Cancel == false)
                                    {
                                        //on retient l'index
                                        int index = tv.Position;

                                        // The removal only happens if no OnChildRowRemoving
                                        // listener cancelled it. The position is saved first so
                                        // the previous row can be selected afterwards.
                                        this.nestingBarRow.ChildRows.Remove(msi);

                                        //refresh
                                        if (index - 1 >= 0)
                                            tv.Position = index - 1;

                                        //event
                                        this.OnChildRowRemoved(new ChildRowRemovedEventArgs(tv.Current as OptimizeCuttingItem));
                                    }
                                }


                                break;
                            #endregion
                        }

                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Paramétrage des colonnes créées
        /// </summary>
        private void tvChildRows_ColumnCreated(object sender, DataColumnEventArgs e)
        {
            //pas de tri
            e.ColumnHeader.SortingEnabled = false;

            // Every column sizes itself to its content and header unless a case below fixes its
            // width.
            e.ColumnHeader.Width.AutoSize = true;
            e.ColumnHeader.Width.AutoSizeMinHeader = true;
            // Naming the header after its data field lets other code find columns by field name.
            // The caption comes from columnMap only when that map has the field; otherwise the
            // default text stays.
            e.ColumnHeader.Name = e.ColumnHeader.DataFieldName;

            //libellés
            if (this.columnMap.ContainsKey(e.ColumnHeader.DataFieldName))
                e.ColumnHeader.Text = this.columnMap[e.ColumnHeader.DataFieldName];

            // Only CurrentOcItem and ITM_ORD_NUM are editable; every other column is read-only.
            switch (e.ColumnHeader.DataFieldName)
            {
                #region Colonnes

                // This column uses a custom editor, which the control requests through
                // CustomCellEditNeeded.
                case "CurrentOcItem":
                    {
                        e.ColumnHeader.EditorType = eCellEditorType.Custom;
                        e.ColumnHeader.Editable = true;
                    }
                    break;

                case "ITM_ORD_NUM":
                    {
                        e.ColumnHeader.Editable = true;
                        e.ColumnHeader.EditorType = eCellEditorType.NumericInteger;
                    }
                    break;

                case Jalvavel.Computing.Plm.FlatBarFeedComputing.ComputingParameter.NBRE_residue_requested_Col:
                case Jalvavel.Computing.Plm.FlatBarFeedComputing.ComputingParameter.NBRE_final_residue_Col:
                    {
                        e.ColumnHeader.Width.AutoSize = false;
                        // Both residue columns get a fixed width scaled for the screen DPI, equal
                        // to their minimum width.
                        e.ColumnHeader.MinimumWidth = dpiManager.GetX(23);
                        e.ColumnHeader.Width.Absolute = e.ColumnHeader.MinimumWidth;
                        e.ColumnHeader.Editable = false;
                    }
                    break;

                default:
                    e.ColumnHeader.Editable = false;
                    break;

                #endregion
            }
        }

        private void tvChildRows_CustomCellEditNeeded(object a, CustomCellEditorEventArgs b)
        {
        }

        /// <summary>
        /// Application du style aux lignes
        /// </summary>
        /// <param name="sender"></param>
        private void tvChildRows_NodeCreated(object sender, DataNodeEventArgs e)
        {
            // Every node gets the same style when it is created.
            e.Node.Style = elementStyle1;
        }



        #region EDITORS

        /// <summary>
        /// Formattage custom des éditeurs
        /// </summary>
        private void tvChildRows_PrepareCellEditor(object a, PrepareCellEditorEventArgs b)
        {
            // The requested-residue cell uses an integer editor that is read-only for items hidden
            // by TestIfHide.
            if (b.EditedCell.ColumnHeader.DataFieldName == Jalvavel.Computing.Plm.FlatBarFeedComputing.ComputingParameter.NBRE_residue_requested_Col)
            {
                var o_iteim = b.EditedCell.Parent.DataKey as NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem;

                //service
                var editor = b.Editor as IntegerInput;
                // The minimum of 1 is set before the read-only check, so it applies in both cases.
                editor.MinValue = 1;
                if (o_iteim != null)
                {
                    // The spin buttons are shown only when the value can be edited.
                    editor.IsInputReadOnly = TestIfHide(o_iteim);
                    editor.ShowUpDown = !editor.IsInputReadOnly;

                    if (editor.IsInputReadOnly == false)
                    {
                        // The upper limit comes from the item and is set only when the editor
                        // accepts input.
                        editor.MaxValue = o_iteim.GetMaxNestingElementQuantity();
                    }

                }

                //numeric
                editor.Margin = new Padding(0, 0, 0, 0);
                editor.Padding = new Padding(0, 0, 0, 0);
                // The editor moves 4 pixels up and left and grows by 6 in width and 2 in height so
                // it covers the cell's borders. Both residue columns use the same values.
                editor.Location = new Point(editor.Location.X - 4, editor.Location.Y - 4);
                editor.Size = new Size(b.EditedCell.Bounds.Size.Width + 6, b.EditedCell.Bounds.Size.Height + 2);
            }
            else if (b.EditedCell.ColumnHeader.DataFieldName == Jalvavel.Computing.Plm.FlatBarFeedComputing.ComputingParameter.NBRE_final_residue_Col)
            {
                // The final-residue editor is a decimal input with a minimum of 0. It is set up
                // only when the editor really is a DoubleInput.
                var editor = b.Editor as DoubleInput;
                if (editor != null)
                {
                    //service
                    editor.MinValue = 0;
                    //numeric
                    editor.Margin = new Padding(0, 0, 0, 0);
                    editor.Padding = new Padding(0, 0, 0, 0);
                    editor.Location = new Point(editor.Location.X - 4, editor.Location.Y - 4);
                    editor.Size = new Size(b.EditedCell.Bounds.Size.Width + 6, b.EditedCell.Bounds.Size.Height + 2);
                }
            }
        }
        #endregion
        #endregion
    }
}
