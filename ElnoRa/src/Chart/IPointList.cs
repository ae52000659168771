/*
 * A point series identified by a read-only Guid, with settable text and visibility.
 */
using System;

namespace ElnoRa.Chart {

    public interface IPointList {
        Guid Guid { get; }

        string Text { get; set; }

        bool Visible { get; set; }
    }
}
