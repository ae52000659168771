/*
 * Handler signature for the restore-database-asked event, carrying sender and plain EventArgs.
 */
using System;

namespace ValvoNia.UI
{
    public delegate void RestoreDatabaseAskedEvent(object sender, EventArgs e);
}
