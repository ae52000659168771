/*
 * A cloneable combo item with a name, text, integer value, optional integer filter and Translates
 * flag; ToString is declared again on the interface.
 */
using System;

namespace ElnoRa {
    public interface SolveVanComboBoxDataItem : ICloneable {
        string Name { get; }

        string Text { get; }

        int ValueInt { get; }

        bool HasFilter { get; }

        int FilterInt { get; }

        bool Translates { get; }

        string ToString();
    }
}
