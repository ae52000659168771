using System;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Action on managed form
    /// </summary>
    public enum ManagedFormChangedAction
    {
        /// <summary>
        /// Open managed form
        /// </summary>
        Open = 1,

        /// <summary>
        /// Close managed form
        /// </summary>
        Close = 2
    }
}
