/*
 * Pairs a date with a whole-number quantity in a mutable holder with no checks. A new instance has
 * DateTime.MinValue and 0.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    /// <summary>
    /// The debugger shows each instance as its date followed by its quantity.
    /// </summary>
    [DebuggerDisplay("{this.Date}, {this.Quantity}")]
    internal class QuantityInfo
    {
        private DateTime date;

        private int quantity;

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }
    }
}
