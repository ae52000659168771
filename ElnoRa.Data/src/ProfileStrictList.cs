/*
 * Keeps a sortable binding list of ProfileStrictNode objects aligned by index with a
 * Profile_Strict_Table. The table's ListChanged events add, delete or rebuild nodes here. Removals
 * asked of this list are forwarded to the table and return through that handler. Dispose must run
 * to drop the subscription.
 */
using System;
using ValvoNia.Base.Collections;
using System.ComponentModel;
using NormeLin.Base.Profile_Strict;
using NormeLin.Base.Profile;
using NormeLin.Base.Users;

namespace ElnoRa.Data
{
    public class ProfileStrictList : SortableBindingList<ProfileStrictNode>, IDisposable
    {
        Users_Table _tableUser;
        Profile_Table _tableProf;
        Profile_Strict_Table _tableProfStrict;

        public ProfileStrictList(Profile_Table profileTable, Users_Table usersTable,
            Profile_Strict_Table profileStrictTable)
        {
            _tableUser = usersTable;
            _tableProf = profileTable;
            _tableProfStrict = profileStrictTable;
            _tableProfStrict.ListChanged += new ListChangedEventHandler(TableListChanged);
            BuildList();
        }

        private void TableListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // ItemAdded inserts the new node at the table's own index, keeping node i paired
                // with table row i.
                Add(e.NewIndex, _tableProfStrict[e.NewIndex]);
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                ProfileStrictNode removedNode = this[e.NewIndex];
                // base.RemoveItem skips the override, which would otherwise delete the row from
                // the table a second time.
                base.RemoveItem(e.NewIndex);
                removedNode.Dispose();
            }
            else if (e.ListChangedType == ListChangedType.Reset)
                BuildList();
        }

        private void BuildList()
        {
            RaiseListChangedEvents = false;
            // Existing nodes are disposed before Clear, so a table Reset releases their row and
            // table references before new nodes are built.
            for (int i = 0; i < Count; i++)
                this[i].Dispose();
            Clear();
            for (int i = 0; i < _tableProfStrict.Count; i++)
            {
                Add(Count, _tableProfStrict[i]);
            }
            RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void Add(int index, Profile_Strict_Row profileStrictRow)
        {
            ProfileStrictNode profileStrictNode = new ProfileStrictNode(profileStrictRow,
                _tableProf, _tableUser);
            InsertItem(index, profileStrictNode);
        }


        protected override void RemoveItem(int index)
        {
            // Removal goes to the table first; this list drops and disposes the node when
            // ItemDeleted comes back.
            _tableProfStrict.RemoveAt(index);
        }

        #region IDisposable Members

        public void Dispose()
        {
            for (int i = 0; i < Count; i++)
                this[i].Dispose();
            Clear();
            if (_tableProfStrict != null)
            {
                _tableProfStrict.ListChanged -= new ListChangedEventHandler(TableListChanged);
                _tableProfStrict = null;
            }
            _tableUser = null;
            _tableProf = null;
        }

        #endregion
    }
}
