/*
 * Wraps a data row of type T in a resource item: the constructor subscribes to the row's property
 * changes and stores this item in the row's Tag, and Dispose unsubscribes and drops the row
 * reference.
 */
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using System.ComponentModel;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    public abstract class DataRowResourceItem<T> : ResourceRowResourceItem where T : Row
    {
        private T _row;
        public T Row { get => _row;  }
        public DataRowResourceItem(Resource_Row resourceRow, T row) : base(resourceRow)
        {
            _row = row;
            _row.PropertyChanged += RowPropertyChanged;
            _row.Tag = this;
        }
        /// <summary>
        /// Empty here, so subclasses override it to react when a field of the bound row changes.
        /// </summary>
        protected virtual void RowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
           
        }
        public override void Dispose()
        {
            if (_row != null)
            {
                _row.PropertyChanged -= RowPropertyChanged;
                _row = null;
            }
        }
    }
}
