using System;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Delegate for the graphics update event.
    /// </summary>
    /// <param name="sender">The object which raised the event.</param>
    /// <param name="e">Additional event information.</param>
    public delegate void UpdateGraphicsEventHandler(object sender, UpdateGraphicsEventArgs e);
}
