/*
 * Shows the subcontractors of a parent id as a tree node whose children load on the first expand.
 * The constructor filters the given supplier table to rows where SUP_FACINT is true and SUP_MEF or
 * SUP_WS, chosen by forMef, equals the parent id. The expand button is shown only if a row
 * matches. On expand a background worker hands each selected row to the UI thread, where
 * setSubcontractorRow refreshes a child with the same name or adds a new one.
 */
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Supplier;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
    public class SubcontractorsNode:FilterGroupNode
    {
        private BackgroundWorker backgroundWorker;
        private bool treeCreationComplete;
        /// <summary>
        /// Filled once in the constructor, so later changes to the supplier table are not seen.
        /// </summary>
        private Supplier_Row[] suppliers;
        private Supplier_Table supplierTable;
        public SubcontractorsNode(int parentId,bool forMef=false,Supplier_Table supplierTable=null)
        {
            this.parentId = parentId;
            Text = "Subcontractors".TradWord();
            ImageKey = Ui_Res.ImagesStr.SubContractor;
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            Expanded = false;
            this.supplierTable = supplierTable;
            if (this.supplierTable != null)
            {
                if (forMef)
                    suppliers = this.supplierTable.Select("SUP_FACINT=True and SUP_MEF=" + this.parentId.ToString());
                else
                    suppliers = this.supplierTable.Select("SUP_FACINT=True and SUP_WS=" + this.parentId.ToString());
            }
            if (suppliers != null && suppliers.Length > 0)
            {
                // ExpandVisibility is only ever raised to Visible here; with no matching rows it
                // keeps the default the base gives it.
                if (ExpandVisibility != eNodeExpandVisibility.Visible)
                    ExpandVisibility = eNodeExpandVisibility.Visible;
            }
        }
        private SubcontractorNode setSubcontractorRow(Supplier_Row subcontractorRow)
        {

            // The name key looks like "Subcontractor:42" and is set after Add, so a later pass can
            // find and refresh the node instead of adding a duplicate.
            string name = "Subcontractor:" + subcontractorRow.SUP_ID.ToString().Trim();
            var node = Nodes.Find(name, false);
            SubcontractorNode subcontractorNode = null;
            if (node != null && node.Length > 0)
            {
                subcontractorNode = node[0] as SubcontractorNode;
                subcontractorNode.Text = subcontractorRow.SUP_NAM.ToString().Trim();
                subcontractorNode.DataKey = subcontractorRow.SUP_ID.ToInt32(0);
            }
            else
            {

                subcontractorNode = new SubcontractorNode(parentId, subcontractorRow.SUP_ID.ToInt32(0), subcontractorRow.SUP_NAM.ToString().Trim());
                Nodes.Add(subcontractorNode);
                subcontractorNode.Name = name;

            }
            return subcontractorNode;
        }

        /// <summary>
        /// Each row goes through a blocking Invoke, so nodes are built on the UI thread in the
        /// order of the selected array.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var subcontractor in suppliers)
            {
                var func = new Func<Supplier_Row,SubcontractorNode>(setSubcontractorRow);
                TreeControl.Invoke(func, new object[] { subcontractor });
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var treeControl = (SpTreeView)TreeControl;

            if (treeControl != null)
            {
                treeControl.EnableWaitAnim = false;
                
            }
            // Only a clean run marks the node complete; after an error the message is shown and
            // the next expand starts the worker again.
            if (e.Error != null)
                ElnoRa.MessageBox.Show(e.Error);
            else
                treeCreationComplete = true;

        }

        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {

            if (expanded)
                if (!treeCreationComplete && !backgroundWorker.IsBusy)
                {
                    var treeControl = (SpTreeView)TreeControl;
                    if (treeControl != null)
                    {
                        treeControl.EnableWaitAnim = true;
                    }
                    backgroundWorker.RunWorkerAsync();
                }
                
            base.OnExpandChanging(expanded, action);
        }
    }
}
