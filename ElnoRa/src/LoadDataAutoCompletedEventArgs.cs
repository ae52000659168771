/*
 * Carries to event handlers two filter values, a data source object and an exception. The filters
 * and data source are set only by the constructor and are read-only, while a handler can change
 * ForceGridFocus and Error afterwards.
 */
using ElnoRa.NormeLinGridView.Filters;
using System;

namespace ElnoRa
{
    public class LoadDataAutoCompletedEventArgs : EventArgs
    {
        private FilterValue _virtualFilter;
        public FilterValue VirtualFilter
        {
            get
            {
                return _virtualFilter;
            }
        }

        private FilterValue _filter;
        public FilterValue Filter
        {
            get
            {
                return _filter;
            }
        }

        private object _dataSource;
        public object DataSource
        {
            get
            {
                return _dataSource;
            }
        }

        /// <summary>
        /// Starts as true, and the constructor never touches it, so it stays true unless a handler
        /// sets it to false.
        /// </summary>
        private bool _forceGridFocus = true;
        public bool ForceGridFocus
        {
            get
            {
                return _forceGridFocus;
            }
            set
            {
                _forceGridFocus = value;
            }
        }

        private Exception _error;

        public Exception Error
        {
            get { return _error; }
            set { _error = value; }
        }


        /// <summary>
        /// No argument is checked, so null filters, a null data source or a null error are stored
        /// as given.
        /// </summary>
        public LoadDataAutoCompletedEventArgs(FilterValue virtualFilter, FilterValue filter, object dataSource, Exception error)
        {
            _virtualFilter = virtualFilter;
            _filter = filter;
            _dataSource = dataSource;
            _error = error;    
        }
    }
}
