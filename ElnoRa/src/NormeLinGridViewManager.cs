/*
 * A drag-start handler signature with the plain sender-and-EventArgs shape.
 */
using System;

namespace ElnoRa
{
    public delegate void DataGridViewDragStartEventHandler(Object sender, EventArgs e);
}
