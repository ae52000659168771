/*
 * Keeps a sortable, bindable list of display nodes in step with a product strict table, with one
 * node per table row at the same position. The constructor subscribes to the table's ListChanged
 * and builds the nodes. From then on, adds, deletes and resets on the table are mirrored here, and
 * removals requested through this list are sent to the table instead of being applied directly.
 * Dispose releases the nodes and unsubscribes.
 */
namespace ElnoRa.Data
{
    using ValvoNia.Base.Collections;
    using NormeLin.Base.Product_Strict;
    using NormeLin.Base.Product;
    using System;
    using System.ComponentModel;
    using NormeLin.Base.Users;

    /// <summary>
    /// Defines the <see cref="ProductStrictList" />.
    /// </summary>
    public class ProductStrictList : SortableBindingList<ProductStrictNode>, IDisposable
    {
        /// <summary>
        /// Handed to every node this list creates, so each node can resolve the users its row
        /// references.
        /// </summary>
        private Users_Table usersTable;

        private Product_Table productTable;

        private NormeLin.Base.Product_Strict.Product_Strict_Table productStrictTable;

        public ProductStrictList(Product_Table productTable, Users_Table usersTable, NormeLin.Base.Product_Strict.Product_Strict_Table productStrictTable)
        {
            this.usersTable = usersTable;
            this.productTable = productTable;
            this.productStrictTable = productStrictTable;
            // The table holds a reference to this list through the handler until Dispose removes
            // it.
            this.productStrictTable.ListChanged += this.MatKeyList_ListChanged;
            this.Fill();
        }
        
        /// <summary>
        /// Mirrors table changes by index, so node i stays paired with row i; change types other
        /// than add, delete and reset are ignored.
        /// </summary>
        private void MatKeyList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The new row is read at the reported index and its node is inserted at the same
                // index, so a row added at 3 shifts nodes 3 and up by one.
                this.AddNewNode(e.NewIndex, this.productStrictTable[e.NewIndex]);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // The node is disposed before it leaves the list, and base.RemoveItem is used
                // because the override below would pass the removal back to the table.
                this[e.NewIndex].Dispose();
                base.RemoveItem(e.NewIndex);
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                this.Fill();
            }
        }

        /// <summary>
        /// Rebuilds the nodes from the product strict table.
        /// </summary>
        private void Fill()
        {
            // Events are off during the rebuild, so bound controls get one Reset at the end rather
            // than one event per node.
            this.RaiseListChangedEvents = false;
            this.Clear();
            for (int i = 0; i < this.productStrictTable.Count; i++)
            {
                // Inserting at Count appends, so nodes come out in table order.
                this.AddNewNode(this.Count, this.productStrictTable[i]);
            }
            this.RaiseListChangedEvents = true;
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void AddNewNode(int index, NormeLin.Base.Product_Strict.Product_Strict_Row productStrictTable)
        {
            ProductStrictNode node = new ProductStrictNode(productStrictTable, this.productTable, this.usersTable);
            this.InsertItem(index, node);
        }

        /// <summary>
        /// A removal through this list, for example from a bound grid, deletes the table row
        /// instead, and the node leaves only when the table reports ItemDeleted to the handler.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            this.productStrictTable.RemoveAt(index);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="ProductStrictList" />.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Dispose();
            }
            this.Clear();
            if (this.productStrictTable != null)
            {
                // Detaching stops the table from calling into a disposed list.
                this.productStrictTable.ListChanged -= this.MatKeyList_ListChanged;
                this.productStrictTable = null;
            }
            this.usersTable = null;
            this.productStrictTable = null;
        }
    }
}
