/*
 * A grid filter tied to a settable DataPropertyName that exposes a display string, an SQL string,
 * a settable serialized value and a load flag, and can be loaded onto or removed from a BarFilter.
 * Its FilterChanged event is a plain EventHandler, not the FilterChangedEventHandler declared next
 * to it.
 */
using System;
using System.Windows.Forms;

namespace ElnoRa.NormeLinGridView.Filters {
    public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs e);

    public interface IFilter {
        string Name { get; }

        string StringFilter { get; }

        string SqlStringFilter { get; }

        string DataPropertyName { get; set; }

        string SerializedFilterValue { get; set; }

        bool IsLoad { get; }

        event EventHandler FilterChanged;

        void RemoveFromBar();

        void LoadOnBar(BarFilter barFilter);
    }
}
