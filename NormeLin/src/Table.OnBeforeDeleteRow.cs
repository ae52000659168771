using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using System;
using NormeLin.MetaData;

namespace NormeLin
{
    public partial class Table<T>: SortableBindingList<T>, IMetaDataTable, SOLVEVAN_Table, GridTable where T:Row
    {
        #region events

        // occurs before delete
        public event BeforeDeleteRow OnBeforeDeleteRow;

        // occurs afeter add Row
        public event RowAddedEventHandler RowAdded;

        // occurs before save
        public event EventHandler BeforeSave;

        // occurs after save
        public event EventHandler AfterSave;

        // occurs after cancel
        public event EventHandler AfterCancel;

        // occurs before cancel
        public event EventHandler BeforeCancel;

        #endregion
    }
}
