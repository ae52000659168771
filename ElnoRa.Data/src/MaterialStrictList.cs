/*
 * Mirrors a Material_Strict_Table as a sortable binding list of MaterialStrictNode objects, with
 * one node for each table row at the same index. The table's ListChanged event drives every later
 * add, delete and rebuild here. Removals asked of this list go to the table and come back through
 * that same event. Dispose detaches the handler and disposes the nodes.
 */
using System;
using ValvoNia.Base.Collections;
using ValvoNia.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Strict;
using NormeLin.Base.Users;
using System.Data.SqlClient;
using System.ComponentModel;



namespace ElnoRa.Data
{
    public class MaterialStrictList : SortableBindingList<MaterialStrictNode>, IDisposable
    {
        Users_Table _tableUser;
        Material_Table _tableMat;
        Material_Strict_Table _tableMatStrict;

        public MaterialStrictList(Material_Table materialTable, Users_Table usersTable,
            Material_Strict_Table materialStrictTable)
        {

            _tableUser = usersTable;
            _tableMat = materialTable;
            _tableMatStrict = materialStrictTable;
            _tableMatStrict.ListChanged += new ListChangedEventHandler(TableListChanged);
            BuildList();
        }

        private void TableListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The table's index is used unchanged as the list index, so node i keeps wrapping
                // table row i.
                Add(e.NewIndex, _tableMatStrict[e.NewIndex]);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                MaterialStrictNode removedNode = this[e.NewIndex];
                // base.RemoveItem bypasses the override below, which would ask the table to delete
                // a row it has already removed.
                base.RemoveItem(e.NewIndex);
                removedNode.Dispose();
            }
            else if (e.ListChangedType == ListChangedType.Reset)
                BuildList();
        }

        private void BuildList()
        {
            // With events off, a table of three rows is appended silently at 0, 1 and 2, and bound
            // views then get the single Reset raised below.
            RaiseListChangedEvents = false;
            Clear();
            for (int i = 0; i < _tableMatStrict.Count; i++)
            {
                Add(Count, _tableMatStrict[i]);
            }
            RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void Add(int index, Material_Strict_Row materialStrictRow)
        {
            MaterialStrictNode materialStrictNode = new MaterialStrictNode(materialStrictRow,
                _tableMat, _tableUser);
            InsertItem(index, materialStrictNode);
        }


        protected override void RemoveItem(int index)
        {
            // Only the table changes here; the node leaves this list when the table's ItemDeleted
            // event reaches TableListChanged.
            _tableMatStrict.RemoveAt(index);
        }

        #region IDisposable Members

        public void Dispose()
        {
            for (int i = 0; i < Count; i++)
                this[i].Dispose();
            Clear();
            if (_tableMatStrict != null)
            {
                // A new delegate for the same method and target compares equal, so this
                // unsubscribes the handler added in the constructor.
                _tableMatStrict.ListChanged -= new ListChangedEventHandler(TableListChanged);
                _tableMatStrict = null;
            }
            _tableUser = null;
            _tableMat = null;
        }

        #endregion
    }
}
