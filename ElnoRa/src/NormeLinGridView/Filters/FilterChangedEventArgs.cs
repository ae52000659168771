using System;
using System.Collections.Generic;

namespace ElnoRa.NormeLinGridView.Filters
{
    /// <summary>
    /// Carries every column filter keyed by untranslated property name, plus the single filter that
    /// changed.
    /// </summary>
    public class FilterChangedEventArgs : EventArgs
    {
        private Dictionary<string, FilterValue> columnFilter;
        public Dictionary<String, FilterValue> ColumnFilter { get { return columnFilter; } }

        FilterValue filter;
        public FilterValue Filtre { get { return filter;  } }
        /// <summary>
        /// Dictionaire clé = nom de propriétée du filtre (ici non traduite), valeur = Valeur utilisé par le filtre
        /// </summary>
        /// <param name="columnFilter"></param>
        public FilterChangedEventArgs(Dictionary<string, FilterValue> columnFilter,FilterValue filter)
        {
            
            this.columnFilter = columnFilter;
            this.filter = filter;
        }
    }
}
