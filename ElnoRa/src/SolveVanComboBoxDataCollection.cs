/*
 * A bindable, cloneable list of SolveVanComboBoxDataItem whose typed read-only indexer hides the
 * IList indexer; it adds lookup by string and lets a filter item be applied or reset.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace ElnoRa {
    public interface SolveVanComboBoxDataCollection : IBindingList, IList, ICollection, IEnumerable, ICloneable {
        new SolveVanComboBoxDataItem this[int index] { get; }

        SolveVanComboBoxDataItem Find(string item);

        void ApplyFilter(SolveVanComboBoxDataItem filter);

        void ResetFilter();
    }
}
