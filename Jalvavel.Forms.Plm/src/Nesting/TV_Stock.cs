/*
 * StockItemNode shows a StockItem as a tree node, with one StockItemRabNode for each of its
 * ChildRows. It keeps those child nodes in step with the list by handling ListChanged add, delete
 * and move events. It syncs Expanded with the item's Expand value in both directions. Dispose
 * removes both event subscriptions. StockItemRabNode shows a single child row and picks its status
 * image from STS_INT. Both node types recompute Text through GetText once they are placed under a
 * TvStock control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Country;
using NormeLin.Base.Location;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.StockView;
using Jalvavel.Hmi;
using VelviLor;
using ZalneBex.Enums;
using ZalneBex;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Solrozo.Base;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class StockItemNode : StockViewRowNode
    {
        private StockItem stockItem;
        private SortableBindingList<StockItemRab> stockItemRaF;
        public StockItemNode(StockItem stockItem,MultiThreading multiThreading, Project_Table projectTable, Drawing_Table drawingTable, Storage_Table storageTable, Location_Table locationTable, Country_Table countryTable) : base(stockItem,multiThreading, projectTable,drawingTable,storageTable,locationTable, countryTable)
        {
            DragDropEnabled = true;

            this.stockItem = stockItem;
            stockItem.PropertyChanged += StockItemPropertyChanged;

            // The list is kept in a field so Dispose can detach the ListChanged handler.
            stockItemRaF = this.stockItem.ChildRows;
            // Children are added in list order, so Nodes index i matches ChildRows index i. The
            // ListChanged handler depends on that match.
            for (int i=0;i< this.stockItem.ChildRows.Count;i++)
            {
                var stockItemRabNode = new StockItemRabNode(this.stockItem.ChildRows[i], multiThreading, projectTable, drawingTable, storageTable,locationTable, countryTable);
                Nodes.Add(stockItemRabNode);
            }
            // The handler is subscribed after the initial fill, so the rows that already exist are
            // not added a second time.
            stockItemRaF.ListChanged += StockItemRaF_ListChanged;

            // The node starts expanded only when the string form of Expand is "1".
            Expanded = stockItem.Expand.ToString() == "1";
            UpdateBinding("GRAPH_IMAGE");
        }
        private void StockItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EXPAND")
            {
                Expanded = stockItem.Expand.ToString() == "1";
            }
        }
        /// <summary>
        /// Event indexes are used directly as node positions. Reset and ItemChanged events are not
        /// handled here.
        /// </summary>
        private void StockItemRaF_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                StockItemRabNode newNode;
                // The new row is already in ChildRows when this event fires, so it is read at
                // e.NewIndex.
                Nodes.Insert(e.NewIndex, newNode = new StockItemRabNode(stockItem.ChildRows[e.NewIndex], multiThreading, projectTable, drawingTable, storageTable, locationTable, countryTable));
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // For deletions, the binding list reports the removed position in NewIndex.
                Nodes.RemoveAt(e.NewIndex);
            }
            else if(e.ListChangedType == ListChangedType.ItemMoved)
            {
                // A move takes the node out and reinserts it. With OldIndex 0 and NewIndex 2, the
                // later nodes shift left and the node lands at position 2.
                var node = Nodes[e.OldIndex];
                Nodes.RemoveAt(e.OldIndex);
                Nodes.Insert(e.NewIndex, node);
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            // Nulling each field after detaching makes any repeated Dispose call skip this work.
            if (this.stockItem != null)
            {
                this.stockItem.PropertyChanged -= StockItemPropertyChanged;
                this.stockItem = null;
            }
            if (this.stockItemRaF != null)
            {
                this.stockItemRaF.ListChanged -= StockItemRaF_ListChanged;
                this.stockItemRaF = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Writes the UI expand state back to the row ("-" open, "+" closed, as StockItem.Expand reads
        /// it), which raises EXPAND and sets Expanded again to the same value.
        /// </summary>
        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {
            base.OnExpandChanging(expanded, action);
            if (expanded)
            {
                stockItem.Expand = "-";
            }
            else
            {
                stockItem.Expand = "+";
            }
        }
        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            // GetText needs the TvStock control, so the labels can only be built once the node
            // sits in such a tree. Otherwise Text is left as it is.
            var treeControl = TreeControl as TvStock;
            if (treeControl != null)
            {
                Text = GetText(treeControl, stockViewRow);

                for (int i = 0; i < Nodes.Count; i++)
                {
                    // Only StockItemRabNode children are relabelled, each from its own row.
                    var node = Nodes[i] as StockItemRabNode;
                    if (node != null)
                    {
                        Nodes[i].Text = GetText(treeControl, node.StockItemRab);
                    }
                }
            }

        }
    }
    /// <summary>
    /// A tree node for one child row of a StockItem, created and positioned by StockItemNode.
    /// </summary>
    public class StockItemRabNode : StockViewRowNode
    {
        private StockItemRab stockItemRab;
        public StockItemRab StockItemRab { get { return stockItemRab; } }
        public StockItemRabNode(StockItemRab stockItemRab,MultiThreading multiThreading,Project_Table projectTable, Drawing_Table drawingTable, Storage_Table storageTable, Location_Table locationTable, Country_Table countryTable) : base(stockItemRab, multiThreading,projectTable,drawingTable,storageTable,locationTable, countryTable)
        {
            // Child rows cannot be dragged, unlike their parent StockItemNode.
            DragDropEnabled = false;
            this.stockItemRab = stockItemRab;
            // This name is neither blank nor STS_INT, so the status-image branch of the override
            // does not run here.
            UpdateBinding("UNREADABLE_PROPERTY");
        }
        /// <summary>
        /// The base binding runs first. The status image is then refreshed on a full update (blank
        /// name) or an STS_INT change: cut shows image 4, uncut shows image 5, and any other status
        /// clears the image with -1.
        /// </summary>
        protected override void UpdateBinding(string propertyName)
        {
            var isNullOrWhiteSpace = string.IsNullOrWhiteSpace(propertyName);
            base.UpdateBinding(propertyName);
            if (isNullOrWhiteSpace || propertyName == "STS_INT")
            {
                // The trimmed STS_INT text is compared with the enum's numeric value written as a
                // string, so a value padded with spaces still matches.
                if (stockItemRab["STS_INT"].ToString().Trim() == ((int)eRabStatus.cut).ToString())
                {
                    typeCell.Images.ImageIndex = 4;
                }
                else if (stockItemRab["STS_INT"].ToString().Trim() == ((int)eRabStatus.uncut).ToString())
                {
                    typeCell.Images.ImageIndex = 5;
                }
                else
                {
                    typeCell.Images.ImageIndex = -1;
                }
            }
        }
        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            // Same relabelling as StockItemNode, but this node has no children to update.
            var treeControl = TreeControl as TvStock;
            if (treeControl != null)
            {
                Text = GetText(treeControl, stockViewRow);
            }
        }
    }
}
