/*
 * Handler signature for value-change notifications, carrying sender and plain EventArgs.
 */
using System;

namespace ValvoNia.UI
{
    public delegate void ValueChangedEvent(object sender, EventArgs e);
}
