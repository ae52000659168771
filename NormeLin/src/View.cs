using ValvoNia.Base.Collections;
using System;
using System.ComponentModel;
using System.Data;

namespace NormeLin
{
    /// <summary>
    /// VueSp implémente la vue d'un DataView
    /// </summary>
    /// <typeparam name="T">Le type du SP_Row</typeparam>
    public class View<T> : SortableBindingList<T>, IDisposable, SOLVEVAN_View, IBindingListView where T : Row
    {
        private DataView defaultView;
        private Table<T> table;

        //uniquement pour l'event SP_DataView_AddingNew
        private bool bAddingNew;

        //uniquement pour l'event SP_DataView_ListChanged
        private bool bDeleting;

        //uniquement pour l'event SP_DataView_ListChanged
        private bool itemDeleted;

        /// <summary>
        /// Obtient la table sur laquelle repose la vue
        /// </summary>
        public Table<T> Table => this.table;

        /// <summary>
        /// Obtient ou définit l'expression utilisée pour filtrer les lignes affichées dans le DataView.
        /// </summary>
        public string RowFilter
        {
            get { return this.defaultView.RowFilter; }
            set { this.defaultView.RowFilter = value; }
        }

        /// <summary>
        /// Obtient ou définit une valeur qui indique quelle version de ligne doit être visible dans le DataView.
        /// </summary>
        public DataViewRowState RowStateFilter
        {
            get { return defaultView.RowStateFilter; }
            set { defaultView.RowStateFilter = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="table">La table que CeVue va utiliser pour créer sa vue par défaut</param>
        internal View(Table<T> table)
        {
            if (table == null)
                throw new ArgumentNullException(nameof(table));

            this.table = table;
            // The list is rebuilt after each table process, because events raised while
            // IsProcessing is set are ignored below.
            this.table.ProcessEnded += this.table_ProcessEnded;

            this.AllowNew = ((IBindingList)this.table).AllowNew;
            this.AllowEdit = ((IBindingList)this.table).AllowEdit;
            this.AllowRemove = ((IBindingList)this.table).AllowRemove;

            // The DataView is the source of truth for order, filter and row state, and this list
            // mirrors it index for index.
            this.defaultView = new DataView(this.table.GetTable());
            this.defaultView.ListChanged += this.defaultView_ListChanged;

            refreshFromDataView();
        }

        void table_ProcessEnded(object sender, EventArgs e)
        {
            refreshFromDataView();
        }

        private void defaultView_ListChanged(object sender, ListChangedEventArgs e)
        {
            // During a table process every change is skipped, and ProcessEnded triggers one full
            // rebuild instead.
            if (this.table.IsProcessing)
                return;

            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // New rows coming from AddNew are skipped here because the binding list inserts
                // that object itself. Adding it again would create a duplicate.
                if (!this.bAddingNew)
                    this.Insert(e.NewIndex, this.defaultView[e.NewIndex].Row.ToSpRow<T>());
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // The bDeleting and itemDeleted flags keep a delete from bouncing between the list
                // and the table. Deletes started by the table remove only the list entry.
                if (!this.bDeleting)
                {
                    this.itemDeleted = true;

                    try
                    {
                        this.RemoveAt(e.NewIndex);
                    }
                    finally
                    {
                        this.itemDeleted = false;
                    }
                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
                refreshFromDataView();
        }

        /// <summary>
        /// Rebuilds from scratch, so the list follows any change to RowFilter or RowStateFilter
        /// through the Reset event.
        /// </summary>
        private void refreshFromDataView()
        {
            this.BeginProcess();

            this.Clear();
            foreach (DataRowView rowView in this.defaultView)
                this.Add(rowView.Row.ToSpRow<T>());

            this.EndProcess();
        }

        /// <summary>
        /// Ajoute une nouvelle ligne dans la table en utilisant la vue. L'état des lignes sont DataRowState.Added .
        /// </summary>
        /// <param name="e">AddingNewEventArgs</param>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            this.bAddingNew = true;

            try
            {
                e.NewObject = ((IBindingList)this.table).AddNew();
                base.OnAddingNew(e);
            }
            finally
            {
                this.bAddingNew = false;
            }
        }

        /// <summary>
        /// Supprime l'élément à l'index spécifié de la liste
        /// </summary>
        /// <param name="index">Index de la ligne à supprimer</param>
        protected override void RemoveItem(int index)
        {
            this.bDeleting = true;

            try
            {
                // When the DataView reported the deletion, the row is already gone from the table,
                // so only the list entry is removed.
                if (!this.itemDeleted)
                    this.table.Remove(this[index]);

                base.RemoveItem(index);
            }
            finally
            {
                this.bDeleting = false;
            }
        }

        /// <summary>
        /// Supprime tous les éléments de la vue
        /// </summary>
        public void RemoveAll()
        {
            // Runs backwards so the remaining indexes stay valid while items are removed.
            for (int i = this.Count - 1; i >= 0; i--)
                RemoveItem(i);
        }

        /// <summary>
        /// Libère la vue et se détache de la table
        /// </summary>
        public void Dispose()
        {
            // After Dispose, Table is null and the DataView is disposed, so the view must no
            // longer be used.
            if (this.table != null)
            {
                this.table.ProcessEnded -= this.table_ProcessEnded;
                this.table = null;
            }

            this.defaultView.ListChanged -= this.defaultView_ListChanged;
            this.defaultView.Dispose();
        }

        SOLVEVAN_Table SOLVEVAN_View.Table => this.Table;

        string IBindingListView.Filter { get => this.RowFilter; set => this.RowFilter = value; }

        void IBindingListView.RemoveFilter() => ((IBindingListView)this.defaultView).RemoveFilter();

        bool IBindingListView.SupportsFiltering => ((IBindingListView)this.defaultView).SupportsFiltering;

        event AddingNewEventHandler SOLVEVAN_View.AddingNew
        {
            add { AddingNew += value; }
            remove { AddingNew -= value; }
        }
    }
}
