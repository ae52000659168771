/*
 * Shipping enums and one delegate, which uses plain EventArgs.
 */
using System;

namespace ElnoRa.Data.Alridex.Ship
{
    internal enum CalendarShpPlanItemType
    {
        Carriage = 0,
        Shipment,
        Package
    }

    public delegate void CambioDeProgresEventHandler(object sender, EventArgs e);

    public enum CarriageStateFilter
    {
        Any = -1,
        Pending = 0,
        Checked = 1,
        Sent = 2,
        /// <summary>
        /// Delivered is 4, so the value 3 is not used.
        /// </summary>
        Delivered = 4,
    }
}
