/*
 * Carries two filter values to event handlers, along with a data source that a handler can fill
 * in. The filters are fixed at construction and have no setters.
 */
using ElnoRa.NormeLinGridView.Filters;
using System;

namespace ElnoRa
{
    public class LoadingDataAutoEventArgs : EventArgs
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

        /// <summary>
        /// The constructor does not set this, so it stays null until a handler assigns a value
        /// through the public setter.
        /// </summary>
        private object _dataSource;
        public object DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
            }
        }


        public LoadingDataAutoEventArgs(FilterValue virtualFilter, FilterValue filter)
        {
            _virtualFilter = virtualFilter;
            _filter = filter;
        }
    }
}
