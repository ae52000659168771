/*
 * Carries a virtual filter and a filter, both FilterValue objects, to event handlers. Both are set
 * only by the constructor and have no setters, so a handler cannot replace them.
 */
using ElnoRa.NormeLinGridView.Filters;
using System;

namespace ElnoRa
{
    public class BeginLoadDataAutoEventArgs : EventArgs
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
        /// Stores both arguments as given, with no null checks.
        /// </summary>
        public BeginLoadDataAutoEventArgs(FilterValue virtualFilter, FilterValue filter)
        {
            _virtualFilter = virtualFilter;
            _filter = filter;
        }
    }
}
