/*
 * A column contract that reports whether filters can be added and returns its IFilter array.
 */
using System.Windows.Forms;

using ElnoRa.NormeLinGridView.Filters;

namespace ElnoRa {
    public interface SolveVanDataGridViewDataColumn {
        bool CanAddFilters();

        IFilter[] GetFilters();
    }
}
