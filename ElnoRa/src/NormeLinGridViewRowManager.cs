/*
 * Two handler signatures, one for key-press-enter and one for selection-changed, and both take
 * plain EventArgs.
 */
using System;

namespace ElnoRa
{
    public delegate void DataGridViewKeyPressEnterEventHandler(Object sender, EventArgs e);
    public delegate void DataGridViewSelectionChangedEventHandler(Object sender, EventArgs e);
}
