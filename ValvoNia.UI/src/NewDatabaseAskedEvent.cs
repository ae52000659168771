/*
 * Handler signature for the new-database-asked event, carrying sender and plain EventArgs.
 */
using System;

namespace ValvoNia.UI
{
    public delegate void NewDatabaseAskedEvent(object sender, EventArgs e);
}
